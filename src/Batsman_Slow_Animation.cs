/*
 * Plays the batsman slow-motion clip on unscaled real time whenever this object is enabled,
 * keeping the ball at the batsman's pos transform every frame meanwhile. Awake stores the first
 * instance in batsManSlow and deactivates it; enabling it starts Play through OnEnable unless
 * BallScript.isHittedOnSlow is set. When the clip ends, OnComplete clears the playing flag,
 * deactivates the object and sets Time.timeScale back to 1.
 */
using UnityEngine;
using System.Collections;
using System;

public class Batsman_Slow_Animation : MonoBehaviour {

	public Animation animation1;
	public AnimationClip animation_Clip;
	public static GameObject batsManSlow;
	public static bool is_BatsmanSlow_Animation_Playing;
	static int i;

	void Awake()
	{
		animation1 = GetComponent<Animation> ();
		if (batsManSlow == null)
		{
			batsManSlow = gameObject;
			batsManSlow.SetActive(false);
		}

	}
	
	void OnEnable()
	{  
		if (BallScript.isHittedOnSlow==false)
		{
			is_BatsmanSlow_Animation_Playing=true;
			StartCoroutine(Play("Batsman_SlowMotion",false,OnComplete));
		}
	}

	void Update()
	{
		// Runs only while active, overriding any ball movement for the length of the clip.
		BallScript.SharedInstance.transform.position = BatsmanScript.SharedInstance.pos.position;
	}

	void OnComplete()
	{
		is_BatsmanSlow_Animation_Playing = false;
		gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	
	IEnumerator  Play( string clipName, bool useTimeScale, Action onComplete)
	{
		if (useTimeScale == false)
		{
			AnimationState _currState = this.GetComponent<Animation>()[clipName];
			
			bool isPlaying = true;
			float _startTime = 0;
			float _progressTime = 0;
			float _timeAtLastFrame = 0;
			float _timeAtCurrentFrame = 0;
			float deltaTime = 0;
			
			this.GetComponent<Animation>().Play(clipName);
			_timeAtLastFrame = Time.realtimeSinceStartup;

			// The clip advances 1.99 seconds per real second, regardless of Time.timeScale.
			float playbackSpeed= 2;
			playbackSpeed -= 0.01f;

			while (isPlaying)
			{
				_timeAtCurrentFrame =  Time.realtimeSinceStartup;
				deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
				_timeAtLastFrame = _timeAtCurrentFrame;
				_progressTime += deltaTime * playbackSpeed;
				_currState.normalizedTime = _progressTime / _currState.length;

				// Sample applies the pose at the set normalizedTime right away, since playback is
				// driven by hand here.
				this.GetComponent<Animation>().Sample ();
				if (_progressTime >= _currState.length)
				{
					// Non-looping clips end the loop; looping ones restart from zero and never
					// reach onComplete.
					if (_currState.wrapMode != WrapMode.Loop)
					{
						isPlaying = false;
					}
					else
					{
						_progressTime = 0.0f;
					}
				}
				
				yield return new WaitForEndOfFrame();
			}
			// Waits one more frame before the completion callback.
			yield return null;
			
			if(onComplete != null)
			{
				onComplete();
			}
		}
		else
		{
			// This branch plays the clip normally and never calls onComplete.
			this.GetComponent<Animation>().Play(clipName);
		}
	}
}
