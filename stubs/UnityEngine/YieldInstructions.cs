// Stand-in of the engine's yield instructions: what a coroutine can wait for (WaitForSeconds,
// WaitForEndOfFrame, an AsyncOperation, another Coroutine).
using System.Collections;

namespace UnityEngine
{
	// Waits this many seconds of game time (Time.time, so it follows Time.timeScale).
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Waits until the frame's GUI has run.
	public class WaitForEndOfFrame
	{
	}

	// A scene load; done at the end of the frame that asked for it.
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	// A running coroutine; yielding it waits until it has finished.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		// What it yielded last.
		internal object wait;
		// When a WaitForSeconds is over (Time.time).
		internal float resumeAt;
		// The frame it last ran in.
		internal int frame;
		internal bool done;
		// The coroutine that waits for this one.
		internal Coroutine waiter;
	}
}
