/*
 * Shows icons for the player's artifact slots. Init hides every symbol object, returns early if
 * there is no slot data, then fills Symbol_List in order with one object per slot whose artifact
 * ID has a table row. Slots without a row leave no gap: slots A, unknown, B fill objects 0 and 1.
 * Child sprites named Symbol get the artifact icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class UGameSymbolEquip : MonoBehaviour   
{
	public List<GameObject> Symbol_List = new List<GameObject>();

	void Awake() // 한번만 실행된다
	{

	}

	void OnEnable()
	{
	}

	public void Init()
	{
		foreach(GameObject obj in Symbol_List)
		{
			NGUITools.SetActive(obj, false);
		}

		if(Global.PlayerInfo.ArtifactInfoData == null)
		{
			return;
		}

		if(Global.PlayerInfo.ArtifactInfoData.SlotList == null)
		{
			return;
		}

		if(Global.PlayerInfo.ArtifactInfoData.SlotList.Count == 0)
		{
			return;
		}

		int OBJ_COUNT = 0;

		foreach(Protocol.ArtifactSlotData slot in Global.PlayerInfo.ArtifactInfoData.SlotList)
		{
			DBC_Attribute_Artifact attr = DBC_Attribute_Artifact.GetById(slot.ArtifactID);
			if( null == attr )
			{
				continue;
			}
			else
			{
				NGUITools.SetActive(Symbol_List[OBJ_COUNT],true);
				UISprite[] sprites = Symbol_List[OBJ_COUNT].GetComponentsInChildren<UISprite>();

				foreach(UISprite spr in sprites)
				{
					if(spr.name.Equals("Symbol"))
					{
						spr.spriteName = attr.Icon;
					}
				}

				OBJ_COUNT++;
			}
		}
	}

	void Update()
	{
	}
}
