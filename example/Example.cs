// The start, doing the engine's part: lays out the scene, runs its first frame, then one frame
// a word of standard input, printing what the scene shows after each.
using System;
using UnityEngine;

public class Example
{
    public static readonly string[] clips = { "idle", "wave", "jump", "dance" };
    public GameObject target, model, state1, state2;
    public StateMachineBehaviour_Ani ani;
    public TrackableBehaviour trackable;

    // A fresh scene: the image target with its model, two state objects and sounds, and the camera.
    public Example(bool withTrackable = true)
    {
        Host.objects.Clear();
        target = new GameObject("ImageTarget");
        if (withTrackable) trackable = target.AddComponent<TrackableBehaviour>();
        AudioSource audio = target.AddComponent<AudioSource>();
        ani = target.AddComponent<StateMachineBehaviour_Ani>();
        ani.state1 = state1 = new GameObject("state1");
        ani.state2 = state2 = new GameObject("state2");
        state1.SetActive(false);
        state2.SetActive(false);
        ani.audioCtrl = audio;
        ani.aclip = new AudioClip[13];
        for (int i = 0; i < 13; i++) ani.aclip[i] = new AudioClip { name = "aclip" + i };
        model = new GameObject("ch_player01a");
        model.transform.parent = target.transform;
        Animation animation = model.AddComponent<Animation>();
        foreach (string clip in clips) animation.AddClip(clip);
        model.AddComponent<PlayAni>();
        new GameObject("ARCamera").AddComponent<ClickButton>().obj = target;
    }

    // One frame for a word: "start" (no input), "press", "release", or a tracking status reported before it.
    public string Step(string word)
    {
        TrackableBehaviour.Status status;
        if (Enum.TryParse(word, out status) && Enum.IsDefined(typeof(TrackableBehaviour.Status), status))
            trackable.ReportStatus(status);
        else if (word != "start" && word != "press" && word != "release")
            return "unknown word, skipped: " + word;
        int told = CameraDevice.Instance.focusCalls;
        Host.Frame(word == "press", word == "release");
        return word + ": state1 " + (state1.activeSelf ? "shown" : "hidden")
            + ", state2 " + (state2.activeSelf ? "shown" : "hidden")
            + ", sound " + (ani.audioCtrl.playing?.name ?? "none")
            + ", model " + (model.animation.playing ?? "none")
            + ", isTracked " + ani.isTracked
            + ", refocus " + (CameraDevice.Instance.focusCalls > told ? "yes" : "no");
    }

    static void Main()
    {
        Example scene = new Example();
        Console.WriteLine(scene.Step("start"));
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(scene.Step(line.Trim()));
    }
}
