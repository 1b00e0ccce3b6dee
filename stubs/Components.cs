// Stand-in for the Unity engine's components and assets, not Unity itself: they keep the values that the
// scripts set, so that a host can read them; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>How many one-shot sounds were played.</summary>
		public int oneShots;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShots++;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		/// <summary>The parameters as set; a trigger reads true.</summary>
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetInteger(string name, int value) => parameters[name] = value;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
