/*
 * A touch pad whose position follows the tracked finger's offset from the touch zone's center. The
 * position is smoothed toward that target, clamped to the range -1 to 1 per enabled axis, and
 * reset when the finger lifts.
 */
using UnityEngine;

public class TouchPadPositional : TouchPad 
{
	protected override void  ForEachTouch (Touch touch, Vector2 guiTouchPos)
	{
		base.ForEachTouch(touch, guiTouchPos);
		
		// Only the finger stored in lastFingerId moves the pad.
		if(lastFingerId == touch.fingerId)
		{
			// For example, a touch 50 pixels right of center with sensitivityRelativeX = 100 gives
			// 50/100*2 = 1.
			Vector2 _pos = new Vector2((touch.position.x - touchZoneRect.center.x) / sensitivityRelativeX,(touch.position.y - touchZoneRect.center.y) / sensitivityRelativeY)*2f;
			
			// Each frame position closes a deltaTime*interpolateTime fraction of the gap to the
			// target, so it lags behind fast moves.
			Vector2 _smoothpos = Vector2.Lerp(position, _pos*sensitivity, Time.deltaTime*interpolateTime);
			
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
}
