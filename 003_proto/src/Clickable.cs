/*
 * Base for tappable scene objects: on release, OnClick gets the press position only if the pointer
 * moved at most TouchOffset pixels and UICamera's hovered object is the main camera itself.
 */
using UnityEngine;

public abstract class Clickable : MonoBehaviour
{
    public const int TouchOffset = 20;

    private Vector3 MouseDownPos;

    protected abstract void OnClick(Vector3 pos);

    protected void OnMouseDown()
    {
        MouseDownPos = Input.mousePosition;
    }

    protected void OnMouseUp()
    {
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > TouchOffset)
        {
            return;
        }

        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject)
        {
            OnClick(MouseDownPos);
        }
    }
}
