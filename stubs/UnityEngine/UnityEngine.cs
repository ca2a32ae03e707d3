// A stand-in for the Unity engine: the types and members that the game's scripts call, no more.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void Destroy(Object o) => Engine.dead.Add(o);

		// Copies a prefab with its components and their field values into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the object's own components are copied, each by a shallow field copy; Unity's
			// Instantiate also copies child objects, which this stub does not.
			var from = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(from.name) { tag = from.tag };
			copy.components.Clear();
			foreach(var c in from.components)
				copy.Add((Component)c.MemberwiseClone());
			copy.transform = (Transform)copy.components[0];
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.components.ForEach(Engine.Awake);
			return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public Component AddComponent(string className)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			var c = Add((Component)Activator.CreateInstance(type));
			Engine.Awake(c);
			return c;
		}
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public string tag => gameObject.tag;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Calls a message by name, public or not, as Unity does.
		internal void Send(string message, params object[] args)
		{
			for(var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if(m != null)
				{
					m.Invoke(this, args);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 position
		{
			get => parent != null ? parent.position + localPosition : localPosition;
			set => localPosition = parent != null ? value - parent.position : value;
		}
		public void Translate(Vector3 v) => position += v;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public void AddTorque(float x, float y, float z) => angularVelocity += new Vector3(x, y, z);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float size = 1;
	}

	public class SphereCollider : Collider { }

	public class Animation : Component
	{
		/// <summary>
		/// Prints the object's name instead of playing its default clip as Unity does.
		/// </summary>
		public void Play() => Console.WriteLine("animation " + gameObject.name);
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	// An orthographic view 10 units high, centred on the camera.
	public class Camera : Behaviour
	{
		public static Camera main => Engine.All<Camera>().FirstOrDefault();
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x / Screen.width - 0.5f) * 10 * Screen.width / Screen.height, (p.y / Screen.height - 0.5f) * 10, p.z);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip's name and ignores the position, where Unity plays the clip from a
		/// temporary object at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public override string ToString() => Engine.Number(x) + "," + Engine.Number(y) + "," + Engine.Number(z);
	}

	// Rotation is not simulated.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => identity;
	}

	// Only the translation and scale that GUI.matrix needs.
	public struct Matrix4x4
	{
		public Vector3 position, scale;
		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4 { position = position, scale = scale };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => Engine.Number(x) + "," + Engine.Number(y) + " " + Engine.Number(width) + "x" + Engine.Number(height);
	}

	// Nothing is drawn, so the colour is not kept.
	public struct Color
	{
		public Color(float r, float g, float b, float a) { }
	}

	public class GUIStyle { }

	public class GUISkin { }

	public class GUIContent
	{
		public Texture2D image;
		public string text;
		public GUIContent(Texture2D image) => this.image = image;
		public GUIContent(string text) => this.text = text;
	}

	// Draws nothing: records what was drawn for the host's "look", and takes the host's click.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color;
		public static Vector2? click;

		static void Draw(string kind, object content, Rect r)
		{
			var c = content as GUIContent;
			var shown = c == null ? content : (object)c.image ?? c.text;
			Engine.drawn.Add(kind + " " + (shown is string ? "\"" + shown + "\"" : ((Object)shown).name) + " " + r);
		}
		public static void DrawTexture(Rect r, Texture2D image) => Draw("texture", image, r);
		public static void Label(Rect r, object content, GUIStyle style = null) => Draw("label", content, r);
		public static bool Button(Rect r, object content, GUIStyle style)
		{
			Draw("button", content, r);
			if(click == null || !r.Contains(new Vector2((click.Value.x - matrix.position.x) / matrix.scale.x, (click.Value.y - matrix.position.y) / matrix.scale.y)))
				return false;
			click = null;
			return true;
		}
		/// <summary>
		/// True only on the frame a click lands, unlike Unity's RepeatButton, which stays true on
		/// each frame the button is held.
		/// </summary>
		public static bool RepeatButton(Rect r, object content, GUIStyle style) => Button(r, content, style);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024x768 screen, where Unity reports the real display size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * source.Next(0x1000001) / 0x1000000;
	}

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.next = name;
		public static void Quit()
		{
			Console.WriteLine("quit");
			Environment.Exit(0);
		}
	}

	// Kept in a file in the working directory, so settings outlive a run.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> Read() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		static void Set(string key, IFormattable value)
		{
			var all = Read();
			all[key] = value.ToString(null, CultureInfo.InvariantCulture);
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}
		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
		public static float GetFloat(string key, float defaultValue) => Read().TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
	}
}
