/*
 * Registers with this object's TrackableBehaviour on Start, so that tracking changes arrive
 * through OnTrackableStateChanged. Finding the target and each mouse press both raise a shared
 * catch counter: the first event shows state1 with clip 0, and later events show state2 with a
 * random clip, then play a random animation on the first child. Releasing the mouse while the
 * target is not tracked requests autofocus. Each frame also runs a small state machine that
 * activates the objArr entry for currentState whenever the state changes.
 */
using UnityEngine;

/// <summary>
///  Reacts to target tracking and screen taps by switching the shown state,
///  playing a catch sound and starting a random animation.
/// </summary>
public class StateMachineBehaviour_Ani : MonoBehaviour, ITrackableEventHandler
{
    #region PUBLIC_MEMBER_VARIABLES
    public GameObject state1;
    public GameObject state2;
    public AudioSource audioCtrl;
    public AudioClip[] aclip;
    /// <summary>
    /// Set true when the target is found and false when it is lost; Update reads it to decide
    /// whether to refocus.
    /// </summary>
    internal bool tracked = false;
    private bool buttonPressed = false;
    /// <summary>
    /// Shared by tracking and mouse presses, so only the very first event of either kind takes the
    /// first-catch branch.
    /// </summary>
    private int catchcount = 0;
    GameObject[] objArr;
    public bool isTracked
    {
        get
        {
            return tracked;
        }
        set
        {

        }
    }
    #endregion //PUBLIC_MEMBER_VARIABLES

    #region PRIVATE_MEMBER_VARIABLES
    /// <summary>
    /// -1 means no object is open, and CloseState skips it; values 0 to 3 index objArr.
    /// </summary>
    private int currentState = -1;
    private TrackableBehaviour mTrackableBehaviour;

    #endregion //PRIVATE_MEMBER_VARIABLES

    #region UNITY_MONOBEHAVIOUR_METHODS

    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        // Needs four entries because OpenState and CloseState index objArr with states 0 through
        // 3.
        objArr = new []{
            GameObject.Find("ch_player01a"),
            GameObject.Find("ch_player01a"),
            GameObject.Find("ch_player01a"),
            GameObject.Find("ch_player01a")
            };
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        // Both DETECTED and TRACKED count as found; any other status goes to OnTrackingLost.
        if (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {

            OnTrackingLost();
        }
    }

    private void OnTrackingFound()
    {
        // Stops any running sound so the new one-shot clip does not overlap it.
        audioCtrl.Stop();
        catchcount++;
        if (catchcount == 1)
        {
            state1.SetActive(true);
            state2.SetActive(false);
            audioCtrl.PlayOneShot(aclip[0]);
        }
        else
        {
            state1.SetActive(false);
            state2.SetActive(true);
            // Integer Random.Range excludes its upper bound, so this picks aclip[1] to aclip[12];
            // aclip must hold at least 13 clips.
            audioCtrl.PlayOneShot(aclip[Random.Range(1, 13)]);
        }
        tracked = true;
        playAni();
        

    }

    private void OnTrackingLost()
    {
        tracked = false;
        audioCtrl.Stop();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))  //mouse button pressed 
        {
            // Same sequence as OnTrackingFound, except that tracked is left unchanged.
            audioCtrl.Stop();
            catchcount++;
            if (catchcount == 1)
            {
                state1.SetActive(true);
                state2.SetActive(false);
                audioCtrl.PlayOneShot(aclip[0]);
            }
            else
            {
                state1.SetActive(false);
                state2.SetActive(true);
                audioCtrl.PlayOneShot(aclip[Random.Range(1, 13)]);
            }
            gameObject.GetComponent<StateMachineBehaviour_Ani>().playAni();
        }
        if (Input.GetMouseButtonUp(0) && !tracked) //mouse button released and target not in the camera's field of view
        {
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        }

        RunStateMachine();
    }

    #endregion //UNITY_MONOBEHAVIOUR_METHODS

    private void DetectInput()
    {


        {
            if (!buttonPressed)
            {
                if (Input.GetMouseButtonUp(0))  //mouse button released 
                {

                    // Cycles 1, 2, 3, 1; starting from -1 it steps through 0 before entering the
                    // cycle.
                    if (currentState == 3)
                    {
                        currentState = 1;
                    }
                    else
                    {
                        currentState++;
                    }

                }
            }
            else
            {
                buttonPressed = false;
            }

        }
    }
    private void RunStateMachine()
    {
        // Records the state before UpdateState so that any change made there closes the old object
        // and opens the new one.
        int pre_currentState = currentState;
        UpdateState(currentState);
        if (pre_currentState != currentState)
        {
            CloseState(pre_currentState);
            OpenState(currentState);
        }
    }

    private void OpenState(int state)
    {
        objArr[state].SetActive(true);
        objArr[state].animation.Play();

    }


    private void UpdateState(int state)
    {
        switch (state)
        {
            case 0:
              
                break;
            case 1:
               
                break;
            case 2:
                break;
            case 3:
                
                break;
            default:
                break;
        }
    }

    private void CloseState(int state)
    {
        if (state != -1)
        {
            // Stops a playing animation before its object is deactivated.
            if (objArr[state].animation.isPlaying == true)
            {
                objArr[state].animation.Stop();
            }
            objArr[state].SetActive(false);
        }
    }
  
    private void GotoState(int state)
    {
        int pre_currentState = currentState;

        // Jumps straight to the given state and performs the same close/open swap; nothing happens
        // when it equals the current state.
        currentState = state;
        if (pre_currentState != currentState)
        {
            CloseState(pre_currentState);
            OpenState(currentState);
        }
    }

    public void playAni()
    {
        // Requires at least one child, and that first child must have an Animation component.
        Animation ani = this.transform.GetChild(0).animation;
        // Picks an index from 0 to count-1; for example, with 3 clips and chosen = 2, the third
        // state enumerated is played.
        int chosen = Random.Range(0, ani.GetClipCount());
        int index = 0;
        // Counts the states until the index matches; with no clips the loop finds no state and
        // nothing plays.
        foreach (AnimationState state in ani)
        {
            if (index++ == chosen)
            {
                ani.Play(state.name);
                break;
            }
        }
    }
    
}
