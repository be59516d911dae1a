// Stand-in for the engine maker's sample input package (TouchPad): the base of the game's touch
// pads. Each frame it follows the finger that began in its zone (its GUITexture's screen rect),
// hands every touch to ForEachTouch, returns to zero through ZeroWhenUnused while untouched, and
// writes position to the "Horizontal" and "Vertical" axes of CrossPlatformInput.
using UnityEngine;

public class TouchPad : MonoBehaviour
{
    public enum ReturnStyleOption { Linear, Curved }

    public float sensitivity = 1;
    public float sensitivityRelativeX = 50;
    public float sensitivityRelativeY = 50;
    public float interpolateTime = 10;
    public float swipeScale = 50;
    public bool useX = true;
    public bool useY = true;
    public ReturnStyleOption autoReturnStyle = ReturnStyleOption.Curved;
    public Vector2 autoReturnSpeed = new Vector2(4, 4);

    protected int lastFingerId = -1;
    protected Rect touchZoneRect;
    protected Vector2 position;
    protected Vector2 touchStart;
    protected Vector2 lastTouchPos;
    protected Vector2 touchDelta;

    void Update()
    {
        touchZoneRect = GetComponent<GUITexture>().GetScreenRect();
        bool followed = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            ForEachTouch(touch, touch.position - new Vector2(touchZoneRect.x, touchZoneRect.y));
            followed |= touch.fingerId == lastFingerId;
        }
        if (!followed)
            ResetJoystick();
        if (lastFingerId == -1)
            ZeroWhenUnused();
        CrossPlatformInput.SetAxis("Horizontal", position.x);
        CrossPlatformInput.SetAxis("Vertical", position.y);
    }

    /// <summary>Takes up a finger that begins in the zone while no other is followed.</summary>
    protected virtual void ForEachTouch(Touch touch, Vector2 guiTouchPos)
    {
        if (lastFingerId == -1 && touch.phase == TouchPhase.Began && touchZoneRect.Contains(touch.position))
            lastFingerId = touch.fingerId;
    }

    protected virtual void ZeroWhenUnused()
    {
        position = Vector2.zero;
    }

    /// <summary>Lets the finger go; position then returns to zero through ZeroWhenUnused.</summary>
    protected void ResetJoystick()
    {
        lastFingerId = -1;
    }
}
