// Stand-in for the Vuforia AR SDK's older global-namespace API, which needs a camera and its host:
// only the members the scripts call, plus ReportStatus, the tracker's side. Not the SDK.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
    public enum Status { NOT_FOUND, DETECTED, TRACKED }

    List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
    public Status CurrentStatus;

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

    // Tracker side: a new status, told to each registered handler.
    public void ReportStatus(Status newStatus)
    {
        Status previous = CurrentStatus;
        CurrentStatus = newStatus;
        foreach (ITrackableEventHandler h in handlers) h.OnTrackableStateChanged(previous, newStatus);
    }
}

public class CameraDevice
{
    public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO }

    public static readonly CameraDevice Instance = new CameraDevice();
    // Host side: the mode last set, and how many times a mode was set.
    public FocusMode focusMode;
    public int focusCalls;

    public void SetFocusMode(FocusMode mode)
    {
        focusMode = mode;
        focusCalls++;
    }
}
