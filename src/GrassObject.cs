/*
 * A single lazily created shared instance hands out grass IDs. getGrassID draws random integers
 * until it finds one not in grassIdDic, then records it. removeGrassID frees an ID so it can be
 * drawn again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrassObject
{
    public static GrassObject _instance;
    public static GrassObject instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GrassObject();
            }
            return _instance;
        }
    }

    public Dictionary<int, int> grassIdDic = new Dictionary<int, int>();
    public int getGrassID()
    {
        int num = 0;
        do
        {
            // Unity's integer Random.Range excludes the upper bound, so IDs fall in 40..999, which
            // is 960 values. Once all 960 are held, this loop keeps drawing.
            num = Random.Range(40, 1000);
        } while (grassIdDic.ContainsKey(num));

        grassIdDic.Add(num, num);
        return num;
    }
    public void removeGrassID(int id)
    {
        if (grassIdDic.ContainsKey(id))
        {
            grassIdDic.Remove(id);
        }
    }
}
