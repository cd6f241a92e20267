// Stand-in for the Unity engine: assets and the components that show, sound and smoke.
namespace UnityEngine;

public class TextAsset : Object
{
	public byte[] bytes { get; private set; }

	public TextAsset(byte[] bytes)
	{
		this.bytes = bytes;
	}
}

public class Mesh : Object
{
}

public class AudioClip : Object
{
}

public class MeshFilter : Component
{
	public Mesh mesh;
}

public class Renderer : Component
{
	public bool enabled = true;
}

public class ParticleSystem : Component
{
	public bool isPlaying;

	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}

// the loudspeaker here prints what it plays
public class AudioSource : Behaviour
{
	public AudioClip clip;

	public void Play()
	{
		Debug.Log("Sound: " + clip.name);
	}
}
