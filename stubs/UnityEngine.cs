// Stand-in for the Unity engine (UnityEngine): only the calls the menu scripts make, plus Engine,
// the host's side, which runs frames, keeps the scene and records what the scripts asked for.
// It is not a rebuilt engine: nothing is rendered, tweened or played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_destroyed;

		public static Object Instantiate(Object original)
		{
			GameObject source = Owner(original);
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.m_active = source.m_active;
			copy.m_components.Clear();
			foreach (Component c in source.m_components)
			{
				copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			}
			// Serialized fields are copied; references into the original object point at the copy.
			for (int i = 0; i < source.m_components.Count; ++i)
			{
				for (Type t = source.m_components[i].GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						{
							object value = f.GetValue(source.m_components[i]);
							Component part = value as Component;
							if (part != null && part.m_gameObject == source)
							{
								value = copy.m_components[source.m_components.IndexOf(part)];
							}
							f.SetValue(copy.m_components[i], value == (object)source ? copy : value);
						}
					}
				}
			}
			copy.SendMessage("Awake");
			return original is GameObject ? copy : copy.m_components[source.m_components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj)
		{
			Engine.s_destroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Owner(target).m_keep = true;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Scene.Where(g => g.m_active).SelectMany(g => g.m_components).OfType<T>().FirstOrDefault();
		}

		private static GameObject Owner(Object o)
		{
			return o as GameObject ?? ((Component)o).m_gameObject;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_keep;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.Scene.Add(this);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public bool activeSelf { get { return m_active; } }

		public void SetActive(bool value)
		{
			m_active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return m_components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			(c as MonoBehaviour)?.Send("Awake");
			return c;
		}

		public void SendMessage(string methodName)
		{
			// A message with no receiver passes silently here, unlike Unity's default SendMessage,
			// which logs an error.
			foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToArray())
			{
				b.Send(methodName);
			}
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return m_gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		/// <summary>
		/// Here parent is a plain field with no link to either position, unlike Unity, where
		/// localPosition is relative to the parent.
		/// </summary>
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public void Invoke(string methodName, float time)
		{
			Engine.s_invokes.Add(Tuple.Create(Engine.s_time + time, this, methodName));
		}

		internal void Send(string methodName)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
	}

	public class SerializeField : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Vector2
	{
		public float x, y;
	}

	public struct Rect
	{
		private float m_x, m_y, m_width, m_height;

		public Rect(float x, float y, float width, float height)
		{
			m_x = x;
			m_y = y;
			m_width = width;
			m_height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= m_x && point.x < m_x + m_width && point.y >= m_y && point.y < m_y + m_height;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The host sets the input of the next frame; Engine.Frame clears it afterwards.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static KeyCode keyUp;

		public static bool GetKeyUp(KeyCode key)
		{
			return key == keyUp;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Array.IndexOf(Engine.Levels, Engine.s_level); } }
		public static string loadedLevelName { get { return Engine.s_level; } }

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			Engine.s_load = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Engine.Levels[index]);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.HasQuit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1.0f;
		public static bool pause;
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// A null message throws here, unlike Unity, which logs "Null".
			Engine.Log.Add(message.ToString());
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the scene, the levels it can build and the frame loop.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> Scene = new List<GameObject>();
		public static List<string> Log = new List<string>();
		public static string[] Levels = new string[0];
		public static Action<string> BuildScene;
		public static bool HasQuit;

		internal static string s_level;
		internal static string s_load;
		internal static float s_time;
		internal static List<Object> s_destroy = new List<Object>();
		internal static List<Tuple<float, MonoBehaviour, string>> s_invokes = new List<Tuple<float, MonoBehaviour, string>>();

		/// <summary>
		/// Takes an object the host built out of the scene, to serve as a prefab.
		/// </summary>
		public static void Prefab(GameObject prefab)
		{
			Scene.Remove(prefab);
		}

		public static void Frame(float seconds)
		{
			s_time += seconds * Time.timeScale;
			MonoBehaviour[] scripts = Scene.SelectMany(g => g.m_components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in scripts.Where(b => !b.m_started))
			{
				if (Runs(b))
				{
					b.m_started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in scripts.Where(b => b.m_started))
			{
				if (Runs(b))
				{
					b.Send("Update");
				}
			}
			foreach (Tuple<float, MonoBehaviour, string> i in s_invokes.Where(i => i.Item1 <= s_time).ToArray())
			{
				s_invokes.Remove(i);
				if (i.Item2 != null)
				{
					i.Item2.Send(i.Item3);
				}
			}
			foreach (Object o in s_destroy.ToArray())
			{
				Kill(o);
			}
			s_destroy.Clear();
			if (s_load != null)
			{
				s_level = s_load;
				s_load = null;
				foreach (GameObject g in Scene.Where(g => !g.m_keep).ToArray())
				{
					Kill(g);
				}
				BuildScene(s_level);
			}
			Input.touches = new Touch[0];
			Input.keyUp = KeyCode.None;
		}

		private static bool Runs(MonoBehaviour b)
		{
			// Only the object's own flag is checked, so a script under an inactive parent still
			// runs, unlike Unity.
			return b != null && b.enabled && b.gameObject.m_active;
		}

		private static void Kill(Object o)
		{
			if (o == null)
			{
				return;
			}
			GameObject g = o as GameObject;
			Component[] parts = g != null ? g.m_components.ToArray() : new[] { (Component)o };
			foreach (Component c in parts)
			{
				(c as MonoBehaviour)?.Send("OnDestroy");
				c.m_destroyed = true;
			}
			if (g != null)
			{
				g.m_destroyed = true;
				Scene.Remove(g);
				foreach (GameObject child in Scene.Where(c => (object)c.transform.parent == g.transform).ToArray())
				{
					Kill(child);
				}
			}
			else
			{
				parts[0].m_gameObject.m_components.Remove(parts[0]);
			}
		}
	}
}
