// Stand-in for the Unity engine's audio (silent clips with a length, sources that remember what
// they play) and Animator (clips set by the scene: what starts each one, its length and the
// method its end event calls).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>What this source played last.</summary>
		public AudioClip lastPlayed { get; private set; }

		public void Play() { isPlaying = clip != null; lastPlayed = clip; }
		public void PlayOneShot(AudioClip oneShot) { isPlaying = true; lastPlayed = oneShot; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	/// <summary>One clip of an Animator, as the scene sets it up.</summary>
	public class AnimatorClip
	{
		public string State;
		public string Bool;
		public bool PlayOnEnable;
		public float Length;
		public string EndEvent;
	}

	public class Animator : MonoBehaviour
	{
		public List<AnimatorClip> clips = new List<AnimatorClip>();
		AnimatorClip mPlaying;
		float mTime;

		void Begin(AnimatorClip clip)
		{
			mPlaying = clip;
			mTime = 0;
		}

		void OnEnable()
		{
			foreach (AnimatorClip clip in clips)
				if (clip.PlayOnEnable) Begin(clip);
		}

		public void Play(string stateName)
		{
			foreach (AnimatorClip clip in clips)
				if (clip.State == stateName) Begin(clip);
		}

		public void SetBool(string name, bool value)
		{
			if (!value) return;
			foreach (AnimatorClip clip in clips)
				if (clip.Bool == name) Begin(clip);
		}

		public void StopPlayback() { mPlaying = null; }

		void Update()
		{
			if (mPlaying == null) return;
			mTime += Time.deltaTime;
			if (mTime < mPlaying.Length - 1e-4f) return;
			AnimatorClip ended = mPlaying;
			mPlaying = null;
			if (ended.EndEvent != null) gameObject.SendMessage(ended.EndEvent);
		}
	}
}
