/*
 * Shows or hides the main game UI through one CanvasGroup, switching alpha, interactivity and
 * raycast blocking together; Awake sets the static instance.
 */
using UnityEngine;

public class GameCanvasGroupCtrl : MonoBehaviour {
    public static GameCanvasGroupCtrl instance;
    public CanvasGroup MainGameCG;
    private void Awake()
    {
        instance = this;
    }
    public void Show() {
        MainGameCG.alpha = 1;
        MainGameCG.interactable = true;
        MainGameCG.blocksRaycasts = true;
    }

    public void Hide() {

        MainGameCG.alpha = 0;
        MainGameCG.interactable = false;
        MainGameCG.blocksRaycasts = false;
    }
}
