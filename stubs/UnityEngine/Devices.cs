// Stand-in for the Unity engine, which is not rebuilt here: sound, animation, drawing and
// physics are devices, so these keep their state only; nothing is heard, played or drawn.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Animation : Component
	{
		public void Play()
		{
		}

		public void Play(string animation)
		{
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	/// <summary>
	/// Physics is not rebuilt: whoever stands for it calls OnTriggerEnter or OnTriggerStay.
	/// </summary>
	public class Collider : Component
	{
	}
}
