/*
 * Plays one randomly chosen clip from this object's Animation component once, when the object
 * starts.
 */
using UnityEngine;

public class PlayAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int chosen = Random.Range(0, animation.GetClipCount());
		int index = 0;
		foreach(AnimationState state in animation)
		{
			if(index++ == chosen)
			{
				animation.Play(state.name);
				break;
			}
		}
		
	}
	
}
