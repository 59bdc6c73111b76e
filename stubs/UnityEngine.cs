// Plain stand-in for the Unity engine, with the host's frame driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;
public class Object {
	/// <summary>
	/// Only a null reference converts to false here; in Unity a destroyed object converts to false
	/// as well.
	/// </summary>
	public static implicit operator bool(Object o) => o is not null;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		// Copies only the name and tag, with no components; Unity clones every component and adds
		// "(Clone)" to the name.
		var copy = new GameObject(((GameObject)original).name) { tag = ((GameObject)original).tag };
		copy.transform.position = position;
		return copy;
	}

	public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Collider : Component { }

public class Rigidbody : Component { public bool isKinematic, useGravity; }

public class Collision { public GameObject gameObject; }

public class MonoBehaviour : Component {
	public void StartCoroutine(IEnumerator routine) => Application.Resume(this, routine);

	public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

	IEnumerator Later(string methodName, float time) {
		yield return new WaitForSeconds(time);
		Call(methodName);
	}

	internal void Call(string methodName, object value = null) {
		var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class GameObject : Object {
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	internal bool kept;
	public string name, tag = "Untagged";
	public Transform transform;
	public bool activeSelf = true;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		(component as MonoBehaviour)?.Call("Awake");
		return component;
	}

	public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

	public void SetActive(bool value) => activeSelf = value;

	public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

	/// <summary>
	/// A method that no component has is skipped silently; by default Unity logs an error when
	/// nothing receives the message.
	/// </summary>
	public void SendMessage(string methodName, object value) {
		foreach (var component in components)
			(component as MonoBehaviour)?.Call(methodName, value);
	}
}

public class Transform : Component {
	public Vector3 position, eulerAngles;

	public void LookAt(Transform target) {
		var d = target.position - position;
		eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
	}

	public void Translate(Vector3 translation) => position += Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * translation;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:0.#}, {y:0.#}, {z:0.#})";
}

public struct Quaternion {
	const float Deg = MathF.PI / 180;
	N.Quaternion q;
	public static Quaternion identity => Euler(0, 0, 0);
	// Unity turns about z, x, then y: roll, pitch, yaw.
	public static Quaternion Euler(float x, float y, float z) => new() { q = N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg) };

	public static Vector3 operator *(Quaternion rotation, Vector3 point) {
		var v = N.Vector3.Transform(new(point.x, point.y, point.z), rotation.q);
		return new(v.X, v.Y, v.Z);
	}
}

public static class Mathf {
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);
}

public static class Time { public static float deltaTime, time; }

public static class Random {
	static System.Random random = new();
	public static int seed { set => random = new(value); }
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs {
	static Dictionary<string, int> ints = new();
	/// <summary>
	/// Values live only in memory for the process, whereas Unity saves them to disk.
	/// </summary>
	public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => ints[key] = value;
}

public class WaitForSeconds(float seconds) {
	internal float seconds = seconds;
}

public class AsyncOperation { }

public static class Application {
	public static int targetFrameRate, loadedLevel;
	public static List<(string name, Action build)> levels = new();
	static List<(MonoBehaviour owner, float time, IEnumerator routine)> due = new();
	static HashSet<MonoBehaviour> started = new();
	static Action loadAtFrameEnd;

	public static void LoadLevel(int index) {
		GameObject.scene.RemoveAll(g => !g.kept);
		due.RemoveAll(d => !d.owner.gameObject.kept);
		loadedLevel = index;
		levels[index].build();
	}

	public static AsyncOperation LoadLevelAsync(string levelName) {
		loadAtFrameEnd = () => LoadLevel(levels.FindIndex(l => l.name == levelName));
		return new();
	}

	/// <summary>
	/// Prints the address instead of opening it, as Unity does.
	/// </summary>
	public static void OpenURL(string url) => Console.WriteLine(url);

	internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext())
			due.Add((owner, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
	}

	// The host's driver.
	public static void RunFrame(float dt) {
		Time.deltaTime = dt;
		Time.time += dt;
		foreach (var b in Behaviours) {
			if (started.Add(b))
				b.Call("Start");
			b.Call("Update");
		}
		foreach (var d in due.FindAll(d => d.time <= Time.time)) {
			due.Remove(d);
			Resume(d.owner, d.routine);
		}
		foreach (var b in Behaviours)
			b.Call("LateUpdate");
		loadAtFrameEnd?.Invoke();
		loadAtFrameEnd = null;
	}

	static MonoBehaviour[] Behaviours => GameObject.scene.FindAll(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
}
