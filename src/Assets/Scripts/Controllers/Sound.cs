/*
 * Plays a clip, picked by its SoundBase value as an index, through the AudioSource beside this
 * component.
 */
using UnityEngine;

public enum SoundBase { build, buildDelMini, buildGrand, ovation }

public class Sound : MonoBehaviour 
{
	private static Sound _this;

	public AudioClip[] clips; // по порядку SoundBase

	void Awake()
	{
		_this = this;
	}

	public static void Play(SoundBase sound)
	{
		_this.audio.clip = _this.clips[(int)sound];
		_this.audio.Play();
	}
}
