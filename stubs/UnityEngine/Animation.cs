// Stand-in of the engine's legacy Animation: named clips that play for their length, then stop
// unless they loop. Art is not shipped, so nothing moves and every clip is a placeholder one second
// long; a clip the code names but the Animation does not hold is added as such a placeholder.
// There are no animation events.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default,
		Loop
	}

	public enum QueueMode
	{
		CompleteOthers
	}

	public class AnimationClip : Object
	{
		internal const float Length = 1f;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
		internal bool playing;

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public string name { get; }

		public float length
		{
			get { return AnimationClip.Length; }
		}

		public float speed { get; set; } = 1f;

		public float normalizedTime
		{
			get { return time / length; }
			set { time = value * length; }
		}

		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		List<string> queued = new List<string>();
		// playAutomatically has been looked at since the object became active.
		internal bool autoPlayed;

		// The default clip, played by Play().
		public AnimationClip clip { get; set; }

		// Plays the default clip when the object becomes active.
		public bool playAutomatically { get; set; } = true;

		public bool isPlaying
		{
			get { return states.Exists(s => s.playing); }
		}

		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = states.Find(s => s.name == newName);
			if (state == null)
				states.Add(new AnimationState(clip, newName));
			else
				state.clip = clip;
		}

		public AnimationClip GetClip(string name)
		{
			return State(name).clip;
		}

		public void Play()
		{
			if (clip == null)
				return;
			if (!states.Exists(s => s.name == clip.name))
				AddClip(clip, clip.name);
			Play(clip.name);
		}

		// Stops the others; a clip that is already playing goes on from where it is.
		public void Play(string animation)
		{
			AnimationState state = State(animation);
			foreach (AnimationState other in states)
			{
				if (other != state)
					Halt(other);
			}
			if (!state.playing)
			{
				state.time = 0f;
				state.playing = true;
			}
		}

		// Nothing is blended here: the same as Play.
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		// Plays after the clips now playing have finished.
		public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			if (isPlaying)
				queued.Add(animation);
			else
				Play(animation);
		}

		// Stops and rewinds every clip.
		public void Stop()
		{
			foreach (AnimationState state in states)
				Halt(state);
			queued.Clear();
		}

		public bool IsPlaying(string animation)
		{
			AnimationState state = states.Find(s => s.name == animation);
			return state != null && state.playing;
		}

		// Applies the pose of the current time: nothing to draw here.
		public void Sample()
		{
		}

		internal override void Cloned()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState state in states)
				copies.Add(new AnimationState(state.clip, state.name) { speed = state.speed, wrapMode = state.wrapMode });
			states = copies;
			queued = new List<string>();
			autoPlayed = false;
		}

		// One frame (Engine): a clip that reaches its end stops and rewinds, unless it loops.
		internal void Advance(float deltaTime)
		{
			if (!autoPlayed)
			{
				autoPlayed = true;
				if (playAutomatically && clip != null)
					Play();
			}
			foreach (AnimationState state in states)
			{
				if (!state.playing)
					continue;
				state.time += deltaTime * state.speed;
				if (state.time < state.length)
					continue;
				if (state.wrapMode == WrapMode.Loop)
					state.time %= state.length;
				else
					Halt(state);
			}
			if (!isPlaying && queued.Count > 0)
			{
				string next = queued[0];
				queued.RemoveAt(0);
				Play(next);
			}
		}

		static void Halt(AnimationState state)
		{
			state.playing = false;
			state.time = 0f;
		}

		// The state of that name, or a placeholder clip of that name added now.
		AnimationState State(string name)
		{
			AnimationState state = states.Find(s => s.name == name);
			if (state == null)
			{
				AnimationClip placeholder = new AnimationClip();
				placeholder.name = name;
				state = new AnimationState(placeholder, name);
				states.Add(state);
			}
			return state;
		}
	}
}
