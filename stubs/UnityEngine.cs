// Stand-in for the Unity engine (UnityEngine): the members that the scripts call, with Unity's
// lifecycle (Awake, OnEnable, OnDisable) and coroutines run to their end; no renderer, no frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal Object Clone() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			var copy = source.Copy(copies, null);
			foreach (var component in copies.Values.OfType<MonoBehaviour>())
			{
				for (var type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var inCopy))
							field.SetValue(component, inCopy);
					}
				}
			}
			if (copy.activeSelf)
				copy.Notify(true);
			return copies[original];
		}

		/// <summary>
		/// This Destroy only deactivates and detaches a GameObject, never calls OnDestroy, and
		/// throws InvalidCastException for a component. Unity also destroys components and removes
		/// objects at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var go = (GameObject)obj;
			go.SetActive(false);
			go.transform.parent = null;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public GameObject(string name = null)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
				(component as MonoBehaviour)?.Call(true);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			var was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Notify(value);
		}

		internal void Notify(bool enable)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(enable);
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
					child.gameObject.Notify(enable);
			}
		}

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			var copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.parent = parent;
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (var component in components.Skip(1))
			{
				var clone = (Component)component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in transform)
				child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		/// <summary>
		/// Runs the routine to its end before returning and ignores every yielded value except a
		/// nested IEnumerator, which it runs first. Unity runs a coroutine only to its first yield,
		/// then resumes it frame by frame, honouring waits such as WaitForSeconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				if (routine.Current is IEnumerator inner)
					StartCoroutine(inner);
			}
		}

		internal void Call(bool enable)
		{
			if (enable && !awoken)
			{
				awoken = true;
				Invoke("Awake");
			}
			Invoke(enable ? "OnEnable" : "OnDisable");
		}

		void Invoke(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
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
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public class WWWForm
	{
		readonly List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) => fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));

		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
	}

	// A real HTTP POST, finished when the constructor returns.
	public class WWW
	{
		static readonly HttpClient Client = new HttpClient();

		public WWW(string url, WWWForm form)
			: this(url, form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } })
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			var content = new ByteArrayContent(postData);
			foreach (var header in headers)
				content.Headers.TryAddWithoutValidation(header.Key, header.Value);
			try
			{
				var response = Client.PostAsync(url, content).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string url { get; }

		public string text { get; }

		public string error { get; }
	}

	public class Sprite : Object
	{
	}

	public class AssetBundle : Object
	{
		readonly Object[] assets;

		public AssetBundle(params Object[] assets)
		{
			this.assets = assets;
		}

		public Object[] LoadAll() => assets;
	}
}
