/*
 * Holds two public bool AI toggles, both true by default; the static init builds a GameObject with
 * a fixed name, attaches this component as instance, and keeps it across scene loads.
 */
using UnityEngine;

public class TestCtrl : MonoBehaviour
{
    public static TestCtrl instance;

    public bool ai攻击 = true;

    public bool ai移动 = true;




    public static void init()
    {
        GameObject goo = new GameObject();
        goo.name = "ai行为控制器";
        instance = goo.AddComponent<TestCtrl>();

        DontDestroyOnLoad(goo);

    }


    void Awake()
    {

    }

    void Start()
    {

    }


    void Update()
    {


    }



    void OnDestroy()
    {

    }

}
