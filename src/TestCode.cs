/*
 * Inspector context-menu checks for a random position call, for float division and casting, and
 * for sorting a dictionary by value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestCode : MonoBehaviour
{

    private Dictionary<string, float> dic;

    public float i;
    void Start()
    {
        dic = new Dictionary<string, float>();
        dic.Add("a", 2.3f);
        dic.Add("b", 0.3f);
        dic.Add("c", 1.3f);
        dic.Add("d", 5.3f);
        dic.Add("e", 4.3f);
    }

    void Update()
    {
    }

    [ContextMenu("测试")]
    public void testCode()
    {
        // Uses the two-argument overload and discards the result.
        RangomPosition.getRandomPosition(80, 80);
    }

    [ContextMenu("测试2")]
    public void test1()
    {
        Debug.LogError("i / 1 " + i / 1);
        // The cast truncates toward zero, so i = 2.7 logs 2.7 then 2, and -2.7 gives -2.
        Debug.LogError("int i " + (int)i);
    }


    [ContextMenu("字典")]
    public void test2()
    {
        // Needs Start to have filled dic first. Sorting ascending by value gives b, c, a, e, d.
        var resultDic = dic.OrderBy(p => p.Value).ToDictionary(p => p.Key, o => o.Value);

        foreach (var keyValuePair in resultDic)
        {
            Debug.LogError(keyValuePair.Key + "   " + keyValuePair.Value);
        }

    }
}
