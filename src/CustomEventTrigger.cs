/*
 * Extends EventTrigger to turn pointer input into three Vector2 events: the per-frame drag delta
 * while dragging, the total start-to-end displacement when a drag ends, and the screen position of
 * a press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class CustomEventTrigger : EventTrigger
{
    public event Vector2Handler onDragEvent;
    public event Vector2Handler onEndDragging;
    public event Vector2Handler onPointerDownEvent;
    Vector2 startDragPosition;
    Vector2 endDragPosition;
    
    public override void OnDrag(PointerEventData data)
    {
        base.OnDrag(data);

        if (onDragEvent != null)
            onDragEvent(data.delta);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        // Stored so OnEndDrag can measure the whole gesture, not just its last frame.
        startDragPosition = eventData.position;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        endDragPosition = eventData.position;
        // For a drag from (100,200) to (160,180) this gives (60,-20).
        Vector2 deltaPosition = endDragPosition - startDragPosition;
        if(onEndDragging!=null)
        onEndDragging(deltaPosition);
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        if(onPointerDownEvent!=null)
        onPointerDownEvent(eventData.position);
    }

}
