// A stand-in for the Unity engine: screen, time, build flags, saved preferences, animation and
// sound. Whoever runs the scripts sets the statics; nothing plays for real.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static bool isDebugBuild;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int theValue;
			return values.TryGetValue(key, out theValue) ? theValue : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public float time;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// The clip's state, made on first use.
		/// </summary>
		public AnimationState this[string clipName]
		{
			get
			{
				if (!states.ContainsKey(clipName))
				{
					states[clipName] = new AnimationState();
				}
				return states[clipName];
			}
		}

		public void Play(string clipName)
		{
			playing = clipName;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string clipName)
		{
			return playing == clipName;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play()
		{
			isPlaying = true;
			paused = false;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = isPlaying || paused;
			paused = false;
		}
	}
}
