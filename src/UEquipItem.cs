/*
 * On Awake, collects the children Item_1 to Item_5 in that order and hides them all; Init and
 * Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UEquipItem : MonoBehaviour 
{
	List<GameObject> Item_Objects = new List<GameObject>();

	void Awake()
	{
		for(int i= 1; i <= 5; i++)
		{
			string obj_str = "Item_" + i.ToString();
			GameObject item = Global.GetChild(this.gameObject, obj_str);
			Item_Objects.Add(item);
		}

		foreach(GameObject obj in Item_Objects)
		{
			obj.SetActive(false);
		}
	}

	public void Init()
	{

	}

	void Update()
	{

	}
}
