using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prop button on the match HUD: a click makes a PorpInput input, and PropInputSystem uses the
/// prop the player's tank holds.
/// </summary>
public class PropButtonCtrl : MonoBehaviour
{
    public Button PropBTN;

    void Awake()
    {
        PropBTN.onClick.AddListener(() => Contexts.sharedInstance.input.CreateEntity().isPorpInput = true);
    }
}
