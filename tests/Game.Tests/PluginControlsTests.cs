/*
 * Builds a CtrlSwitch from a one-file prefab written to a temp resources folder, then steps it
 * frame by frame to check the knob's position and the waiting state between taps. Dispose resets
 * the engine and restores the resources root saved when the instance was made, since the test
 * changes both.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// First-commit controls that rest on the plug-in stand-ins, built from a prefab and run frame by frame.
[Collection("Engine")]
public class PluginControlsTests : IDisposable
{
    private readonly string m_DefaultResources = EngineHost.ResourcesRoot;

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = m_DefaultResources;
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame(1f / 30f);
        }
    }

    [Fact]
    public void SwitchTapsGoThroughWaitingAndSlideTheKnob()
    {
        string resources = Path.Combine(Path.GetTempPath(), "PluginControlsTests" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(resources);
        // The prefab text gives the control type and then sizes: backgrounds 100 wide and the knob
        // 40. So the knob travels between -30 and 30, that is (100 - 40) / 2 either side.
        File.WriteAllText(Path.Combine(resources, "Switch.prefab"),
            "MyGUI.GUICtrl.CtrlSwitch\nrtOffBg.sizeDelta = 100 40\nrtOnBg.sizeDelta = 100 40\nrtToggle.sizeDelta = 40 40\n");
        EngineHost.Reset();
        EngineHost.ResourcesRoot = resources;
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Switch.prefab"));
        Component control = go.GetComponent(EngineHost.FindType("MyGUI.GUICtrl.CtrlSwitch"));
        // Child 2 is the knob; child 3 shows while the knob is hidden after the first touch.
        Func<Transform> child = () => go.transform.GetChild(2);
        // OnTouch is called by reflection because the control's type is only found by name at run
        // time.
        Action touch = () => control.GetType().GetMethod("OnTouch").Invoke(control, null);

        Frames(20);
        // After 20 frames at rest, the knob sits at the off end, -30.
        Assert.Equal(-30f, child().localPosition.x, 3);

        touch();
        Assert.False(child().gameObject.activeSelf);
        Assert.True(go.transform.GetChild(3).gameObject.activeSelf);

        touch();
        Assert.True(child().gameObject.activeSelf);
        Frames(5);
        // Five frames in, the knob is partway across; fifteen more bring it to +30.
        Assert.InRange(child().localPosition.x, -20f, 25f);
        Frames(15);
        Assert.Equal(30f, child().localPosition.x, 3);
    }
}
