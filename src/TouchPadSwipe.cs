/*
 * A touch pad driven by swipe motion rather than finger position. The smoothed per-frame movement
 * of the tracked finger sets position. When the pad is unused, position returns to zero either by
 * easing or at a constant speed.
 */
using UnityEngine;

public class TouchPadSwipe : TouchPad 
{
	/// <summary>
	/// Curved closes a fixed fraction of the gap each frame and slows near zero. The linear branch
	/// moves a fixed step, for example 0.5 per second at speed 0.5, and stops exactly at 0.
	/// </summary>
	protected override void  ZeroWhenUnused ()
	{
		if(autoReturnStyle == ReturnStyleOption.Curved)
		{
			// Lerp joystick position to center
			position.x = Mathf.Lerp(position.x, 0, Time.deltaTime * autoReturnSpeed.x);
			position.y = Mathf.Lerp(position.y, 0, Time.deltaTime * autoReturnSpeed.y);
		}
		else // Linear
		{
			// Do the same but at constant speed
			position.x = Mathf.MoveTowards(position.x, 0, Time.deltaTime * autoReturnSpeed.x);
			position.y = Mathf.MoveTowards(position.y, 0, Time.deltaTime * autoReturnSpeed.y);
		}
	}
	
	protected override void  ForEachTouch (Touch touch, Vector2 guiTouchPos)
	{
		base.ForEachTouch(touch, guiTouchPos);
		
		if(lastFingerId != touch.fingerId)
			return;
		
		// Resetting on Began keeps the first delta from being measured against an earlier touch.
		if(touch.phase == TouchPhase.Began)
		{
			lastTouchPos = touch.position;
			touchDelta = Vector2.zero;
		}
		
		// The delta is last minus current, so dragging right gives a negative x. Position only
		// takes it on frames where touch.deltaTime is above 0.
		touchDelta = Vector2.Lerp(touchDelta, (lastTouchPos - touch.position)/swipeScale, Time.deltaTime*interpolateTime);
		
		// Process
		if(touch.deltaTime > 0)
		{
			if(useX)
			{
				position.x = touchDelta.x * sensitivity;
			}
			
			if(useY)
			{
				position.y = touchDelta.y * sensitivity;
			}
		}
		
		// Assign
		lastTouchPos = touch.position;
		
		// Releasing the finger resets the pad; lastTouchPos has already been updated for the next
		// frame.
		if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			ResetJoystick();	
		}
	}
}
