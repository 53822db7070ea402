/*
 * Joystick whose placement and visibility depend on the mode in cutNum. Cut turns the mode into
 * show flags, and Start applies them. Pointer events then reposition the background and show or
 * hide it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FloatingJoystick : Joystick
{
    /// <summary>
    /// Mode 0 hides the background until a press and places it at the pointer. Mode 1 keeps it
    /// shown at (256, 256). Other values keep the default flags and never move it.
    /// </summary>
    public int cutNum;

    bool showAtStart;
    bool showOnDown = true;
    bool showOnUp;

    protected override void Start()
    {
        base.Start();
        // Cut must run before SetActive so the flags match cutNum; changing cutNum later needs
        // another Cut call.
        Cut();
        background.gameObject.SetActive(showAtStart);
    }

    public override void OnPointerDown(PointerEventData eventData) {
        if (cutNum == 0) {
            background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
        }
        else if(cutNum == 1) {
            background.anchoredPosition = new Vector2(256f, 256f);
        }

        background.gameObject.SetActive(showOnDown);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(showOnUp);
        base.OnPointerUp(eventData);
    }
    public void Cut() {
        switch (cutNum) {
            case 0:
                showAtStart = false;
                showOnDown = true;
                showOnUp = false;
                break;
            case 1:
                showAtStart = true;
                showOnDown = true;
                showOnUp = true;
                break;
        }
    }
}
