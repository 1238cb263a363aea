// A stand-in for the Unity engine: time, input, screen, GUI, levels, sound and collisions. With no
// renderer, audio device or physics engine, each records or reads what Engine holds for the host.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>One fixed frame step of 1/60 s, scaled by timeScale.</summary>
		public static float deltaTime => timeScale / 60f;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>Axes, buttons and keys all read the value that the host holds under their name.</summary>
	public static class Input
	{
		public static float GetAxis(string axisName) => Engine.input.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
		public static bool GetKey(KeyCode key) => GetAxis(key.ToString()) != 0;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>What GUI drew in this frame: a label's text or a texture, with the colour it had.</summary>
	public record Drawn(Rect rect, string text, Texture texture, Color color);

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;

		public static void Label(Rect position, string text) => Engine.drawn.Add(new Drawn(position, text, null, color));
		public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add(new Drawn(position, null, image, color));
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The level is built at the end of the frame, in place of this one.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void Quit() => Engine.quit = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.sounds.Add(clip);
	}

	/// <summary>
	/// A contact the host delivers, from one collider at a relative velocity. As in Unity, a contact
	/// that ends carries no contact points.
	/// </summary>
	public class Collision
	{
		public Collision(Collider other, Vector3 relativeVelocity, bool ended = false)
		{
			collider = other;
			this.relativeVelocity = relativeVelocity;
			contacts = ended ? new ContactPoint[0] : new[] { new ContactPoint(other) };
		}

		public Collider collider { get; }
		public Vector3 relativeVelocity { get; }
		public ContactPoint[] contacts { get; }
	}

	public struct ContactPoint
	{
		public ContactPoint(Collider otherCollider) => this.otherCollider = otherCollider;

		public Collider otherCollider { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}
}
