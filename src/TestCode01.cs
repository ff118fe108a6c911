/*
 * Sets this object's material alpha to 0.1 at start while keeping its colour. It also holds a
 * helper that sorts a dictionary by value, largest first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TestCode01 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Reading Renderer.material gives this renderer its own material instance, so other
        // objects that share the material keep their alpha.
        Color c1 = GetComponent<Renderer>().material.color;

        GetComponent<Renderer>().material.color = new Color(c1.r, c1.g, c1.b, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SotrDic()
    {
        Dictionary<string ,int> foo = new Dictionary<string,int>();
        foo.Add("a",50);
        foo.Add("b",13);
        foo.Add("c",4);
        foo.Add("d",22);
        foo.Add("e",18);
        // Descending order gives a 50, d 22, e 18, b 13, c 4.
        foo = foo.OrderByDescending(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
       
        foreach (var item in foo)
        {
            Debug.LogError(item.Key + ":" +item.Value );
        }
    }
}
