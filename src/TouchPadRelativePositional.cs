/*
 * A touch pad driven by how far the tracked finger has moved since it touched down, rather than by
 * its distance from the zone's center. The value is smoothed, clamped to the range -1 to 1 and
 * reset on release.
 */
using UnityEngine;

public class TouchPadRelativePositional :  TouchPad 
{
	protected override void  ForEachTouch (Touch touch, Vector2 guiTouchPos)
	{
		base.ForEachTouch(touch, guiTouchPos);
		
		if(lastFingerId != touch.fingerId)
			return;
		
		// touchStart is set only in the Began phase, so later frames measure from where this
		// finger first landed.
		if(touch.phase == TouchPhase.Began)
			touchStart = touch.position;
		
		// For example, 30 pixels right of the start with sensitivityRelativeX = 60 and sensitivity
		// = 1 gives a target of 0.5*1*2 = 1.
		Vector2 _pos = new Vector2((touch.position.x - touchStart.x) / sensitivityRelativeX,(touch.position.y - touchStart.y) / sensitivityRelativeY);
		
		Vector2 _smoothpos = Vector2.Lerp(position, _pos*sensitivity*2f, Time.deltaTime*interpolateTime);
		
		if(useX)
			position.x = Mathf.Clamp( _smoothpos.x, -1, 1);
		
		if(useY)
			position.y = Mathf.Clamp( _smoothpos.y, -1, 1);
		
		if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			ResetJoystick();			
		}
	}
}
