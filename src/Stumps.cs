using UnityEngine;

// The stumps at the striker's end (the Stumps_Batsman prefab, made anew for each ball): shows how they are broken.
public class Stumps : MonoBehaviour
{
	private static Stumps _instance = null;

	public static Stumps SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Stumps)) as Stumps;
			}
			return _instance;
		}
	}

	// one clip a STUMPS_ANIMATION, indexed by it
	public AnimationClip[] animationClip;

	private Animation animation_Parent;

	void Awake()
	{
		_instance = null;
	}

	// the next ball's stumps are found anew
	void OnDestroy()
	{
		_instance = null;
	}

	public void play(STUMPS_ANIMATION stumpsAnimation)
	{
		if(animation_Parent == null)
		{
			animation_Parent = GetComponent<Animation>();
		}
		string clipName = animationClip[(int)stumpsAnimation].name;
		if(animation_Parent[clipName] == null)
		{
			animation_Parent.AddClip(animationClip[(int)stumpsAnimation], clipName);
		}
		animation_Parent.Stop();
		animation_Parent.CrossFade(clipName);
	}
}
