// Stand-in for the Unity engine: objects, components and Instantiate as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public virtual string name { get; set; }

	// clones the whole object with its children and components, then wakes it
	public static Object Instantiate(Object original)
	{
		// Only a GameObject can be cloned here, and a component throws InvalidCastException; Unity
		// also clones a component's object and returns the copy of that component.
		return Wake(Clone((GameObject)original));
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject clone = Clone((GameObject)original);
		clone.transform.position = position;
		return Wake(clone);
	}

	public static void Destroy(Object obj)
	{
		Destroy(obj, 0);
	}

	// takes effect at the end of the frame, or after the delay given
	public static void Destroy(Object obj, float t)
	{
		// This takes only a GameObject; Unity also destroys a single component.
		Engine.dying.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Engine.time + t));
	}

	public static T[] FindObjectsOfType<T>() where T : Component
	{
		List<T> found = new List<T>();
		foreach(GameObject go in Engine.objects)
			foreach(Component c in go.components)
				if(c is T) found.Add((T)c);
		return found.ToArray();
	}

	private static GameObject Clone(GameObject original)
	{
		Dictionary<Object, Object> parts = new Dictionary<Object, Object>();
		GameObject clone = original.CloneTree(parts);
		// public fields are copied, references inside the clone point at the clone's own parts
		foreach(KeyValuePair<Object, Object> part in parts)
		{
			// Only public fields are copied, and a plain class value such as a BalancePrice stays
			// shared with the original; Unity gives the clone its own copy of serialized values.
			foreach(FieldInfo f in part.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = f.GetValue(part.Key);
				if(value is Object && parts.ContainsKey((Object)value)) value = parts[(Object)value];
				if(!f.IsInitOnly) f.SetValue(part.Value, value);
			}
		}
		return clone;
	}

	private static GameObject Wake(GameObject go)
	{
		go.prefab = false;
		Engine.objects.Add(go);
		foreach(Component c in go.components.ToArray()) Engine.Wake(c);
		foreach(Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		return go;
	}
}

public class GameObject : Object
{
	internal bool prefab, destroyed;
	internal List<Component> components = new List<Component>();

	public Transform transform { get; private set; }

	public GameObject(string name) : this(name, false) { }

	// a prefab the host makes runs nothing until it is cloned
	public GameObject(string name, bool prefab)
	{
		this.name = name;
		this.prefab = prefab;
		if(!prefab) Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T();
		Attach(c);
		if(!prefab) Engine.Wake(c);
		return c;
	}

	public T GetComponent<T>() where T : Component
	{
		foreach(Component c in components)
			if(c is T) return (T)c;
		return null;
	}

	public T GetComponentInChildren<T>() where T : Component
	{
		T found = GetComponent<T>();
		foreach(Transform child in transform.children)
			if(found == null) found = child.gameObject.GetComponentInChildren<T>();
		return found;
	}

	private void Attach(Component c)
	{
		c.gameObject = this;
		components.Add(c);
	}

	internal GameObject CloneTree(Dictionary<Object, Object> parts)
	{
		GameObject clone = new GameObject(name, true);
		parts[this] = clone;
		parts[transform] = clone.transform;
		foreach(Component c in components)
		{
			if(c == transform) continue;
			Component copy = (Component)Activator.CreateInstance(c.GetType());
			clone.Attach(copy);
			parts[c] = copy;
		}
		foreach(Transform child in transform.children)
			child.gameObject.CloneTree(parts).transform.parent = clone.transform;
		return clone;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T>();
	}

	public T GetComponentInChildren<T>() where T : Component
	{
		return gameObject.GetComponentInChildren<T>();
	}
}

// a child follows its parent
public class Transform : Component
{
	internal List<Transform> children = new List<Transform>();
	private Transform parentTransform;
	public Vector3 localPosition;

	public Vector3 position
	{
		// Only the parent's position is added here, while Unity also applies the parents' rotation
		// and scale.
		get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
	}

	public Transform parent
	{
		get { return parentTransform; }
		set
		{
			Vector3 p = position;
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
			position = p;
		}
	}
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;
	public bool useGUILayout = true;

	public static void print(object message)
	{
		Debug.Log(message);
	}
}
