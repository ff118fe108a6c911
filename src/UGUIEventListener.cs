/*
 * Bridges UGUI EventSystem callbacks to plain delegate fields, so code can subscribe with +=
 * instead of setting up EventTrigger entries. Get returns the GameObject's existing listener or
 * adds one, so repeated calls share one component and handlers accumulate. Each override invokes
 * its delegate only when it has subscribers and passes this listener's GameObject; the drag
 * delegates also receive the PointerEventData. The overrides do not call base, so entries in the
 * inherited EventTrigger list do not run for these events.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UGUIEventListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void PointerDelegate(GameObject go, PointerEventData data);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;
    public PointerDelegate onDragBegin;
    public PointerDelegate onDrag;
    public PointerDelegate onDragEnd;

    public void AddClickAction(VoidDelegate clickAction)
    {
        onClick += clickAction;
    }

    public void RemoveClickAction(VoidDelegate clickAction)
    {
        // A null argument is skipped; removing a handler that was never added leaves onClick
        // unchanged.
        if(clickAction != null)
        {
            onClick -= clickAction;
        }
    }

    static public UGUIEventListener Get(GameObject go)
    {
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        // GetComponent yields null when the component is absent, so through this path the listener
        // is added at most once per GameObject.
        if (listener == null) listener = go.AddComponent<UGUIEventListener>();
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);

    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }
    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }
    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject);
    }
    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject);
    }
    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (onDragBegin != null) onDragBegin(gameObject, eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onDragEnd != null) onDragEnd(gameObject, eventData);
    }
}
