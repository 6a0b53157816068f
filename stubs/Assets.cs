// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: blank assets, renderers, sound and the GUI, plainly.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Renderer owner;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		Material own = new Material();

		/// <summary>The renderer's own copy, made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (own.owner != this)
					own = new Material(own) { owner = this };
				return own;
			}
			set => own = value;
		}
	}

	/// <summary>Play and PlayOneShot print one line, "sound CLIP VOLUME": the audio device's stand-in.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float until = float.NegativeInfinity;

		public bool isPlaying => Time.time < until;

		public void Play()
		{
			until = Time.time + clip.length;
			Sound(clip);
		}

		public void PlayOneShot(AudioClip clip) => Sound(clip);

		void Sound(AudioClip played) => Console.WriteLine("sound " + played.name + " " + volume.ToString(CultureInfo.InvariantCulture));
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material();
	}

	/// <summary>pixelInset is in screen pixels, origin bottom-left.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>The buttons drawn this frame, in screen pixels with origin bottom-left, for the host's screen.</summary>
		public static readonly List<(string texture, Rect rect)> drawn = new List<(string, Rect)>();

		/// <summary>True when the mouse was pressed this frame inside the rect; GUI y runs down from the top.</summary>
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Vector3 s = matrix.scale, t = matrix.position;
			float height = position.height * s.y;
			Rect pixels = new Rect(position.x * s.x + t.x, Screen.height - (position.y * s.y + t.y) - height, position.width * s.x, height);
			drawn.Add((image.name, pixels));
			return Input.mouseDown && pixels.Contains(Input.mousePosition);
		}
	}
}
