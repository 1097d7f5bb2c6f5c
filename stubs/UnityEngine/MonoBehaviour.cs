// Stand-in of the engine's MonoBehaviour: the base of the game's scripts. The engine finds their
// message methods (Awake, Start, Update, OnGUI, ...) by name; coroutines and Invoke timers are run
// by the frame loop (Engine).
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Awake has run.
		internal bool awoken;
		// Start has run.
		internal bool started;
		// OnEnable has run and OnDisable not since: enabled on an active object.
		internal bool isOn;

		public bool useGUILayout { get; set; } = true;

		internal override void Cloned()
		{
			awoken = false;
			started = false;
			isOn = false;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Runs the routine at once up to its first yield, then from the frame loop.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, Engine.RoutineName(routine));
		}

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.FindMethod(GetType(), methodName, Type.EmptyTypes).Invoke(this, null);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		// Stops this script's coroutines of that method.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.ToArray())
			{
				if (ReferenceEquals(c.owner, this) && c.name == methodName)
					Engine.StopCoroutine(c);
			}
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}

		// Calls the method after time seconds of game time.
		public void Invoke(string methodName, float time)
		{
			Engine.AddTimer(this, methodName, time, -1f);
		}

		// Calls the method after time seconds, then every repeatRate seconds.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddTimer(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method.Name == methodName);
		}
	}
}
