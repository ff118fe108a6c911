// Stand-in for Unity's UI graphics Graphic, Image and Text (plain stand-in: values are kept, nothing is drawn).
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public class Image : Graphic
    {
        Sprite m_Sprite, m_OverrideSprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; }
        }

        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); } }

        /// <summary>
        /// Empty in this stub; Unity's Image resizes its RectTransform to the sprite's native size
        /// here.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value; } }
    }
}
