// Stand-in for Unity 4's engine (UnityEngine): immediate-mode GUI recorded as text, GUI elements,
// textures, materials, cameras, particles, legacy animation and cloth.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Each call records what it draws on the text screen; a typed click or text answers the next pass.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text) { Engine.drawing.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.drawing.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.drawing.Add("<" + (image ? image.name : "none") + ">"); }

		public static bool Button(Rect position, string text) { return Button(text, null, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(text, null, style); }
		public static bool Button(Rect position, Texture image) { return Button(null, image, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(null, image, style); }

		/// <summary>A button's caption is its text, else its texture's name, else its style's name.</summary>
		static bool Button(string text, Texture image, GUIStyle style)
		{
			string caption = !string.IsNullOrEmpty(text) ? text : image ? image.name : style != null ? style.name : string.Empty;
			Engine.drawing.Add("[" + caption + "]");
			if (Engine.pendingClick == null || Engine.clicked || Engine.pendingClick != caption) return false;
			Engine.clicked = true;
			return true;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Engine.pendingType != null)
			{
				text = Engine.pendingType.Length > maxLength ? Engine.pendingType.Substring(0, maxLength) : Engine.pendingType;
				Engine.pendingType = null;
			}
			Engine.drawing.Add("{" + text + "}");
			return text;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle("label"), button = new GUIStyle("button"), box = new GUIStyle("box");
		public GUIStyle textArea = new GUIStyle("textarea"), textField = new GUIStyle("textfield");
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { label, button, box, textArea, textField })
				if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			foreach (GUIStyle s in customStyles)
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle();
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIElement : Behaviour { }

	/// <summary>Its text is drawn on the text screen after each GUI pass while it is active.</summary>
	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public int fontSize;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = Color.grey;
		public Rect pixelInset;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		Material own = new Material();
		/// <summary>The renderer's own material, as Unity's renderer.material gives each renderer its copy.</summary>
		public Material material { get { return own; } set { own = value; } }

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.own = new Material { name = own.name, mainTexture = own.mainTexture, mainTextureOffset = own.mainTextureOffset, mainTextureScale = own.mainTextureScale };
			return r;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Live<Camera>()) if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>Perspective projection onto the 0..1 viewport; z is the distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float depth = Math.Abs(local.z) < 1e-4f ? 1e-4f : local.z;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(0.5f + local.x / (2 * depth * half * aspect), 0.5f + local.y / (2 * depth * half), local.z);
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
	}

	/// <summary>Legacy animation: remembers the clip it was asked to fade to.</summary>
	public class Animation : Behaviour
	{
		public string clip = string.Empty;
		public void CrossFade(string animation) { clip = animation; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>Cloth: sums the forces pushed on it.</summary>
	public class InteractiveCloth : Component
	{
		public Vector3 force;
		public void AddForceAtPosition(Vector3 force, Vector3 position, float radius, ForceMode mode) { this.force += force; }
	}
}
