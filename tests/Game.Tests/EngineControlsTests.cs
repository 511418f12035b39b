using System;
using MyGUI.GUICtrl;
using UnityEngine;
using Xunit;

// First-commit controls running on the engine stand-in, frame by frame.
[Collection("Engine")]
public class EngineControlsTests
{
    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(1f / 30f);
        }
    }

    [Fact]
    public void DisappearAfterTimeHidesItselfAfterItsDelay()
    {
        EngineHost.Reset();
        Type type = EngineHost.FindType("MyGUI.CommonControl.DisappearAfterTime");
        GameObject go = EngineHost.CreateStart(type);
        Component control = go.GetComponent(type);
        // Sets the delay to 1 second, which is 30 frames at 1/30 s.
        type.GetField("FDisappearAfter").SetValue(control, 1f);
        go.SetActive(false);
        Frames(3);

        // After Show, 27 frames (0.9 s) leave the control shown, and 5 more frames (about 1.07 s
        // in all) hide it.
        type.GetMethod("Show").Invoke(control, null);
        Assert.True(go.activeSelf);
        Frames(27);
        Assert.True(go.activeSelf);
        Frames(5);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void FakeProgressCreepsThenFinishFillsAndHides()
    {
        EngineHost.Reset();
        CtrlFakeProgress progress = EngineHost.CreateStart(typeof(CtrlFakeProgress)).GetComponent<CtrlFakeProgress>();
        progress.BeginPg();
        Frames(30);
        // 30 frames is 1 s, which the assert expects to give about 0.3.
        Assert.InRange(progress.imgPg.fillAmount, 0.29f, 0.31f);
        Frames(100);
        // After 130 frames, about 4.3 s, the bar has crept to between 0.75 and 0.85 and is still
        // shown.
        Assert.InRange(progress.imgPg.fillAmount, 0.75f, 0.85f);
        Assert.True(progress.gameObject.activeSelf);

        // FinishPg takes two frames: the bar is still shown after the first, and full and hidden
        // after the second.
        progress.FinishPg();
        Frames(1);
        Assert.True(progress.gameObject.activeSelf);
        Frames(1);
        Assert.Equal(1f, progress.imgPg.fillAmount);
        Assert.False(progress.gameObject.activeSelf);

        // A bar that crept full before the work finished still hides on FinishPg.
        progress.BeginPg();
        Frames(400);
        Assert.Equal(1f, progress.imgPg.fillAmount);
        progress.FinishPg();
        Frames(1);
        Assert.False(progress.gameObject.activeSelf);
    }

    [Fact]
    public void SwipeDetectorTakesASwipeKeptAboveItsPressAndOnePressedOnAHiddenExceptArea()
    {
        EngineHost.Reset();
        HorizontalSwipeEventDetector detector = EngineHost.CreateStart(typeof(HorizontalSwipeEventDetector)).GetComponent<HorizontalSwipeEventDetector>();
        GameObject area = new GameObject("area");
        area.SetActive(false);
        detector.exceptAreas = new[] { (RectTransform)area.transform };
        int nSwipes = 0;
        // Counts finished swipes, whichever direction they go.
        detector.onSwipeFinish = bRight => nSwipes++;
        // Pressed at x0 (the hidden area spans -50..50), then 10 above that, 40 to the right a frame.
        void Swipe(float x0)
        {
            for (int i = 0; i < 6; i++)
            {
                EngineHost.SetInput(new Vector3(x0 + i * 40, i == 0 ? 0 : 10, 0), i == 0, false);
                Frames(1);
            }
            EngineHost.SetInput(new Vector3(x0 + 200, 10, 0), false, true);
            Frames(1);
        }
        // Pressed at x 200, outside the hidden area's span of -50 to 50.
        Swipe(200);
        Assert.Equal(1, nSwipes);
        // Pressed at x 0, inside the area's span; the area is hidden, so the swipe still counts.
        Swipe(0);
        Assert.Equal(2, nSwipes);
    }
}
