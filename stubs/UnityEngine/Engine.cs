// Stand-in for the Unity engine: the frame loop that Unity runs, here called by the host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<KeyValuePair<GameObject, float>> dying = new List<KeyValuePair<GameObject, float>>();
	internal static float time;
	private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

	// a new, empty scene
	public static void Clear()
	{
		objects.Clear();
		dying.Clear();
		behaviours.Clear();
		Input.Clear();
	}

	// Start before the first Update, Update on live, enabled behaviours in the order they were made, then the destroys that are due
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		time += deltaTime;
		MonoBehaviour[] now = behaviours.ToArray();
		foreach(MonoBehaviour mb in now)
		{
			if(!mb.started && mb.enabled && !mb.gameObject.destroyed)
			{
				mb.started = true;
				Call(mb, "Start");
			}
		}
		foreach(MonoBehaviour mb in now)
			if(mb.started && mb.enabled && !mb.gameObject.destroyed) Call(mb, "Update");
		Input.EndFrame();
		foreach(KeyValuePair<GameObject, float> d in dying.ToArray())
		{
			if(d.Value <= time)
			{
				dying.Remove(d);
				d.Key.transform.parent = null;
				Kill(d.Key);
			}
		}
		behaviours.RemoveAll(mb => mb.gameObject.destroyed);
	}

	internal static void Wake(Component c)
	{
		MonoBehaviour mb = c as MonoBehaviour;
		if(mb == null) return;
		behaviours.Add(mb);
		Call(mb, "Awake");
	}

	private static void Kill(GameObject go)
	{
		go.destroyed = true;
		objects.Remove(go);
		foreach(Transform child in go.transform.children) Kill(child.gameObject);
	}

	// the scripts' Awake, Start and Update are private or protected: found by reflection
	private static void Call(MonoBehaviour mb, string method)
	{
		for(Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if(m != null)
			{
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
				return;
			}
		}
	}
}
