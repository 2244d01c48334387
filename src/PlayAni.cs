using UnityEngine;

public class PlayAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the max, giving a valid clip position.
		int count = Random.Range(0, animation.GetClipCount());
		int index = 0;
		foreach(AnimationState state in animation)
		{
			if(index++ == count)
			{
				animation.Play(state.name);
				break;
			}
		}
		
	}
	
}
