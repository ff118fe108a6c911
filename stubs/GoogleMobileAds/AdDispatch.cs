// Stands in for the ad SDKs' hand-back to Unity's main thread (plain stand-in shared by the GoogleMobileAds,
// AudienceNetwork and AppLovin stand-ins): a callback queued now runs on the next engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

class AdDispatch : MonoBehaviour
{
    static AdDispatch instance;
    List<Action> queue = new List<Action>();

    // Kept with DontDestroyOnLoad, so it lasts until the host resets the world.
    internal static AdDispatch Runner
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[AdDispatch]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AdDispatch>();
            }
            return instance;
        }
    }

    internal static void Later(Action callback)
    {
        Runner.queue.Add(callback);
    }

    void Update()
    {
        List<Action> due = queue;
        queue = new List<Action>();
        foreach (Action a in due) a();
    }
}
