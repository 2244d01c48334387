/*
 * Each test builds a fresh Example, whose constructor clears Host.objects, then drives it with
 * Step words and checks the state objects, the playing sound's index, isTracked, the model's clip
 * and the refocus count. CameraDevice.Instance is static and outlives every scene, so focus counts
 * are compared against a baseline.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another on the engine stand-in's single scene.
public class Tests
{
    /// <summary>
    /// Runs the first frame so every behaviour has had Start before a test steps further.
    /// </summary>
    static Example Started(bool withTrackable = true)
    {
        Example scene = new Example(withTrackable);
        scene.Step("start");
        return scene;
    }

    /// <summary>
    /// Index of the playing clip in the thirteen-clip aclip array, or -1 when nothing plays, since
    /// aclip holds no null.
    /// </summary>
    static int Sound(Example scene) { return Array.IndexOf(scene.ani.aclip, scene.ani.audioCtrl.playing); }

    [Fact]
    public void FirstCatchShowsState1WithFirstSoundAndLaterCatchesShowState2()
    {
        Example scene = Started();
        // Clears the clip the start frame played, so the check below proves the catch itself
        // played one.
        scene.model.animation.Stop();
        scene.Step("DETECTED");
        Assert.True(scene.state1.activeSelf);
        Assert.False(scene.state2.activeSelf);
        Assert.Equal(0, Sound(scene));
        Assert.True(scene.ani.isTracked);
        Assert.Contains(scene.model.animation.playing, Example.clips);
        scene.Step("TRACKED");
        Assert.False(scene.state1.activeSelf);
        Assert.True(scene.state2.activeSelf);
        // InRange is inclusive, so any later clip from aclip[1] to aclip[12] passes.
        Assert.InRange(Sound(scene), 1, 12);
    }

    [Fact]
    public void AnyOtherStatusLosesTheTargetAndStopsTheSound()
    {
        Example scene = Started();
        scene.Step("TRACKED");
        scene.Step("NOT_FOUND");
        Assert.False(scene.ani.isTracked);
        Assert.Null(scene.ani.audioCtrl.playing);
        Assert.True(scene.state1.activeSelf);
    }

    [Fact]
    public void TapSwitchesLikeACatchOnTheSameCountAndLeavesTrackingAlone()
    {
        Example scene = Started();
        scene.Step("press");
        Assert.True(scene.state1.activeSelf);
        Assert.False(scene.state2.activeSelf);
        Assert.Equal(0, Sound(scene));
        Assert.False(scene.ani.isTracked);
        scene.Step("TRACKED");
        Assert.True(scene.state2.activeSelf);
        Assert.InRange(Sound(scene), 1, 12);
    }

    [Fact]
    public void ReleaseRefocusesOnlyWhileTheTargetIsOutOfView()
    {
        Example scene = Started();
        // Baseline, because earlier tests may already have raised the shared count.
        int told = CameraDevice.Instance.focusCalls;
        scene.Step("release");
        Assert.Equal(told + 1, CameraDevice.Instance.focusCalls);
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.focusMode);
        scene.Step("TRACKED");
        scene.Step("release");
        Assert.Equal(told + 1, CameraDevice.Instance.focusCalls);
    }

    [Fact]
    public void ClickButtonLogsStartAndEachPressPlaysAClipOnTheTargetsModel()
    {
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        // Captures Debug.Log output, which goes to the console; the real writer is restored before
        // asserting.
        Console.SetOut(log);
        Example scene = Started();
        Console.SetOut(output);
        Assert.Contains("Start", log.ToString());
        // An inactive target also makes its child model inactive in the hierarchy, so Host.Frame
        // runs only the camera's behaviour.
        scene.target.SetActive(false);
        scene.model.animation.Stop();
        scene.Step("press");
        Assert.Contains(scene.model.animation.playing, Example.clips);
    }

    [Fact]
    public void PlayAniPlaysOneOfTheModelsClipsAtStart()
    {
        Assert.Contains(Started().model.animation.playing, Example.clips);
    }

    [Fact]
    public void TapsWorkOnATargetWithoutTrackableBehaviour()
    {
        // A "press" word never reaches the null trackable, since it does not parse as a Status.
        Example scene = Started(withTrackable: false);
        scene.Step("press");
        Assert.True(scene.state1.activeSelf);
    }
}
