// Stand-in for Unity's CanvasGroup (plain stand-in: EngineHost's Tap and Show honour alpha, interactable and blocksRaycasts).
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
