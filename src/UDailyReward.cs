/*
 * Fills a reward popup for one server reward record and closes it on confirm. SetShowItem looks
 * the item up in the item table, then uses its RefID to look up pet, character, artifact and
 * weapon attribute rows, and the later branches read whichever of these fits the item type. Items
 * of type 1 or 2 are shown as a dancing 3D model spawned at an anchor under a scene object found
 * by name; every other type is shown as an icon sprite with a grade frame. Child objects and
 * labels are found by name, so the prefab's child names must match. OnClickConfirm hides the popup
 * and reports the close to PopupManager.
 */
using UnityEngine;
using System;


public class UDailyReward : MonoBehaviour 
{
	/// <summary>
	/// Confirm button handler; hides the popup before reporting the close to PopupManager.
	/// </summary>
	public void OnClickConfirm()
	{
		Global.SetUIActive(this.gameObject, false);
		PopupManager.Get.OnClose();
	}

	/// <summary>
	/// Returns false, and changes nothing, when the item ID has no table row. Otherwise it
	/// activates and fills the popup and returns true, even when some children are missing, because
	/// each child lookup is skipped on null.
	/// </summary>
	public bool SetShowItem(Protocol.RewardData reward)
	{
		DBC_Item dbc_item = DBC_Item.GetById(reward.ItemID);
		if ( null == dbc_item )
			return false;
		// Only activates when inactive, so a popup that is already showing is refilled in place.
		if(!gameObject.activeSelf)
			Global.SetUIActive(gameObject, true);

		GameObject title_obj = Global.GetChild(this.gameObject, "Title");
		if ( null != title_obj )
		{
			UILabel title = title_obj.GetComponentInChildren<UILabel>();
			if ( null != title ) title.text = Global.GetUITableString(Type_UIText.UI_TEXT_278);
		}
		GameObject confirm_obj = Global.GetChild(this.gameObject, "ConfirmLabel");
		if ( null != confirm_obj )
		{
			UILabel label = confirm_obj.GetComponent<UILabel>();
			if ( null != label ) label.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
		}
		GameObject msg_obj = Global.GetChild(this.gameObject, "Msg");
		if( null != msg_obj )
		{
			// The same RefID is looked up in four tables, and any of the results may be null.
			DBC_Attribute_Pet pet_attr = DBC_Attribute_Pet.GetById(dbc_item.RefID);
			DBC_Attribute_Char char_attr = DBC_Attribute_Char.GetById(dbc_item.RefID);
			DBC_Attribute_Artifact artifact_attr = DBC_Attribute_Artifact.GetById(dbc_item.RefID);
			DBC_Attribute_Weapon weapon_attr = DBC_Attribute_Weapon.GetById(dbc_item.RefID);

			{
				UISprite[] Sprites = msg_obj.GetComponentsInChildren<UISprite>();

				// Model display: both icon sprites are hidden and the render texture child is
				// shown instead.
				if ( dbc_item.Item_Type == 2 || dbc_item.Item_Type == 1 ) // 폐 or 캐릭터
				{
					foreach ( UISprite item in Sprites )
					{
						if ( item.name.Equals("Item_Sprite") )
							item.enabled = false;
						else if ( item.name.Equals("Item_Grade") )
							item.enabled = false;
					}

					GameObject tex_obj = Global.GetChild(msg_obj, "Character_Texture");
					if( null != tex_obj )
						tex_obj.SetActive(true);

					// 캐릭
					GameObject tex_render_obj = GameObject.Find("RewardChracterCamera");
					// If the named scene object or its Pos child is absent, no model is spawned,
					// but the texture child stays active.
					if ( null != tex_render_obj )
					{
						GameObject posObj = Global.GetChild(tex_render_obj, "Pos");
						if ( null != posObj )
						{
							GameObject targetObj = null;
							// Type 2 takes its prefab from the pet row and every other type here
							// takes it from the character row; ParentPath is set only when that
							// row exists, and the null check on the loaded instance covers a
							// failed load.
							string ParentPath = string.Empty;
							if ( dbc_item.Item_Type == 2 )
							{
								if ( null != pet_attr )
								{
									ParentPath = "Prefabs/Pet/" + pet_attr.Prefab_Name;
								}
							}
							else
							{
								if ( null != char_attr )
								{
									ParentPath = "Prefabs/Player/" + char_attr.Prefab_Name;
								}
							}
							targetObj = Global.LoadResourceInstance(ParentPath);
							if ( null != targetObj )
							{
								// Copies the anchor's world position and rotation so that the
								// model takes its pose.
								targetObj.transform.position = posObj.transform.position;
								targetObj.transform.rotation = posObj.transform.rotation;
								// Each actor component that is present is switched to its dance
								// animation, so a prefab carrying both components gets both calls.
								PlayerActor actor = targetObj.GetComponent<PlayerActor>();
								if ( null != actor ) actor.SetAni(PlayerActor.State.DANCE);
								PetActor ptActor = targetObj.GetComponent<PetActor>();
								if ( null != ptActor ) ptActor.ChangeAnimation(PetActor.Pet_State.DANCE);
							}
						}
					}
				}
				else
				{
					// Icon display: the model texture is hidden and the sprites are filled
					// instead.
					GameObject tex_obj = Global.GetChild(msg_obj, "Character_Texture");
					if( null != tex_obj )
						tex_obj.SetActive(false);
					foreach ( UISprite item in Sprites )
					{
						if ( item.name.Equals("Item_Sprite") )
						{
							item.enabled = true;
							// Icon2 takes priority, and Icon is used when Icon2 is null or empty.
							if ( !string.IsNullOrEmpty( dbc_item.Icon2) )
								item.spriteName = dbc_item.Icon2;
							else
								item.spriteName = dbc_item.Icon;

							// Rewinding the tween before toggling it replays the spin and the
							// sound on every refill, not only on the first one.
							TweenRotation tweenRot = item.GetComponent<TweenRotation>();
							if( null != tweenRot )
							{
								GameSoundManager.Get.Play("UI_GiveItem", false);
								tweenRot.ResetToBeginning();
								tweenRot.Toggle();
							}
						}
						else if ( item.name.Equals("Item_Grade") )
						{
							// The frame comes from the weapon row first, then the artifact row,
							// else a fixed sprite name, so it is always enabled once this block
							// has run.
							item.enabled = false;
							if( weapon_attr != null )
							{
								item.enabled = true;
								item.spriteName = weapon_attr.IconBG_Name;
							}
							else if ( artifact_attr != null )
							{
								item.enabled = true;
								item.spriteName = artifact_attr.Icon_Base;
							}
							else
							{
								item.enabled = true;
								item.spriteName = "Gamble_Open";
							}
						}
						else if ( item.name.Equals("Msg") )
							item.enabled = true;
					}
				}
			}

			// Labels are matched by child name, and names not listed are left unchanged.
			UILabel[] Labels = msg_obj.GetComponentsInChildren<UILabel>();
			for ( int i = 0; i < Labels.Length; ++i )
			{
				switch ( Labels[i].name )
				{
				case "Kind_Label":
					if ( dbc_item.Item_Type == 1 )
					{
						Labels[i].text = Global.GetUITableString(Type_UIText.InGAME_TEXT_13);
					}
					else if ( dbc_item.Item_Type == 2 )
					{
						Labels[i].text = Global.GetUITableString(Type_UIText.InGAME_TEXT_13);
					}
					else if ( dbc_item.Item_Type == 26 )
					{
						// Finds the first owned character whose class matches the weapon's usage
						// class, then that character's equipped weapon, to compute a damage
						// difference.
						ClientCharacterData cdata = Global.PlayerInfo.ClientCharacterList.Find((d) => { return (d.AttributeChar.Class == weapon_attr.UsageClass); } );
						ClientWeaponData wdata = null;
						if ( null != cdata && null != cdata.ServerCharData )
							wdata = Global.PlayerInfo.GetClientWeaponData( cdata.ServerCharData.EquipWeaponDetail );

						// Example: reward damage 120 against an equipped 100 shows "120(+20)";
						// against 130 it shows "120(-10)", where the minus comes from the number
						// itself. A matching character with no weapon data shows (+120), and no
						// matching character shows the base damage alone.
						int power = weapon_attr.Basic_Damage;
						if ( null != wdata ) power = weapon_attr.Basic_Damage - wdata.AttributeWeapon.Basic_Damage;

						if( cdata == null )
							Labels[i].text = string.Format("{0} {1}", Global.GetUITableString(Type_UIText.UI_TEXT_107), weapon_attr.Basic_Damage);
						else if( power >= 0 )
							Labels[i].text = string.Format("{0} {1}(+{2})", Global.GetUITableString(Type_UIText.UI_TEXT_107), weapon_attr.Basic_Damage, power);
						else
							Labels[i].text = string.Format("{0} {1}({2})", Global.GetUITableString(Type_UIText.UI_TEXT_107), weapon_attr.Basic_Damage, power);
					}
					else if ( dbc_item.Item_Type == 3 )
					{
						// Text is an optional bracketed class name on its own line, followed by up
						// to two skill factor entries.
						string str = string.Empty;
						if ( artifact_attr.ApplyChar != (int)Type_Class.None )
						{
							DBC_Type_Class cls = DBC_Type_Class.GetById(artifact_attr.ApplyChar);
							if ( null != cls ) str += "[" + cls.Name + "]\n";
						}
						if ( artifact_attr.Artifact_SkillFactor01 != (int)Type_Artifact_SkillFactor.NONE )
						{
							DBC_Type_Artifact_SkillFactor factor = DBC_Type_Artifact_SkillFactor.GetById(artifact_attr.Artifact_SkillFactor01);
							if ( null != factor )
							{
								// Example: PLUS_PER with value 10 appends "<factor name> +10%"; an
								// operator outside the four listed appends nothing.
								if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.PLUS_PER ) str += string.Format("{0} +{1}%",factor.Name, artifact_attr.Skill_Value01);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.PLUS ) str += string.Format("{0} +{1}",factor.Name, artifact_attr.Skill_Value01);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.MINUS_PER ) str += string.Format("{0} -{1}%",factor.Name, artifact_attr.Skill_Value01);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.MINUS ) str += string.Format("{0} -{1}",factor.Name, artifact_attr.Skill_Value01);
							}
						}
						if ( artifact_attr.Artifact_SkillFactor02 != (int)Type_Artifact_SkillFactor.NONE )
						{
							DBC_Type_Artifact_SkillFactor factor = DBC_Type_Artifact_SkillFactor.GetById(artifact_attr.Artifact_SkillFactor02);
							if ( null != factor )
							{
								if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.PLUS_PER ) str += string.Format("{0} +{1}%",factor.Name, artifact_attr.Skill_Value02);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.PLUS ) str += string.Format("{0} +{1}",factor.Name, artifact_attr.Skill_Value02);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.MINUS_PER ) str += string.Format("{0} -{1}%",factor.Name, artifact_attr.Skill_Value02);
								else if ( artifact_attr.Oper01 == (int)Type_Artifact_Operator.MINUS ) str += string.Format("{0} -{1}",factor.Name, artifact_attr.Skill_Value02);
							}
						}
						Labels[i].text = str;
					}
					else
					{
						Labels[i].text = string.Empty;
					}
					break;
				case "Name_Label":
					Labels[i].text = dbc_item.Item_Name;
					// Other item types get the count appended, e.g. ItemCount 5 adds " 5"; the
					// four types listed here are shown without a count.
					if ( dbc_item.Item_Type != 1
						&& dbc_item.Item_Type != 2
						&& dbc_item.Item_Type != 3 // 심볼
						&& dbc_item.Item_Type != 26 ) // 무기
					{
						Labels[i].text += " " + reward.ItemCount;
					}
					break;
				case "Weapon_Detail_Label":
					if ( dbc_item.Item_Type == 26 && weapon_attr != null)
					{
						Labels[i].text = weapon_attr.Specialty_Script;
					}
					else
					{
						Labels[i].text = string.Empty;
					}
					break;
				case "TitleLabel":
					// Uses the first event message row whose EventType equals the reward's
					// DailyEvent as an int; with no match the label is blank.
					int nevent = (int)reward.DailyEvent;
					DBC_Message_Event GetEvent = DBC_Message_Event.First(d => d.EventType == nevent);
					if ( null != GetEvent )
					{
						Labels[i].text = GetEvent.RewardPopupScript;
					}
					else
					{
						Labels[i].text = string.Empty;
					}
					break;
				default:
					break;
				}
			}
		}
		return true;
	}
}
