// Stand-in for the Unity engine: sprites, renderers, the camera, UI texts and images, audio.
// Nothing is drawn or sounded: each is plain state, and what a player would see change or hear
// is reported through Host.Print.
using System.Globalization;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1.2f;

		// The object tagged MainCamera; where the scene holds none, one is made.
		public static Camera main
		{
			get
			{
				foreach (var g in Host.objects)
					if (!g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy) return g.GetComponent<Camera>();
				var cam = new GameObject("Main Camera") { tag = "MainCamera" };
				cam.transform.position = new Vector3(0, 0, -10);
				return cam.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z + c.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 w)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3((w.x - c.x) / unit + Screen.width / 2f, (w.y - c.y) / unit + Screen.height / 2f, 0);
		}
	}

	public static class Screen
	{
		// A phone's screen when the platform is a phone.
		public static int width => Application.Phone ? 1920 : 800;
		public static int height => Application.Phone ? 1080 : 480;
	}

	public class AudioSource : Behaviour
	{
		float vol = 1;
		AudioClip clipAC;
		// A new clip stops the one playing, as in Unity.
		public AudioClip clip { get => clipAC; set { if (value != clipAC) isPlaying = false; clipAC = value; } }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public float volume
		{
			get => vol;
			set
			{
				if (isPlaying && value != vol) Host.Print("BGM volume " + Num(value));
				vol = value;
			}
		}
		public void Play()
		{
			isPlaying = true;
			Host.Print("BGM " + (clip == null ? "none" : clip.name) + " volume " + Num(vol));
		}
		public void Stop()
		{
			if (isPlaying) Host.Print("BGM stopped");
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip c, float v) { Host.Print("SE " + (c == null ? "none" : c.name) + " volume " + Num(v)); }
		static string Num(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		string str = "";
		public string text
		{
			get => str;
			set
			{
				if (value != str) Host.Print("Text " + gameObject.name + ": " + (value ?? "").Replace("\n", "\\n"));
				str = value ?? "";
			}
		}
	}

	public class Image : Graphic { }
}
