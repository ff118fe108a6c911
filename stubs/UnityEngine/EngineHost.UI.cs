// Stand-in for the player's touches on the UI and for reading the screen: EngineHost's UI calls (plain stand-in).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // Pointer down, up and click on the active object named name, as a touch would send them; Button and Toggle react to the click.
        public static bool Tap(string name)
        {
            GameObject go = FindUI(name);
            if (go == null) return false;
            PointerEventData data = new PointerEventData();
            MonoBehaviour[] all = go.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour mb in all) if (mb.enabled && mb is IPointerDownHandler) ((IPointerDownHandler)mb).OnPointerDown(data);
            foreach (MonoBehaviour mb in all) if (mb.enabled && mb is IPointerUpHandler) ((IPointerUpHandler)mb).OnPointerUp(data);
            foreach (MonoBehaviour mb in all) if (mb.enabled && mb is IPointerClickHandler) ((IPointerClickHandler)mb).OnPointerClick(data);
            return true;
        }

        public static bool Slide(string name, float v)
        {
            GameObject go = FindUI(name);
            Slider s = go != null ? go.GetComponent<Slider>() : null;
            if (s == null) return false;
            s.value = v;
            return true;
        }

        public static bool Type(string name, string text)
        {
            GameObject go = FindUI(name);
            InputField f = go != null ? go.GetComponent<InputField>() : null;
            if (f == null) return false;
            f.text = text;
            return true;
        }

        // What is on screen: enabled Text, Image, Button, Toggle and Slider on active objects not faded out by a CanvasGroup.
        public static List<string> Show()
        {
            List<string> lines = new List<string>();
            foreach (Text c in ActiveComponents<Text>()) if (Visible(c)) lines.Add(c.gameObject.name + ": " + c.text);
            foreach (Image c in ActiveComponents<Image>()) if (Visible(c)) lines.Add(c.gameObject.name + ": " + (c.sprite != null ? c.sprite.name : ""));
            foreach (Button c in ActiveComponents<Button>()) if (Visible(c)) lines.Add(c.gameObject.name + ": " + c.interactable);
            foreach (Toggle c in ActiveComponents<Toggle>()) if (Visible(c)) lines.Add(c.gameObject.name + ": " + c.isOn);
            foreach (Slider c in ActiveComponents<Slider>()) if (Visible(c)) lines.Add(c.gameObject.name + ": " + c.value.ToString(CultureInfo.InvariantCulture));
            return lines;
        }

        // The first active object named name that a touch can reach (no CanvasGroup above it blocks raycasts).
        static GameObject FindUI(string name)
        {
            foreach (Transform t in ActiveComponents<Transform>())
            {
                if (t.gameObject.name != name) continue;
                bool blocked = false;
                for (Transform p = t; p != null; p = p.parent)
                {
                    CanvasGroup g = p.GetComponent<CanvasGroup>();
                    if (g != null && !g.blocksRaycasts) blocked = true;
                }
                if (!blocked) return t.gameObject;
            }
            return null;
        }

        static bool Visible(Behaviour c)
        {
            if (!c.enabled) return false;
            for (Transform p = c.transform; p != null; p = p.parent)
            {
                CanvasGroup g = p.GetComponent<CanvasGroup>();
                if (g != null && g.alpha <= 0f) return false;
            }
            return true;
        }
    }
}
