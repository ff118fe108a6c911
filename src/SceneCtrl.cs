using UnityEngine;

/// <summary>
/// Tells the in-game UI which layout to use. A screen narrower than 3:2 (e.g. 4:3) counts as a
/// tablet. Awake sets instance, so it must wake before UpSkillCtrl.
/// </summary>
public class SceneCtrl : MonoBehaviour
{
    public static SceneCtrl instance;

    public bool ipad;

    void Awake()
    {
        instance = this;
        ipad = (float)Screen.width / Screen.height < 1.5f;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
