// Stand-in for the Unity engine (UnityEngine): Animation, AnimationState and AnimationClip (named clips advancing in time).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;

		public AnimationClip(string name, float length)
		{
			objName = name;
			this.length = length;
		}
	}

	public class AnimationState : TrackedReference
	{
		internal AnimationClip clipRef;
		internal string stateName;
		internal bool playing;
		internal float t;

		public string name { get { return stateName; } }
		public float length { get { return clipRef.length; } }
		public float speed = 1f;

		public WrapMode wrapMode { get { return clipRef.wrapMode; } }

		public float normalizedTime
		{
			get { return length > 0f ? t / length : 0f; }
			set { t = value * length; }
		}
	}

	public class Animation : Behaviour
	{
		internal List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;

		public bool playAutomatically = true;

		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && this[value.name] == null)
					AddClip(value, value.name);
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.stateName == name)
						return s;
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.playing)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState { clipRef = clip, stateName = newName });
		}

		public void RemoveClip(string clipName)
		{
			states.RemoveAll(s => s.stateName == clipName);
		}

		public bool Play()
		{
			return defaultClip != null && Play(defaultClip.name);
		}

		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			if (target == null)
				return false;
			foreach (AnimationState s in states)
				if (s != target)
				{
					s.playing = false;
					s.t = 0f;
				}
			target.playing = true;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.playing = false;
				s.t = 0f;
			}
		}

		public void Sample() { }

		internal override void OnAwake()
		{
			if (playAutomatically)
				Play();
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.playing)
					continue;
				s.t += dt * s.speed;
				float len = s.length;
				if (s.wrapMode == WrapMode.Loop)
				{
					if (len > 0f)
						s.t = Mathf.Repeat(s.t, len);
				}
				else if (s.t > len || s.t < 0f)
				{
					s.playing = false;
					s.t = 0f;
				}
			}
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			Animation a = (Animation)src;
			enabledValue = a.enabledValue;
			playAutomatically = a.playAutomatically;
			defaultClip = a.defaultClip;
			foreach (AnimationState s in a.states)
				states.Add(new AnimationState { clipRef = s.clipRef, stateName = s.stateName, speed = s.speed });
		}
	}
}
