// Stands in for HedgehogTeam's EasyTouch: EasyTouch.On_SimpleTap and Gesture (plain stand-in: the touch screen;
// a tap comes from the host through EasyTouch.SimulateTap).
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public GameObject pickedUIElement;
    }

    public class EasyTouch
    {
        public delegate void SimpleTapHandler(Gesture gesture);

        public static event SimpleTapHandler On_SimpleTap;

        // Host hook (the example's "touch X Y"): a tap on the screen, off any UI element, at pixel position
        // (the caller sets Input.mousePosition there; the gesture carries no position).
        public static void SimulateTap(Vector2 position)
        {
            if (On_SimpleTap != null) On_SimpleTap(new Gesture());
        }
    }
}
