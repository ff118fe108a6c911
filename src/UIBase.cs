using UnityEngine;

/// <summary>
/// Base of the in-game HUD panels. PhoneType tells which layout an instance belongs to;
/// setThisPosition keeps a panel's anchored position in x and y before its anchors are changed.
/// </summary>
public class UIBase : MonoBehaviour
{
    public enum PhoneType
    {
        LEFT,
        RIGHT
    }

    protected float x;
    protected float y;

    protected void setThisPosition(RectTransform rect)
    {
        x = rect.anchoredPosition.x;
        y = rect.anchoredPosition.y;
    }
}
