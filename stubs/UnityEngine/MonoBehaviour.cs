// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, coroutines, yield instructions and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal int guiDepth;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = this;
			c.stack.Push(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, 0);
			Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, null));
			if (c != null)
				c.methodName = methodName;
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines)
				if (c.methodName == methodName)
					c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines)
				c.done = true;
			coroutines.Clear();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, at = EngineLoop.time + time, rate = repeatRate });
		}

		internal void CancelInvoke()
		{
			foreach (EngineLoop.Invocation i in EngineLoop.invokes)
				if (i.owner == this)
					i.cancelled = true;
		}

		public void CancelInvoke(string methodName)
		{
			foreach (EngineLoop.Invocation i in EngineLoop.invokes)
				if (i.owner == this && i.method == methodName)
					i.cancelled = true;
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			CopyFields(src, this, typeof(MonoBehaviour), map);
			enabledValue = ((Behaviour)src).enabledValue;
		}

		internal bool Has(string message)
		{
			return EngineLoop.FindMethod(GetType(), message, 0) != null;
		}

		internal void Send(string message) { Send(message, null); }

		internal void Send(string message, object arg)
		{
			MethodInfo m = arg == null ? null : EngineLoop.FindMethod(GetType(), message, 1);
			object[] args = null;
			if (m != null)
				args = new object[] { arg };
			else
				m = EngineLoop.FindMethod(GetType(), message, 0);
			if (m == null)
				return;
			try
			{
				IEnumerator r = m.Invoke(this, args) as IEnumerator;
				if (r != null)
					StartCoroutine(r);
			}
			catch (TargetInvocationException e)
			{
				EngineLoop.LogException(e.InnerException);
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		public virtual bool isDone { get { return true; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double resumeAt;
		internal int yieldFrame;
		internal string methodName;
		internal bool done;

		internal bool Ready(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (wait is Coroutine)
				return ((Coroutine)wait).done;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			if (EngineLoop.frameCount <= yieldFrame)
				return false;
			if (wait is WaitForSeconds)
				return EngineLoop.time + 1e-6 >= resumeAt;
			return true;
		}

		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					EngineLoop.LogException(e);
					done = true;
					return;
				}
				if (done)
					return;
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0)
						done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					stack.Push((IEnumerator)y);
					continue;
				}
				wait = y;
				yieldFrame = EngineLoop.frameCount;
				if (y is WaitForSeconds)
					resumeAt = EngineLoop.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
	}
}
