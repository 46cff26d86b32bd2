// Stand-in for NGUI's helpers (NGUITools, NGUIDebug, RealTime, BetterList<T>): plain, on the engine stand-in's GameObject tree.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	// A copy of the prefab (or a new empty object) under the parent, with the parent's layer and a reset local transform.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Detached first so that a grid stops counting it at once.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	// The camera that draws the given layer, preferring one that sits on that layer itself (the UI camera on "GUI").
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		Camera found = null;
		foreach (Camera cam in Camera.allCameras)
		{
			if ((cam.cullingMask & mask) == 0) continue;
			if (cam.gameObject.layer == layer) return cam;
			if (found == null) found = cam;
		}
		return found;
	}

	// NGUI makes widgets look for their panel again; widgets here keep nothing from their parents.
	public static void MarkParentAsChanged(GameObject go)
	{
	}
}

public static class NGUIDebug
{
	public static void Log(string text)
	{
		// Console only; NGUI's NGUIDebug.Log also shows the text on screen.
		Debug.Log(text);
	}
}

// Time that ignores Time.timeScale.
public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public class BetterList<T>
{
	public T[] buffer;
	public int size;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (buffer == null) buffer = new T[32];
		else if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}

	public void Clear()
	{
		size = 0;
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}
}
