using UnityEngine;

/// <summary>
/// The logic runs once per frame, so FPS turns config seconds into frames and speeds into
/// per-frame steps. Awake pins the frame rate to FPS; lerpValue scales per-frame easing by how
/// long the last frame took (1 at FPS).
/// </summary>
public class FPSCtrl : MonoBehaviour
{
    public static int FPS = 60;
    public static float lerpValue = 1f;

    void Awake()
    {
        Application.targetFrameRate = FPS;
    }

    void Update()
    {
        lerpValue = Time.deltaTime * FPS;
    }
}
