/*
 * Drives an in-game flare button with a remaining count and a cooldown overlay. Init decides from
 * the equipped flare store item and an artifact-granted free count whether the button is shown;
 * relay players get no free count. OnClick fires the flare skill, spends free flares before
 * recorded store flares, then either disables the button or starts a cooldown. Update counts the
 * cooldown down and shrinks the overlay fill.
 */
using UnityEngine;
using System;


public class UFlareButton : MonoBehaviour 
{
	EquipItemAttribute Equip_Flare_Item;
	int Free_Flare_Count = 0;

	float CoolTime;
	public UISprite CoolTime_Sprite;
	public UISprite Back_Sprite;
	public UILabel Count_Label;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CoolTime > 0.0f)
		{
			// Clamped at zero, so the else branch hides the overlay on the next frame.
			CoolTime = Mathf.Max(0.0f, CoolTime - Time.deltaTime);

			if(CoolTime_Sprite.enabled == false)
			{
				CoolTime_Sprite.enabled = true;
			}

			// Fill is the remaining time over the table cooltime in seconds, capped at 1. Example:
			// 3 s left of a 6000 ms cooltime gives 0.5; a longer cooldown from artifacts stays at
			// full fill until it drops below the table value.
			float sec = (Equip_Flare_Item != null ? Equip_Flare_Item.Attribute.Cooltime : DBC_Attribute_StoreItem.GetById((int)Type_EquipItem.FLARE).Cooltime) / 1000.0f;
			float amount = Mathf.Min(1.0f, CoolTime / sec);
			CoolTime_Sprite.fillAmount = amount;
		}
		else
		{
			if(CoolTime_Sprite != null && CoolTime_Sprite.enabled == true)
			{
				CoolTime_Sprite.enabled = false;
			}
		}
	}

	public void Init()
	{
		int flare_type = (int)Type_StoreItemType.FLARE;// 섬광탄 타입 3
		bool use_flare = true;

		PlayerActor actor = Global.PlayerActor();
		if(actor != null && actor.Is_Relay_Player == true)
		{
			use_flare = false;
		}
		Equip_Flare_Item = Global.AttributeInfo.EquipStoreItems.Find(d=>d.Attribute.UseType == flare_type);
		if(use_flare)
		{
			Free_Flare_Count = (int)PlayerArtifact.GetValue(Type_Entity.None,Type_Artifact_SkillFactor.FlareItem,0.0f);
		}
		if(Equip_Flare_Item == null && Free_Flare_Count == 0)
		{
			this.SetEnable(false);
			return;
		}

		// The used count lives in Global.Result and is raised by OnFlare in OnClick.
		int UseItemCount = Global.Result.GetUseFlareCount();
		if(Equip_Flare_Item != null)
		{
			// This hides the button only when a store item is equipped and its remainder is
			// exactly zero, even if free flares remain.
			int RemainCount = Equip_Flare_Item.Count - UseItemCount;
			if(RemainCount == 0)
			{
				this.SetEnable(false);
				return;
			}
		}
		
		int MaxItemCount = 0;

		if( Equip_Flare_Item != null )
			MaxItemCount = Equip_Flare_Item.Count;
		
		// Example: 3 equipped, 2 free and 1 used shows 4.
		MaxItemCount += Free_Flare_Count;
	
		MaxItemCount -= UseItemCount;

		SetEnable(true);
		Count_Label.text = MaxItemCount.ToString();
		CoolTime = 0.0f;
	}
	
	// 버튼을 눌렀을때.
	void OnClick()
	{
		// Presses are ignored when the stage table name is 15, after game over, before the wave
		// and actor managers exist, while the player skips shots, or during cooldown.
		if(GameStageManager.Get.GetStageData().StageTableName == 15)
		{
			return;
		}
		if(GameStageManager.Get.gameOver == true)
		{
			return;
		}
		if(GameStageManager.Get.WaveMng == null)
		{
			return;
		}
		if(GameStageManager.Get.WaveMng.actorMng == null)
		{
			return;
		}
		
		if(Global.PlayerActor().ShotSkip)
			return;

		if(CoolTime > 0.0f)
		{
			return;
		}

		DBC_Attribute_StoreItem flare_skill = DBC_Attribute_StoreItem.GetById((int)Type_EquipItem.FLARE);
		if(flare_skill != null)
		{
			Global.PlayerActor().GetSkill().OnSkill(flare_skill.SkillID, Vector3.zero, null);
			GameSoundManager.Get.Play(flare_skill.UseSound, false);
		}
		int MaxItemCount = 0;

		if(Equip_Flare_Item != null)
			MaxItemCount = Equip_Flare_Item.Count;
		// Free flares only decrement the local count; once they are used up, each press is
		// recorded in Global.Result instead.
		if(Free_Flare_Count <= 0)
		{
			Global.Result.OnFlare();
		}
		else
		{
			Free_Flare_Count--;
		}
		MaxItemCount += Free_Flare_Count;

		int UseItemCount = Global.Result.GetUseFlareCount();

		// Example: with 3 equipped and no free flares left, the third recorded use gives 3 >= 3
		// and disables the button.
		if(UseItemCount >= MaxItemCount)
		{
			SetEnable(false);
		}
		else
		{
			// The artifact lookup receives the base cooltime, and its result is added to the skill
			// table cooltime; milliseconds become seconds.
			float add_cooltime = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.FlareItem_Cooltime, Equip_Flare_Item != null ? Equip_Flare_Item.Attribute.Cooltime : flare_skill.Cooltime);
			CoolTime = (flare_skill.Cooltime + add_cooltime) / 1000.0f;
			Count_Label.text = (MaxItemCount - UseItemCount).ToString();
		}
	}

	void SetEnable( bool b )
	{
		if(null != this.collider)
			this.collider.enabled = b;

		NGUITools.SetActive(Count_Label.gameObject, b);
		NGUITools.SetActive(CoolTime_Sprite.gameObject, b);
		NGUITools.SetActive(Back_Sprite.gameObject, b);
	}
}
