// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// call. What a device, the editor or a loaded scene would fill is settable state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// This frame's input, set by whatever plays the device.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static HashSet<int> buttonsDown = new HashSet<int>(), buttonsHeld = new HashSet<int>(), buttonsUp = new HashSet<int>();
		public static HashSet<string> keysDown = new HashSet<string>();

		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public class Object
	{
		// Clones a GameObject with copies of its components; the clone is an object of the scene.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject();
			clone.transform.position = source.transform.position;
			foreach(Component component in source.components)
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone;
		}

		// The array's run-time type is type[], so callers may cast it to that.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject go in GameObject.sceneObjects)
			{
				found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects, in the order they were made.
		public static List<GameObject> sceneObjects = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject()
		{
			transform = new Transform();
			transform.gameObject = this;
			sceneObjects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach(Component component in components)
			{
				if(component is T found)return found;
			}
			return default(T);
		}

		// Calls the named method, private or public, on each component that has it.
		public void SendMessage(string methodName)
		{
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if(method != null)method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Looks at this object first, then up its parents.
		public T GetComponentInParent<T>()
		{
			for(Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if(found != null)return found;
			}
			return default(T);
		}
	}

	public class Transform : Component
	{
		// World position; nothing here moves a parent, so children are not carried along.
		public Vector3 position;
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
	}
}
