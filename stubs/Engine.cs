// Stand-in for the Unity engine's frame loop: the loaded level's objects, Start and Update,
// coroutines, messages reached by name, the clocks of sounds, clips and tweens, and LoadLevel at
// the end of the frame. The player (Player.cs) runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	/// <summary>A component with a clock that the frame advances.</summary>
	interface IClock
	{
		void Tick();
	}

	static class Engine
	{
		public const int FramesPerSecond = 30;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public int tick;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frame, ticks;
		internal static int pendingLevel = -1;
		internal static string levelName;
		internal static bool quit;

		internal static GameObject Find(string name)
		{
			return objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		internal static void Destroy(GameObject o)
		{
			if (o.destroyed) return;
			foreach (Transform child in o.transform.children.ToArray()) Destroy(child.gameObject);
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			o.transform.parent = null;
			objects.Remove(o);
		}

		/// <summary>The level's objects, their coroutines and tweens end; build makes the new ones.</summary>
		internal static void Load(string name, Action build)
		{
			foreach (GameObject o in objects.ToArray()) Destroy(o);
			routines.Clear();
			pendingLevel = -1;
			levelName = name;
			build();
		}

		/// <summary>One frame: Start, the player's input, Update, the clocks, the coroutines due,
		/// then a pending LoadLevel (which the player carries out).</summary>
		internal static int Frame(Action input)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			if (input != null) Guard(input);
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.destroyed) Call(b, "Update", null);
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is IClock clock && !c.destroyed) Guard(clock.Tick);
			ticks++;
			foreach (Routine r in routines.ToArray())
				if (frame >= r.frame && ticks >= r.tick && routines.Contains(r)) Step(r);
			frame++;
			int level = pendingLevel;
			pendingLevel = -1;
			return level;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		/// <summary>Runs a coroutine up to its next yield: null resumes next frame, WaitForSeconds
		/// in the first frame whose time has reached its start plus the wait.</summary>
		static void Step(Routine r)
		{
			bool more = false;
			if (!r.owner.destroyed) Guard(() => more = r.body.MoveNext());
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame + 1;
			r.tick = ticks;
			if (r.body.Current is WaitForSeconds wait)
				r.tick += (int)Math.Ceiling(wait.seconds * FramesPerSecond - 0.001);
		}

		/// <summary>Calls a method by name, private ones too, on every script of the object; one
		/// that returns IEnumerator is started as a coroutine.</summary>
		internal static void Send(GameObject target, string name, object value, bool needsReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(b, name, value);
			if (!received && needsReceiver)
				Console.WriteLine("Error: SendMessage " + name + " has no receiver! (" + target.name + ")");
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static bool Call(MonoBehaviour b, string name, object value)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(b.GetType(), name)] = method;
			}
			if (method == null) return false;
			Guard(() =>
			{
				object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
				if (method.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
			});
			return true;
		}

		/// <summary>As Unity's console does, an exception from a script is printed and the frame
		/// goes on.</summary>
		internal static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string where = e.TargetSite == null ? "" : " (in " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name + ")";
				Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message + where);
			}
		}
	}
}
