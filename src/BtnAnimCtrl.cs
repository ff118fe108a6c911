/*
 * Uses DOTween to scale the button's RectTransform to 0.9 while a pointer is held down and back to
 * 1 on release; clicks reach an empty handler.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;



public class BtnAnimCtrl : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {


    public Button btn;

    public RectTransform rect;

    void Awake() {
        btn = GetComponent<Button>();
        rect = GetComponent<RectTransform>();
    }



    public void OnPointerClick(PointerEventData eventData) {

        if (rect) {
            PointerClick();
        }
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (rect) {
            PointerDown();
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (rect) {
            PointerUp();
        }
    }


    void PointerDown() {
        // Killing running tweens first stops an unfinished release tween from fighting this one;
        // each scale change takes 0.2 seconds.
        rect.DOKill();
        rect.DOScale(0.9f, 0.2f);
    }

    void PointerUp() {
        rect.DOKill();
        rect.DOScale(1f, 0.2f);
    }

    void PointerClick() {
        
    }
}
