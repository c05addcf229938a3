// Stand-in for the Unity engine (UnityEngine): AudioClip and AudioSource (playing prints the clip's name).
using System;

namespace UnityEngine;

public class AudioClip : Object
{
	// Stand-in constructor: the host makes clips by name.
	public AudioClip(string _name) { name = _name; }
}

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop, mute;
	public bool isPlaying { get; private set; }

	public void Play()
	{
		isPlaying = clip != null;
		PlayOneShot(clip);
	}
	public void PlayOneShot(AudioClip _clip) { if (_clip != null) Console.WriteLine("Audio: play " + _clip.name + (mute ? " (muted)" : "")); }
}
