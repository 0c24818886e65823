// A plain stand-in for the Unity engine, not the engine: only the members that src/ and the start call.
// Whoever plays the engine's part sets Screen and calls Start and LateUpdate through SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Every Object constructed is kept here and nothing removes it, so FindObjectsOfType
		/// returns objects from earlier tests too, unlike Unity, which returns only loaded, active
		/// objects.
		/// </summary>
		private static readonly List<Object> objects = new List<Object>();

		public Object() { objects.Add(this); }

		public static T[] FindObjectsOfType<T>() { return objects.OfType<T>().ToArray(); }
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		public string tag;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }

	public class Camera : Component
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString() { return $"(x:{x:0.###}, y:{y:0.###}, width:{width:0.###}, height:{height:0.###})"; }
	}

	public static class Screen
	{
		public static int width, height;
		public static Rect safeArea;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }

		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		public static T FromJson<T>(string json) { return json == "" ? default : JsonSerializer.Deserialize<T>(json, options); }
	}

	public class ExecuteInEditMode : Attribute { }

	public class DisallowMultipleComponent : Attribute { }

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and AddComponent adds nothing extra, unlike Unity, which also adds
		/// the required component.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
	public class CanvasScaler : MonoBehaviour
	{
		public float matchWidthOrHeight;
	}
}
