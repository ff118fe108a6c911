/*
 * Plays the child particle effect as soon as the explosion object wakes, then flags the object's
 * entity for destruction half a second later. A separate static helper returns how much area two
 * circles overlap, given their centres and radii.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;

public class ShellExplosionCtrl : MonoBehaviour
{

    ParticleSystem shellExplosion;


    void Awake()
    {
        shellExplosion = GetComponentInChildren<ParticleSystem>();
        shellExplosion.Play();
        StartCoroutine(waitExplosionTime());
    }


    void Start()
    {

    }

    void Update()
    {

    }

    public static float CircleIntersectSquare(float x1, float y1, float r1, float x2, float y2, float r2)
    {
        float a, b, c, jiaodu1, jiaodu2, s1, s2, result;
        //圆心距离  
        float d = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        // The circles are too far apart to overlap, for example d = 5 with r1 = 2 and r2 = 2.
        if (d >= r1 + r2)
        {
            //两圆相外
            result = 0;
        }
        else if (d <= Mathf.Abs(r1 - r2))
        {
            //两圆相内  
            if (r1 <= r2)
            {
                // One circle lies inside the other, so the overlap is the whole area of the
                // smaller circle.
                result = Mathf.PI * r1 * r1;
            }
            else
            {
                result = Mathf.PI * r2 * r2;
            }
        }
        else
        {
            //两圆相交  
            c = (d + r1 + r2) / 2;
            // Heron's formula with semi-perimeter c gives the area of the triangle made by the two
            // centres and one intersection point. Doubling it gives the area of the kite formed
            // with both intersection points.
            a = 2 * Mathf.Sqrt(c * (c - d) * (c - r1) * (c - r2));

            //都未超过180度的  
            if (r1 > r2)
            {
                b = x1; x1 = x2; x2 = b;
                b = y1; y1 = y2; y2 = b;
                b = r1; r1 = r2; r2 = b;
            }
            // These are half-angles from the law of cosines. Each angle × r² is the area of the
            // circle sector between the two intersection points, and the overlap is the two
            // sectors minus the kite. For example, with r1 = r2 = 1 and d = 1: c = 1.5, a ≈ 0.866,
            // both angles ≈ 1.047, so the result ≈ 2.094 − 0.866 = 1.228.
            jiaodu1 = Mathf.Acos((r1 * r1 + d * d - r2 * r2) / (2 * r1 * d));
            jiaodu2 = Mathf.Acos((r2 * r2 + d * d - r1 * r1) / (2 * r2 * d));
            s1 = jiaodu1 * r1 * r1;
            s2 = jiaodu2 * r2 * r2;
            result = (s1 + s2 - a);
            return result;
        }
        return result;
    }

    /// <summary>
    /// 爆炸持续时间
    /// </summary>
    /// <returns></returns>
    IEnumerator waitExplosionTime()
    {
        // The timer starts in Awake, so the effect lives 0.5 s from the moment it is created.
        yield return new WaitForSeconds(0.5f);
        //回收特效
        gameObject.GetEntity().isDestroy = true;
    }
}
