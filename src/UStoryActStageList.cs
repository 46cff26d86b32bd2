/*
 * Shows one act's story stage map five stages at a time, along with the player's owned characters
 * and a treasure box for the visible group of five. SetInfo seeds CurrentStage from the act's
 * cleared stage and calls SetStageInfo, which rounds CurrentStage down to a multiple of five to
 * get startStage. The left and right handlers move CurrentStage by five and redraw. startStage is
 * shared state: the box open handlers turn it into a box id, so they act on whatever group
 * SetStageInfo last drew. Init, run from Awake, must finish before SetInfo because it caches the
 * title label, the character sprite and the tween.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;

public class UStoryActStageList : MonoBehaviour
{
	/// <summary>
	/// Slots for the visible stages; SetStageInfo addresses indices 0 through 4, so it needs at
	/// least five entries.
	/// </summary>
	public List<GameObject> StageItemList = new List<GameObject>();

	/// <summary>
	/// Button slots that SetCharInfo fills in order, one per character with server data; the rest
	/// stay hidden.
	/// </summary>
	public List<GameObject> OwnedCharacterList = new List<GameObject>();

	/// <summary>
	/// Anchor stage index for the map; the group shown starts at CurrentStage minus CurrentStage
	/// modulo 5.
	/// </summary>
	private int CurrentStage;

	private SceneLobby SceneLobbyScript;

	private UILabel StageMapTitelLabel;

	private UISprite CharSprite;

	private TweenPosition TweenScript;

	public UILabel baoxiang1;

	public UILabel baoxiang2;

	public UISprite baoxiang1img;

	public UISprite baoxiang2img;

	/// <summary>
	/// First zero-based stage index of the group on screen, set by SetStageInfo and read by both
	/// box open handlers.
	/// </summary>
	private int startStage;

	private void Awake()
	{
		this.Init();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Init()
	{
		// Passing true includes inactive children, so labels under hidden objects are still found
		// and localized.
		UILabel[] componentsInChildren = base.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			switch (componentsInChildren[i].name)
			{
			case "CharChangeLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.WOLRD_BUTTON_02);
				break;
			case "DayofweekDungeonButtonLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_299);
				break;
			case "SpecialDungeonButtonLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_185);
				break;
			case "StageMapTitelLabel":
				this.StageMapTitelLabel = componentsInChildren[i];
				break;
			}
		}
		UISprite[] sprites = base.GetComponentsInChildren<UISprite>(true);
		for (int j = 0; j < sprites.Length; j++)
		{
			switch (sprites[j].name)
			{
			case "CharSprite":
				this.CharSprite = sprites[j];
				break;
			}
		}
		// Lookup by object name; when no object named SceneLobby exists, SceneLobbyScript stays
		// null and OnBackButton does nothing.
		GameObject gameObject = GameObject.Find("SceneLobby");
		if (gameObject != null)
		{
			this.SceneLobbyScript = gameObject.GetComponent<SceneLobby>();
		}
		for (int k = 0; k < this.OwnedCharacterList.Count; k++)
		{
			NGUITools.SetActive(this.OwnedCharacterList[k], false);
		}
		// The tween starts disabled, so IsTweenPlay reports false until something enables it.
		this.TweenScript = base.GetComponent<TweenPosition>();
		this.TweenScript.enabled = false;
	}

	public void SetInfo()
	{
		int clearStage = Global.PlayerInfo.GetClearStage(Global.PlayerInfo.CurrentAct);
		DBC_Attribute_World dBC_Attribute_World = DBC_Attribute_World.GetById(Global.PlayerInfo.CurrentAct);
		if (dBC_Attribute_World != null)
		{
			Global.UISetLabelText(this.StageMapTitelLabel, dBC_Attribute_World.NameKOR);
		}
		int stage = 0;
		// CurrentStage takes the cleared stage count; with 7 cleared stages the map opens on the
		// group starting at 5, showing Map_Level 6 through 10.
		if (clearStage != 0)
		{
			stage = clearStage;
		}
		this.CurrentStage = stage;
		this.SetStageInfo(this.CurrentStage, clearStage);
		this.SetCharInfo();
	}

	public void SetCharInfo()
	{
		// Every slot is hidden first so a slot used on an earlier call does not stay visible when
		// fewer characters qualify now.
		for (int i = 0; i < this.OwnedCharacterList.Count; i++)
		{
			NGUITools.SetActive(this.OwnedCharacterList[i], false);
		}
		// A separate counter packs owned characters into the leading slots whatever their position
		// in ClientCharacterList.
		int ownedIndex = 0;
		for (int j = 0; j < Global.PlayerInfo.ClientCharacterList.Count; j++)
		{
			if (Global.PlayerInfo.ClientCharacterList[j].ServerCharData != null)
			{
				NGUITools.SetActive(this.OwnedCharacterList[ownedIndex], true);
				UOwnedCharacterButton component = this.OwnedCharacterList[ownedIndex].GetComponent<UOwnedCharacterButton>();
				if (component != null)
				{
					component.SetInfo(Global.PlayerInfo.ClientCharacterList[j]);
				}
				ownedIndex++;
			}
		}
	}

	private void SetStageInfo(int selectStage, int clearStage)
	{
		Debug.Log("selectStage" + selectStage);
		// Rounds down to a multiple of five; for selectStage 12, startStage is 10 and the loop
		// fills slots for Map_Level 11 through 15.
		this.startStage = selectStage - selectStage % 5;
		Debug.Log("startStage" + this.startStage);
		int itemIndex = 0;
		int shownCount = 0;
		int starSum = 0;
		Global.SetUIActive(this.baoxiang1.gameObject, true);
		for (int i = this.startStage; i < this.startStage + 5; i++)
		{
			// Map_Level is one-based while i is zero-based, hence i + 1; a level with no matching
			// stage hides its slot.
			DBC_Attribute_Stage storyStage = Global.PlayerInfo.StoryStageList.Find((DBC_Attribute_Stage d) => d.Map_Level == i + 1);
			if (storyStage != null)
			{
				NGUITools.SetActive(this.StageItemList[itemIndex], true);
				UStageMapItem component = this.StageItemList[itemIndex].GetComponent<UStageMapItem>();
				if (component != null)
				{
					int stars = 0;
					// SetInfo reports the stage's stars through the ref argument, and they are
					// summed over the group.
					component.SetInfo(storyStage, clearStage, ref stars);
					starSum += stars;
					shownCount++;
					// The star total reaches the box label and UMapBoxJL.startone only when all
					// five stages of the group were found with a UStageMapItem; a partial group
					// leaves the label as it was.
					if (shownCount == 5)
					{
						UMapBoxJL.startone = starSum;
						Global.UISetLabelText(this.baoxiang1, starSum + "/15");
						starSum = 0;
					}
				}
			}
			else
			{
				NGUITools.SetActive(this.StageItemList[itemIndex], false);
			}
			itemIndex++;
		}
		// Box state is indexed by group number: startStage 10 reads Global.BoxData[2], the same
		// entry the open handlers read.
		int boxGroup = this.startStage / 5;
		int index = boxGroup * 1;
		int boxState = Global.BoxData[index];
		// State 2 swaps a closed sprite to the open one. Any other state swaps back to the closed
		// sprite, and state 1 also replaces the label text with a fixed string.
		if (boxState == 2)
		{
			if (this.baoxiang1img.spriteName == "Gamble_Close")
			{
				this.baoxiang1img.spriteName = "Gamble_Open2";
			}
			Global.SetUIActive(this.baoxiang1.gameObject, true);
		}
		else
		{
			Global.SetUIActive(this.baoxiang1.gameObject, true);
			if (this.baoxiang1img.spriteName == "Gamble_Open2")
			{
				this.baoxiang1img.spriteName = "Gamble_Close";
			}
			if (boxState == 1)
			{
				Global.UISetLabelText(this.baoxiang1, "点我");
			}
		}
	}

	public void ClearKakaoImageAll()
	{
	}

	public void RefreshAll()
	{
	}

	public void SelectCharacterClass(int selectClass)
	{
		ClientCharacterData characterClass = Global.PlayerInfo.GetCharacterClass(selectClass);
		if (characterClass != null)
		{
			Global.UISetSprite(this.CharSprite, characterClass.AttributeChar.Icon_Name);
		}
	}

	public void OnTween()
	{
		if (this.TweenScript == null)
		{
			return;
		}
		if (this.TweenScript.direction == AnimationOrTween.Direction.Forward)
		{
			return;
		}
	}

	public void OnBackButton()
	{
		if (this.SceneLobbyScript != null)
		{
			this.SceneLobbyScript.OpenRuneHold();
			NewTask newTask = Global.GetNewTask();
			newTask.SetNewHandHide();
		}
	}

	public bool IsTweenPlay()
	{
		// True only when the tween component exists and is enabled.
		return !(this.TweenScript == null) && this.TweenScript.enabled;
	}

	public void OnDayofWeekDungeonButton()
	{
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if (lobbyScene != null)
		{
			int week = Global.GetWeekDay();
			// Picks the first world whose SpawnTableType equals the current weekday number.
			// PrevAct is saved before CurrentAct is overwritten.
			DBC_Attribute_World dBC_Attribute_World = DBC_Attribute_World.First((DBC_Attribute_World d) => d.SpawnTableType == week);
			if (dBC_Attribute_World != null)
			{
				Global.PlayerInfo.PrevAct = Global.PlayerInfo.CurrentAct;
				Global.PlayerInfo.CurrentAct = dBC_Attribute_World.ID;
				lobbyScene.OpenDayofWeekStage();
			}
		}
	}

	public void OnSpecialDungeonButton()
	{
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if (lobbyScene != null)
		{
			// Only PrevAct is saved here; CurrentAct is left unchanged.
			Global.PlayerInfo.PrevAct = Global.PlayerInfo.CurrentAct;
			lobbyScene.OpenRankDungeon();
		}
	}

	public void SetStartTutorial(bool tutorial)
	{
		// Forwards the tutorial flag to every slot, hidden ones included.
		for (int i = 0; i < this.StageItemList.Count; i++)
		{
			UStageMapItem component = this.StageItemList[i].GetComponent<UStageMapItem>();
			if (component != null)
			{
				component.SetStartTutorial(tutorial);
			}
		}
	}

	public void OnLeftStageGroup()
	{
		int clearStage = Global.PlayerInfo.GetClearStage(Global.PlayerInfo.CurrentAct);
		// Moves back one group only when the result stays non-negative; CurrentStage 12 becomes 7,
		// whose group starts at 5.
		if (this.CurrentStage - 5 >= 0)
		{
			this.CurrentStage -= 5;
			this.SetStageInfo(this.CurrentStage, clearStage);
		}
	}

	public void OnRightStageGroup()
	{
		int clearStage = Global.PlayerInfo.GetClearStage(Global.PlayerInfo.CurrentAct);
		// Moves forward while the new anchor stays below the story stage count; with 20 stages, 12
		// becomes 17 (group start 15), but 17 cannot move on to 22.
		if (this.CurrentStage + 5 < Global.PlayerInfo.StoryStageList.Count)
		{
			this.CurrentStage += 5;
			this.SetStageInfo(this.CurrentStage, clearStage);
		}
	}

	public void OpenBaoxiang1()
	{
		// Box ids are one-based group numbers: startStage 10 gives boxId 3, and BoxData is read at
		// boxId - 1, matching SetStageInfo.
		int boxGroup = this.startStage / 5;
		int boxId = boxGroup + 1;
		int boxState = Global.BoxData[boxId - 1];
		Debug.Log("-------------------------------");
		Protocol.REQ_TreasureBoxOpen packet = new Protocol.REQ_TreasureBoxOpen
		{
			boxId = boxId
		};
		// The open request is sent, then UMapBoxJL is told which box was requested.
		NetSendManager.Get.Send_OpenBox(packet);
		UMapBoxJL.UMapBoxJLObj.setBoxId(boxId);
	}

	public void OpenBaoxiang2()
	{
		int boxGroup = this.startStage / 5;
		// Computes the same box id as OpenBaoxiang1 for the current group.
		int boxId = boxGroup * 1 + 1;
		int boxState = Global.BoxData[boxId - 1];
		Debug.Log(Global.BoxData[boxId - 1]);
		Protocol.REQ_TreasureBoxOpen packet = new Protocol.REQ_TreasureBoxOpen
		{
			boxId = boxId
		};
		NetSendManager.Get.Send_OpenBox(packet);
		UMapBoxJL.UMapBoxJLObj.setBoxId(boxId);
	}
}
