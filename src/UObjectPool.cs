/*
 * Pool of UI objects made from one prefab under one parent. AllocItem takes the first unused
 * object or creates a new one, and FreeItem deactivates an object and moves it to the unused list.
 * Init must run first, because it sets the parent and the prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class UObjectPool
{
	private GameObject ParentObject = null;
	private GameObject PrefebObject = null;

	private List<GameObject> ListUnused = new List<GameObject>();
	private List<GameObject> ListUsed = new List<GameObject>();

	public UObjectPool()
	{

	}

	public void Init(GameObject parent, GameObject prefeb, int poolCount)
	{
		ParentObject = parent;
		PrefebObject = prefeb;

		// Each pass creates an object and frees it at once, so poolCount inactive objects are
		// waiting in ListUnused.
		for (int index = 0; index < poolCount; index++)
		{
			FreeItem(AllocItem());
		}
	}

	private GameObject CreateItem()
	{
		GameObject createdItem = NGUITools.AddChild(ParentObject, PrefebObject);
		NGUITools.SetActive(createdItem, true);

		return createdItem;
	}
	
	public GameObject AllocItem()
	{
		GameObject allocItem = null;

		if (ListUnused.Count == 0)
		{
			allocItem = CreateItem();
		}
		else
		{
			allocItem = ListUnused[0];
			ListUnused.RemoveAt(0);

			NGUITools.SetActive(allocItem, true);
		}

		ListUsed.Add(allocItem);
		return allocItem;
	}

	public void FreeItem(GameObject itemObj)
	{
		if (null == itemObj)
			return;

		NGUITools.SetActive(itemObj, false);
		// Remove does nothing if the object is not in ListUsed; the object is still added to
		// ListUnused.
		ListUsed.Remove(itemObj);
		ListUnused.Add(itemObj);
	}

	public void DeactiveAll()
	{
		foreach (GameObject item in ListUsed)
		{
			NGUITools.SetActive(item, false);
			ListUnused.Add(item);
		}
		ListUsed.Clear();
	}

	/// <summary>
	/// Puts an object back into use only if it is still in ListUnused; otherwise nothing changes.
	/// </summary>
	public void ReallocItem(GameObject itemObj)
	{
		for (int index = 0; index < ListUnused.Count; ++index)
		{
			if (itemObj == ListUnused[index])
			{
				NGUITools.SetActive(itemObj, true);
				ListUnused.RemoveAt(index);
				ListUsed.Add(itemObj);
				break;
			}
		}
	}
}
