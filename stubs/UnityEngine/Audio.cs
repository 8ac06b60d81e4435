// Stand-in for UnityEngine: AudioClip (from WAV headers) and AudioSource playing in game time, for running the scripts without Unity.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }

		/// <summary>
		/// Only length is read from the chunks. Unity's clip also gives samples, channels and
		/// frequency.
		/// </summary>
		internal static AudioClip FromWav(byte[] b)
		{
			AudioClip c = new AudioClip();
			int blockAlign = 0, data = 0, rate = 0;
			for (int i = 12; i + 8 <= b.Length; )
			{
				string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
				int size = BitConverter.ToInt32(b, i + 4);
				if (id == "fmt ") { rate = BitConverter.ToInt32(b, i + 12); blockAlign = BitConverter.ToInt16(b, i + 20); }
				if (id == "data") { data = Math.Min(size, b.Length - i - 8); break; }
				i += 8 + size + (size & 1);
			}
			if (blockAlign > 0 && rate > 0) c.length = (float)data / blockAlign / rate;
			return c;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip mClip;
		// As in Unity, another clip stops the source.
		public AudioClip clip { get { return mClip; } set { if (value != mClip) Stop(); mClip = value; } }
		public float volume = 1f;
		public bool playOnAwake = true;
		bool playing, paused;
		float pos, delay;

		public bool isPlaying { get { return playing; } }
		public float time { get { return pos; } set { pos = value; } }

		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float seconds)
		{
			if (clip == null) return;
			if (!paused) pos = 0;
			paused = false; playing = true; delay = seconds;
		}
		public void Pause() { if (playing) { playing = false; paused = true; } }
		public void Stop() { playing = paused = false; pos = 0; delay = 0; }

		void OnEnable() { if (playOnAwake && !playing) Play(); }
		void OnDisable() { Stop(); }

		/// <summary>
		/// Plays no sound. pos only advances by game time and stops at the clip's end, and there is
		/// no looping as Unity offers.
		/// </summary>
		internal void Tick(float dt)
		{
			if (!playing || clip == null || !enabled || !gameObject.activeInHierarchy) return;
			if (delay > 0) { delay -= dt; if (delay > 1e-5f) return; dt = -delay; delay = 0; }
			pos += dt;
			if (pos < clip.length) return;
			Stop();
		}
	}
}
