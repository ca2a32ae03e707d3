// A stand-in for the Unity engine: the frame loop that Unity runs, driven by the host (Play).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// Set by the host: builds the named scene out of GameObjects.
		public static Action<string> Build;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> drawn = new List<string>();
		internal static string next;
		internal static List<Object> dead = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

		internal static List<T> All<T>() => objects.ToList().SelectMany(g => g.components.ToList()).OfType<T>().ToList();

		internal static void Awake(Component c)
		{
			if(c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				b.Send("Awake");
			}
		}

		static void Each(string message)
		{
			foreach(var b in All<MonoBehaviour>())
				if(b.enabled && b.started)
				{
					GUI.matrix = Matrix4x4.identity;
					b.Send(message);
				}
		}

		// One frame; a scene loaded at its end runs its first frame at once.
		public static void Frame()
		{
			if(next != null)
			{
				Console.WriteLine("scene " + next);
				objects.ForEach(g => g.destroyed = true);
				objects.Clear();
				touching.Clear();
				var name = next;
				next = null;
				Build(name);
			}
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			All<MonoBehaviour>().ForEach(Awake);
			foreach(var b in All<MonoBehaviour>())
				if(b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			Each("FixedUpdate");
			foreach(var r in All<Rigidbody>())
			{
				r.velocity.y -= 9.81f * Time.deltaTime;
				r.transform.position += r.velocity * Time.deltaTime;
			}
			foreach(var t in All<Collider>().Where(c => c.isTrigger))
				foreach(var o in All<Collider>().Where(c => c.gameObject != t.gameObject))
				{
					var d = t.transform.position - o.transform.position;
					var reach = (t.size + o.size) / 2;
					if(Math.Abs(d.x) >= reach || Math.Abs(d.y) >= reach || Math.Abs(d.z) >= reach)
						touching.Remove((t, o));
					else if(touching.Add((t, o)))
						t.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send("OnTriggerEnter", o));
				}
			Each("Update");
			// OnGUI runs once for the click and once more to repaint, which is what Look shows.
			Each("OnGUI");
			GUI.click = null;
			drawn.Clear();
			Each("OnGUI");
			Input.touches.Clear();
			foreach(var o in dead)
			{
				o.destroyed = true;
				if(o is GameObject g)
					objects.Remove(g);
				else
					((Component)o).gameObject.components.Remove((Component)o);
			}
			dead.Clear();
			if(next != null)
				Frame();
		}

		public static void Look()
		{
			drawn.ForEach(Console.WriteLine);
			objects.ForEach(g => Console.WriteLine("object " + g.name + " " + g.transform.position));
		}
	}
}
