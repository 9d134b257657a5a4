// Stands in for the Unity engine, which is not on these machines: the host's frame loop with its
// coroutines, time, input, the screen, the log and the saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the stub's frame loop over one static list of components. Each Frame advances the
	/// clock, calls Start once and then Update by reflection on active behaviours, and resumes
	/// coroutines in two passes. Only at the end of the frame does it remove what Destroy queued.
	/// Time, input, screen size, the log and a file-backed PlayerPrefs are plain static state that
	/// the host or the tests set.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public bool atEndOfFrame;
			public int frame;

			public bool Step()
			{
				frame = sFrame;
				if (!steps.MoveNext())
					return false;
				WaitForSeconds wait = steps.Current as WaitForSeconds;
				wakeAt = wait == null ? 0 : Time.time + wait.mSeconds;
				atEndOfFrame = steps.Current is WaitForEndOfFrame;
				return true;
			}
		}

		internal static List<Component> sComponents = new List<Component>();
		internal static List<Object> sPending = new List<Object>();
		internal static List<Routine> sRoutines = new List<Routine>();
		static int sFrame;

		// A new run: the scene is emptied and the saved preferences are read again.
		public static void Reset()
		{
			sComponents.Clear();
			sPending.Clear();
			sRoutines.Clear();
			sFrame = 0;
			Time.time = 0;
			Input.acceleration = Vector3.zero;
			Camera.main = null;
			PlayerPrefs.sValues = null;
		}

		// One frame: Start on what has not started, Update, the coroutines, then what Destroy marked goes.
		public static void Frame(float deltaTime)
		{
			sFrame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			for (int i = 0; i < sComponents.Count; i++)
			{
				MonoBehaviour behaviour = sComponents[i] as MonoBehaviour;
				if (behaviour != null && !behaviour.mStarted && behaviour.isActiveAndEnabled)
				{
					behaviour.mStarted = true;
					Call(behaviour, "Start");
				}
			}
			foreach (Component component in sComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.mStarted && behaviour.isActiveAndEnabled)
					Call(behaviour, "Update");
			}
			Resume(false);
			Resume(true);
			foreach (Object item in sPending.ToArray())
				Remove(item);
			sPending.Clear();
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine routine in sRoutines.ToArray())
			{
				if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
					sRoutines.Remove(routine);
				else if (routine.atEndOfFrame == endOfFrame && (endOfFrame || routine.frame < sFrame) && Time.time >= routine.wakeAt && !routine.Step())
					sRoutines.Remove(routine);
			}
		}

		static void Remove(Object item)
		{
			item.mDestroyed = true;
			// A destroyed component compares equal to null, so its type is asked instead.
			if (item is Component component)
			{
				component.gameObject.mComponents.Remove(component);
				sComponents.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)item;
			gameObject.transform.SetParent(null);
			foreach (Transform child in gameObject.transform.mChildren.ToArray())
				Remove(child.gameObject);
			foreach (Component part in gameObject.mComponents)
				sComponents.Remove(part);
		}

		/// <summary>
		/// A parameterless Start or Update is invoked and its return value dropped, so an
		/// IEnumerator Start runs none of its body here, unlike Unity, which runs it as a
		/// coroutine.
		/// </summary>
		static void Call(MonoBehaviour behaviour, string method)
		{
			for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (found != null)
				{
					found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	// The host sets the accelerometer's reading.
	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	// Kept in a file outside the project's files, so that they last from one run to the next.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DeerHunt", "PlayerPrefs.txt");
		internal static Dictionary<string, string> sValues;

		static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							sValues[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return sValues;
			}
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static float GetFloat(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
