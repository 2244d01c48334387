using UnityEngine;

public class ClickButton : MonoBehaviour {
    public GameObject obj;
	private int m_LastID = -100;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("Start");
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetMouseButtonDown(0))  //mouse button pressed 
	    {
			// obj must carry StateMachineBehaviour_Ani; each press starts one random clip.
			obj.GetComponent<StateMachineBehaviour_Ani>().playAni();
		}
		
	}
}
