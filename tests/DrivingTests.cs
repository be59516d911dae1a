/*
 * Checks driving and the touch pads by holding keys or feeding touches over many 0.02 s frames,
 * then reading the tank's speed, heading and track state and the CrossPlatformInput axes. Speed
 * levels go into PlayerPrefs before PlayerTank builds the tank. Each pad test sets the finger's
 * touch again every frame, because Host clears touches after each one.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
    [Fact]
    public void UpArrowSpeedsUpToUpgradedTopSpeedAndReleaseCoastsToRest()
    {
        PlayerPrefs.SetFloat(Utils.SPEED_BAR, 50);
        var tank = PlayerTank();
        var left = tank.transform.FindChild("Lefttrack").GetComponent<MoveTrackC>();

        // Held for 6 s, the tank reaches top speed; the left track then shows gear 1 and the
        // tank's speed, and its texture has scrolled forward.
        Host.SetKey(KeyCode.UpArrow, true);
        Host.Frames(300);
        // Top speed 20.5 at level 50, passed by at most one step of 5 * 0.02.
        Assert.InRange(tank.currentVelocity, 20.5f, 20.61f);
        Assert.Equal(1, left.GearStatus);
        Assert.Equal(tank.currentVelocity, left.speed);
        Assert.True(left.GetComponent<Renderer>().material.mainTextureOffset.y > 0);
        Assert.True(tank.transform.position.z > 50);

        // Released for 6 s, the tank coasts to exactly 0 and the gear to 0.
        Host.SetKey(KeyCode.UpArrow, false);
        Host.Frames(300);
        Assert.Equal(0, tank.currentVelocity);
        Assert.Equal(0, left.GearStatus);
    }

    [Fact]
    public void FingerDraggedRightOnPositionalPadTurnsTankRight()
    {
        // The touch starts at the middle of a 200 by 200 pad and is dragged 50 to the right, which
        // gives a full right axis of 1; after 30 frames the tank has turned right, and lifting the
        // finger resets the axis to 0.
        var pad = Gui("Pad", 0, 0, 200, 200).gameObject.AddComponent<TouchPadPositional>();
        var tank = PlayerTank();
        Host.SetTouches(Finger(TouchPhase.Began, new Vector2(100, 100)));
        Host.Frame();
        for (int i = 0; i < 30; i++)
        {
            Host.SetTouches(Finger(TouchPhase.Moved, new Vector2(150, 100)));
            Host.Frame();
        }

        Assert.Equal(1f, CrossPlatformInput.GetAxis("Horizontal"));
        Assert.True((tank.transform.rotation * Vector3.forward).x > 0.1f);

        Host.SetTouches(Finger(TouchPhase.Ended, new Vector2(150, 100)));
        Host.Frame();
        Assert.Equal(0f, CrossPlatformInput.GetAxis("Horizontal"));
    }

    [Fact]
    public void ReverseSteersTheOtherWayAndEachTankHasItsOwnSpeedLevel()
    {
        // The Al Khalid's own speed level of 100 gives -25 in reverse, within one step, with gear
        // 2.
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetFloat(Utils.TANKB_SPEED_BAR, 100);
        var tank = PlayerTank();
        var left = tank.transform.FindChild("Lefttrack").GetComponent<MoveTrackC>();
        Host.SetKey(KeyCode.DownArrow, true);
        Host.Frames(400);
        Assert.InRange(tank.currentVelocity, -25.11f, -25f);
        Assert.Equal(2, left.GearStatus);
        Assert.True(tank.transform.position.z < 0);

        // Left while reversing turns the tank clockwise; left alone turns it back.
        Host.SetKey(KeyCode.LeftArrow, true);
        Host.Frame();
        Assert.True((tank.transform.rotation * Vector3.forward).x > 0);
        // Turning in reverse shows gear 1 on the left track; two frames after reverse is let go,
        // Left alone has swung the heading past straight and the gear shows 2.
        Assert.Equal(1, left.GearStatus);
        Host.SetKey(KeyCode.DownArrow, false);
        Host.Frames(2);
        Assert.True((tank.transform.rotation * Vector3.forward).x < 0);
        Assert.Equal(2, left.GearStatus);
    }

    [Fact]
    public void RelativePadMeasuresFromTheTouchAndSwipePadEasesBack()
    {
        // The relative pad measures from where the finger went down, not from the pad's centre: a
        // drag 30 straight down from (20, 150) leaves horizontal at 0 and vertical below -0.6.
        var relative = Gui("Relative", 0, 0, 200, 200).gameObject.AddComponent<TouchPadRelativePositional>();
        Host.SetTouches(Finger(TouchPhase.Began, new Vector2(20, 150)));
        Host.Frame();
        for (int i = 0; i < 30; i++)
        {
            Host.SetTouches(Finger(TouchPhase.Moved, new Vector2(20, 120)));
            Host.Frame();
        }
        Assert.Equal(0f, CrossPlatformInput.GetAxis("Horizontal"));
        Assert.True(CrossPlatformInput.GetAxis("Vertical") < -0.6f);
        Host.SetTouches(Finger(TouchPhase.Ended, new Vector2(20, 120)));
        Host.Frame();
        Assert.Equal(0f, CrossPlatformInput.GetAxis("Vertical"));

        Host.Reset();
        // A swipe to the right gives a negative horizontal axis; once no touch comes, it shrinks
        // toward 0 by a factor between 0.9 and 0.99 a frame and is nearly 0 after 4 s.
        var swipe = Gui("Swipe", 0, 0, 200, 200).gameObject.AddComponent<TouchPadSwipe>();
        Host.SetTouches(Finger(TouchPhase.Began, new Vector2(100, 100)));
        Host.Frame();
        for (int x = 110; x <= 200; x += 10)
        {
            Host.SetTouches(Finger(TouchPhase.Moved, new Vector2(x, 100)));
            Host.Frame();
        }
        float swiped = CrossPlatformInput.GetAxis("Horizontal");
        Assert.True(swiped < 0);
        Host.Frame();
        float easing = CrossPlatformInput.GetAxis("Horizontal");
        Assert.InRange(easing, swiped * 0.99f, swiped * 0.9f);
        Host.Frames(200);
        Assert.InRange(CrossPlatformInput.GetAxis("Horizontal"), -0.001f, 0f);
    }
}
