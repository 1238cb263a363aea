// A stand-in for the Unity engine: GameObject, a named, tagged holder of components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		// A prefab stays out of the scene: it never runs and Find does not see it.
		internal bool prefab;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>Calls the named method, private ones too, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Send(b, methodName, value);
		}

		public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Scene.FirstOrDefault(g => g.tag == tag);
	}
}
