/*
 * Drives a character upgrade dialog: it shows the current and next level rows of a character table
 * for the character's class, lets the player feed runes by holding one of two buttons, and sends
 * upgrade or buy requests through the lobby and network wrappers. Awake collects the child widgets
 * by name once, and SetInfo is the entry point that resets the feeding state, fills every label
 * through UpdateInfo and records the character id. While a button is held, Update moves runes into
 * the shared ServerRunePoint each frame and refreshes the progress bar; releasing the button sends
 * the upgrade request. Tutorial state decides which buttons respond, and the button handlers
 * ignore input from buttons that are disabled.
 */
using System.Linq;
using UnityEngine;

public class UCharacterUpgradeDlg : MonoBehaviour
{

	/// <summary>
	/// Hint object shown only while the tutorial is in its character upgrade step; assigned in the
	/// inspector.
	/// </summary>
	public GameObject Tutorial_LeftRune;

	/// <summary>
	/// Hint object shown only while the tutorial is in its close window step.
	/// </summary>
	public GameObject Tutorial_Close;

	/// <summary>
	/// Spun by EffectUpdate while runes are being fed; when it is unassigned, the spin is skipped.
	/// </summary>
	public GameObject LoopSpriteObject;



	/// <summary>
	/// Purchase panel shown for an unowned character whose level-1 row has a price item.
	/// </summary>
	public GameObject BuyOption01;

	/// <summary>
	/// Alternative panel shown for an unowned character without a price item; it displays the
	/// acquisition condition text instead.
	/// </summary>
	public GameObject BuyOption02;

	/// <summary>
	/// Panel shown only for owned characters that are not at the last table level.
	/// </summary>
	public GameObject Upgrade;

	public GameObject NextSprite;

	/// <summary>
	/// Shown only when no next-level row exists, marking the character as fully upgraded.
	/// </summary>
	public GameObject ClearSpriteObject;

	/// <summary>
	/// The character passed to SetInfo; nearly every method dereferences it, so SetInfo must run
	/// before Update or any button handler.
	/// </summary>
	private ClientCharacterData CurrentCharData;

	private UILabel EnhanceProgressLabel;

	private UILabel NextLevelLabel;

	private UILabel CurrentLevelLabel;

	private UILabel LeftCurrentRuneLabel;

	private UILabel RightCurrentRuneLabel;

	private UILabel skillDesc;

	private UILabel SpecialAttackLabel;

	private UILabel skillTime;

	private UILabel BasicAttackLabel;

	private UILabel PriceLabel;

	private UILabel BuyDescLabel01;

	private UILabel BuyDescLabel02;

	private UILabel CurrentOptionLabel01;

	private UILabel CurrentOptionLabel02;

	private UILabel CurrentOptionLabel03;

	private UILabel CurrentHPLabel;

	private UILabel NextOptionLabel01;

	private UILabel NextOptionLabel02;

	private UILabel NextOptionLabel03;

	private UILabel NextHPLabel;

	private UILabel ItemNameLabel;

	private UILabel LastUpgradeLabel;

	private UILabel RightRuneLabel;

	private UILabel charname;

	private UILabel charHRnum;

	private UILabel charpoweinum;

	private UILabel charLV;

	private UILabel AttackLabel;

	private UISlider EnhanceProgressBar;

	private UISprite CharSprite;

	private UISprite LeftRuneSprite;

	private UISprite RightRuneSprite;

	private UISprite PriceItemSprite;

	private UISprite CurrentBaseItemSprite;

	private UISprite RuneSprite;

	private UISprite NextBaseItemSprite;

	private UISprite ItemBGSprite;

	private UISprite ItemSprite;

	private UISprite RightRuneIconSprite;

	private UISprite Sprite1;

	private UISprite Rank;

	private UISprite charpoweriicm;

	private UIButton BuyButton;

	private UIButton CloseButton;

	private UIButton LeftRuneUseUpgradeBTN;

	private UIButton RightRuneUseUpgradeBTN;

	/// <summary>
	/// Id sent with every upgrade request; refreshed from CurrentCharData just before each send.
	/// </summary>
	private int UpgradeCharID;

	private int UpgradeItemID;

	/// <summary>
	/// Hold flags for the two rune buttons; at most one is set at a time because each press handler
	/// refuses to start while the other side is held.
	/// </summary>
	private bool bLeftBtnPress;

	private bool bRightBtnPress;

	/// <summary>
	/// Runes still waiting to be moved into ServerRunePoint by the per-frame feed loop.
	/// </summary>
	private int ServerLeftRuneCount;

	private int ServerRightRuneCount;

	/// <summary>
	/// Running rune point total; UpdateInfo seeds it from the server data, and the feed loop never
	/// lets it pass Upgrade_Point.
	/// </summary>
	private int ServerRunePoint;

	private int LeftRunePoint;

	private int RightRunePoint;

	/// <summary>
	/// Runes moved so far during the current hold; both are cleared again on release and in
	/// UpdateInfo.
	/// </summary>
	private int LeftUpgradeItemCount;

	private int RightUpgradeItemCount;

	/// <summary>
	/// Fill ratio last computed by SetProgress; values of 1 or more stop the feed loops from adding
	/// runes.
	/// </summary>
	private float EnhancePer;

	/// <summary>
	/// Degrees per second for EffectUpdate, so the loop sprite makes one full turn each second.
	/// </summary>
	private float RotateSpeed = 360f;

	/// <summary>
	/// Set by UpdateInfo when the stored rune points already reach Upgrade_Point; cleared once a
	/// feed loop handles the full bar.
	/// </summary>
	private bool bSendUpgrade;

	/// <summary>
	/// Hold timer that starts at 1; its whole part is the number of runes moved per frame, so
	/// feeding speeds up the longer a button is held.
	/// </summary>
	private float AddCountDeltaTime = 1f;

	private void Awake()
	{
		// Widget lookup must happen here so the label and button fields exist before SetInfo or
		// the tutorial check uses them.
		Init();
	}

	private void Start()
	{
	}

	private void EffectUpdate()
	{
		if (null == LoopSpriteObject)
		{
			return;
		}
		// Scaling by Time.deltaTime keeps the spin rate independent of frame rate: at 0.02 s per
		// frame the sprite turns 7.2 degrees.
		LoopSpriteObject.transform.Rotate(0f, 0f, -RotateSpeed * Time.deltaTime);
	}

	private void OnEnable()
	{
		// Clears hold and feed counters each time the dialog is shown; bSendUpgrade and
		// CurrentCharData are left as the last SetInfo left them.
		bLeftBtnPress = false;
		bRightBtnPress = false;
		ServerLeftRuneCount = 0;
		ServerRightRuneCount = 0;
		ServerRunePoint = 0;
		LeftRunePoint = 0;
		RightRunePoint = 0;
		LeftUpgradeItemCount = 0;
		RightUpgradeItemCount = 0;
		EnhancePer = 0f;
		AddCountDeltaTime = 1f;
	}

	private void Update()
	{
		// The left side takes priority, so only one feed loop runs per frame; the spin effect runs
		// only while the bar is below full and runes remain.
		if (bLeftBtnPress)
		{
			RuneAddLeft();
			if (EnhancePer < 1f && ServerLeftRuneCount > 0)
			{
				EffectUpdate();
			}
		}
		else if (bRightBtnPress)
		{
			RuneAddRight();
			if (EnhancePer < 1f && ServerRightRuneCount > 0)
			{
				EffectUpdate();
			}
		}
	}

	/// <summary>
	/// Moves held runes into ServerRunePoint, using the whole part of the hold timer as the
	/// per-frame step. Example: with 5 runes left, Upgrade_Point 10, ServerRunePoint 0 and a timer
	/// of 1.016, the step is 1, so 1 rune moves and 4 remain. When fewer runes remain than the
	/// step, all of them move at once. When the step would reach Upgrade_Point, it is cut to the
	/// exact remainder.
	/// </summary>
	private void RuneAddLeft()
	{
		// At level 61, with a full bar and no pending upgrade, the loop does nothing.
		if (CurrentCharData.AttributeChar.Level == 61 && !bSendUpgrade && EnhancePer >= 1f)
		{
			return;
		}
		if (EnhancePer < 1f)
		{
			if (ServerLeftRuneCount > 0)
			{
				AddCountDeltaTime += Time.deltaTime;
				int num = (int)AddCountDeltaTime;
				int num2 = ServerLeftRuneCount - num;
				if (num2 < 0)
				{
					ServerRunePoint += ServerLeftRuneCount;
					LeftUpgradeItemCount += ServerLeftRuneCount;
					ServerLeftRuneCount = 0;
				}
				else if (CurrentCharData.AttributeChar.Upgrade_Point > ServerRunePoint + num)
				{
					ServerRunePoint += num;
					LeftUpgradeItemCount += num;
					ServerLeftRuneCount -= num;
				}
				else
				{
					num = CurrentCharData.AttributeChar.Upgrade_Point - ServerRunePoint;
					ServerRunePoint += num;
					LeftUpgradeItemCount += num;
					ServerLeftRuneCount -= num;
				}
				// The bar is driven by the character level against 60, not by the rune total.
				SetProgress(CurrentCharData.AttributeChar.Level, 60f);
			}
		}
		else if (bSendUpgrade && ServerLeftRuneCount > 0)
		{
			LeftUpgradeItemCount = 1;
			bSendUpgrade = false;
		}
	}

	/// <summary>
	/// Mirror of RuneAddLeft for the right-hand button and its own counters; its early exit tests
	/// level 60 instead of 61.
	/// </summary>
	private void RuneAddRight()
	{
		if (CurrentCharData.AttributeChar.Level == 60 && !bSendUpgrade && EnhancePer >= 1f)
		{
			return;
		}
		if (EnhancePer < 1f)
		{
			if (ServerRightRuneCount > 0)
			{
				AddCountDeltaTime += Time.deltaTime;
				int num = (int)AddCountDeltaTime;
				int num2 = ServerRightRuneCount - num;
				if (num2 < 0)
				{
					ServerRunePoint += ServerRightRuneCount;
					RightUpgradeItemCount += ServerRightRuneCount;
					ServerRightRuneCount = 0;
				}
				else if (CurrentCharData.AttributeChar.Upgrade_Point > ServerRunePoint + num)
				{
					ServerRunePoint += num;
					RightUpgradeItemCount += num;
					ServerRightRuneCount -= num;
				}
				else
				{
					num = CurrentCharData.AttributeChar.Upgrade_Point - ServerRunePoint;
					ServerRunePoint += num;
					RightUpgradeItemCount += num;
					ServerRightRuneCount -= num;
				}
				SetProgress(CurrentCharData.AttributeChar.Level, 60f);
			}
		}
		else if (bSendUpgrade && ServerRightRuneCount > 0)
		{
			RightUpgradeItemCount = 1;
			bSendUpgrade = false;
		}
	}

	public void OnClose()
	{
		NewTask newTask = Global.GetNewTask();
		// Marks step 4 of the role level-up new-task as done before hiding the dialog; the lobby
		// then advances its own tutorial to step 5 when a lobby scene exists.
		newTask.closeNewTask(NewTask.NT_ID_ROLE_UPLEVEL, 4);
		NGUITools.SetActive(base.gameObject, false);
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if (lobbyScene != null)
		{
			lobbyScene.Role_UpLevel_Newtask_Step5();
		}
	}

	/// <summary>
	/// A null argument is ignored and leaves the previous character and counters in place.
	/// </summary>
	public void SetInfo(ClientCharacterData data)
	{
		if (data != null)
		{
			bLeftBtnPress = false;
			bRightBtnPress = false;
			bSendUpgrade = false;
			ServerLeftRuneCount = 0;
			ServerRightRuneCount = 0;
			ServerRunePoint = 0;
			LeftRunePoint = 0;
			RightRunePoint = 0;
			LeftUpgradeItemCount = 0;
			RightUpgradeItemCount = 0;
			EnhancePer = 0f;
			AddCountDeltaTime = 1f;
			CurrentCharData = data;
			// UpdateInfo runs after CurrentCharData is assigned because it reads it, and it may
			// set bSendUpgrade again right after the reset above.
			UpdateInfo();
			UpgradeCharID = CurrentCharData.AttributeChar.ID;
			// ServerLeftRuneCount was zeroed just above, so the rune label always shows the table
			// text formatted with 0 here.
			Global.UISetLabelText(RightCurrentRuneLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_03), ServerLeftRuneCount));
		}
	}

	/// <summary>
	/// Builds a current row and a next row and fills both columns from them. For an owned
	/// character, these are the character itself and the table row one level higher in the same
	/// class. Otherwise they are the level-1 and level-2 rows, and a buy panel is chosen. A missing
	/// next row switches the dialog into its maxed-out layout.
	/// </summary>
	public void UpdateInfo()
	{
		if (CurrentCharData.AttributeChar == null)
		{
			return;
		}
		ClientCharacterData clientCharacterData = new ClientCharacterData();
		ClientCharacterData clientCharacterData2 = new ClientCharacterData();
		if (CurrentCharData.ServerCharData != null)
		{
			NGUITools.SetActive(Upgrade, true);
			NGUITools.SetActive(BuyOption01, false);
			NGUITools.SetActive(BuyOption02, false);
			clientCharacterData = CurrentCharData;
			// Example: an owned level 12 character of class 3 looks up the row with level 13 and
			// class 3.
			int nextLevel = clientCharacterData.AttributeChar.Level + 1;
			int classChar = clientCharacterData.AttributeChar.Class;
			clientCharacterData2.AttributeChar = DBC_Attribute_Char.First((DBC_Attribute_Char d) => d.Level == nextLevel && d.Class == classChar);
		}
		else
		{
			NGUITools.SetActive(Upgrade, false);
			int num = 1;
			int classChar = CurrentCharData.AttributeChar.Class;
			clientCharacterData.AttributeChar = DBC_Attribute_Char.First((DBC_Attribute_Char d) => d.Level == num && d.Class == classChar);
			int nextLevel = 2;
			clientCharacterData2.AttributeChar = DBC_Attribute_Char.First((DBC_Attribute_Char d) => d.Level == nextLevel && d.Class == classChar);
			if (clientCharacterData.AttributeChar != null)
			{
				// Whether PriceType resolves to an item decides which buy panel is shown: a price
				// and icon, or only the acquisition condition text.
				DBC_Item byId = DBC_Item.GetById(clientCharacterData.AttributeChar.PriceType);
				if (byId != null)
				{
					Global.UISetLabelText(BuyDescLabel01, clientCharacterData.AttributeChar.Char_Script);
					Global.UISetLabelText(PriceLabel, string.Empty + clientCharacterData.AttributeChar.Price);
					Global.UISetSprite(PriceItemSprite, byId.Icon);
					NGUITools.SetActive(BuyOption01, true);
					NGUITools.SetActive(BuyOption02, false);
				}
				else
				{
					Global.UISetLabelText(BuyDescLabel02, clientCharacterData.AttributeChar.Acq_Condition);
					NGUITools.SetActive(BuyOption01, false);
					NGUITools.SetActive(BuyOption02, true);
				}
			}
		}
		// The level 60 row of the class supplies the artifact shown as the full-level reward.
		int maxLevel = 60;
		DBC_Attribute_Char dBC_Attribute_Char = DBC_Attribute_Char.First((DBC_Attribute_Char d) => d.Level == maxLevel && d.Class == clientCharacterData.AttributeChar.Class);
		if (dBC_Attribute_Char != null)
		{
			DBC_Attribute_Artifact byId2 = DBC_Attribute_Artifact.GetById(dBC_Attribute_Char.FullLevel_Artifact);
			if (byId2 != null)
			{
				Global.UISetLabelText(ItemNameLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_05), byId2.Name));
				Global.UISetSprite(ItemBGSprite, byId2.Icon_Base);
				Global.UISetSprite(ItemSprite, byId2.Icon);
			}
		}
		Global.UISetLabelText(BasicAttackLabel, clientCharacterData.AttributeChar.Weapon_Script);
		DBC_Attribute_Skill byId3 = DBC_Attribute_Skill.GetById(clientCharacterData.AttributeChar.Special_Skill);
		if (byId3 != null)
		{
			// Skill duration is stored in milliseconds and shown in seconds: 2500 becomes 2.5.
			Global.UISetLabelText(SpecialAttackLabel, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_07), byId3.Name, (double)byId3.Skill_ContinueTime / 1000.0));
			Global.UISetLabelText(skillDesc, byId3.Skill_Effect_Description);
		}
		else
		{
			Global.UISetLabelText(SpecialAttackLabel, Global.GetUITableString(Type_UIText.UI_TEXT_09));
		}
		if (clientCharacterData.AttributeChar != null)
		{
			// Quality 1 to 4 maps to the S, A, B and C rank sprites; any other value leaves the
			// Rank sprite as it was.
			if (clientCharacterData.AttributeChar.Quality == 4)
			{
				Global.UISetSprite(Rank, "Artifact_C");
			}
			if (clientCharacterData.AttributeChar.Quality == 3)
			{
				Global.UISetSprite(Rank, "Artifact_B");
			}
			if (clientCharacterData.AttributeChar.Quality == 2)
			{
				Global.UISetSprite(Rank, "Artifact_A");
			}
			if (clientCharacterData.AttributeChar.Quality == 1)
			{
				Global.UISetSprite(Rank, "Artifact_S");
			}
			Global.UISetLabelText(CurrentLevelLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_02), clientCharacterData.AttributeChar.Name, clientCharacterData.AttributeChar.Level));
			Global.UISetLabelText(charname, string.Format("{0}", clientCharacterData.AttributeChar.Name));
			Global.UISetLabelText(charLV, string.Format("LV.{0}", clientCharacterData.AttributeChar.Level));
			Global.UISetLabelText(CurrentHPLabel, string.Format("{0}", clientCharacterData.AttributeChar.MaxHP));
			Global.UISetLabelText(charHRnum, string.Format("{0}", clientCharacterData.AttributeChar.MaxHP));
			Global.UISetLabelText(CurrentOptionLabel01, clientCharacterData.AttributeChar.Weapon_Script);
			Global.UISetLabelText(charpoweinum, string.Format("{0}", clientCharacterData.AttributeChar.Damage));
			Global.UISetLabelText(CurrentOptionLabel02, string.Format("{0}", clientCharacterData.AttributeChar.Damage));
			Global.UISetLabelText(CurrentOptionLabel03, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_11), clientCharacterData.AttributeChar.Skill_Damage));
			DBC_Item byId4 = DBC_Item.GetById(clientCharacterData.AttributeChar.Client_BasicWeapon);
			if (byId4 != null)
			{
				Global.UISetSprite(CurrentBaseItemSprite, byId4.Icon);
				Global.UISetSprite(charpoweriicm, byId4.Icon);
			}
		}
		else
		{
			Global.UISetLabelText(CurrentLevelLabel, string.Empty);
			Global.UISetLabelText(CurrentHPLabel, "0");
			Global.UISetLabelText(CurrentOptionLabel01, Global.GetUITableString(Type_UIText.UI_TEXT_09));
			Global.UISetLabelText(CurrentOptionLabel02, string.Format("{0}", 0));
			Global.UISetLabelText(CurrentOptionLabel03, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_11), 0));
			Global.UISetSprite(CurrentBaseItemSprite, string.Empty);
		}
		if (clientCharacterData2.AttributeChar != null)
		{
			Global.UISetLabelText(NextLevelLabel, string.Format(Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_02), clientCharacterData2.AttributeChar.Name, clientCharacterData2.AttributeChar.Level));
			// The new special skill name is shown only when the next row's skill id is larger than
			// the current one; an equal or smaller id hides that row.
			if (clientCharacterData2.AttributeChar.Special_Skill > clientCharacterData.AttributeChar.Special_Skill)
			{
				NGUITools.SetActive(Sprite1.gameObject, true);
				NGUITools.SetActive(AttackLabel.gameObject, true);
				DBC_Attribute_Skill byId5 = DBC_Attribute_Skill.GetById(clientCharacterData2.AttributeChar.Special_Skill);
				Global.UISetLabelText(AttackLabel, string.Format("{0}", byId5.Name));
			}
			else
			{
				NGUITools.SetActive(Sprite1.gameObject, false);
				NGUITools.SetActive(AttackLabel.gameObject, false);
			}
			Global.UISetLabelText(LastUpgradeLabel, string.Empty);
			NGUITools.SetActive(NextSprite, true);
			Global.UISetLabelText(NextHPLabel, string.Format("{0}", clientCharacterData2.AttributeChar.MaxHP));
			Global.UISetLabelText(NextOptionLabel01, clientCharacterData2.AttributeChar.Weapon_Script);
			Global.UISetLabelText(NextOptionLabel02, string.Format("{0}", clientCharacterData2.AttributeChar.Damage));
			Global.UISetLabelText(NextOptionLabel03, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_11), clientCharacterData2.AttributeChar.Skill_Damage));
			int num2 = -1;
			// Gold cost is preferred over diamond cost; when neither is above zero, RightRuneLabel
			// keeps its previous text.
			if (clientCharacterData.AttributeChar.Upgrade_Gold > 0)
			{
				num2 = clientCharacterData.AttributeChar.Upgrade_Gold;
				Global.UISetSprite(RightRuneIconSprite, "Icon_sendbox_coin");
			}
			else if (clientCharacterData.AttributeChar.Upgrade_Diamond > 0)
			{
				num2 = clientCharacterData.AttributeChar.Upgrade_Diamond;
				Global.UISetSprite(RightRuneIconSprite, "Icon_sendbox_crystal");
			}
			if (num2 > 0)
			{
				RightRuneLabel.text = string.Empty + num2;
			}
			DBC_Item byId6 = DBC_Item.GetById(clientCharacterData2.AttributeChar.Client_BasicWeapon);
			if (byId6 != null)
			{
				Global.UISetSprite(NextBaseItemSprite, byId6.Icon);
			}
			NGUITools.SetActive(ClearSpriteObject, false);
		}
		else
		{
			// No next-level row: the dialog shows MAX, blanks the next column and hides the
			// upgrade and buy panels.
			Global.UISetLabelText(CurrentLevelLabel, "MAX");
			Global.UISetLabelText(NextLevelLabel, string.Empty);
			Global.UISetLabelText(LastUpgradeLabel, Global.GetUITableString(Type_UIText.UI_TEXT_12));
			NGUITools.SetActive(NextSprite, false);
			Global.UISetLabelText(NextHPLabel, "0");
			Global.UISetLabelText(NextOptionLabel01, Global.GetUITableString(Type_UIText.UI_TEXT_09));
			Global.UISetLabelText(NextOptionLabel02, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_10), 0));
			Global.UISetLabelText(NextOptionLabel03, string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_11), 0));
			Global.UISetSprite(NextBaseItemSprite, string.Empty);
			NGUITools.SetActive(ClearSpriteObject, true);
			NGUITools.SetActive(Upgrade, false);
			NGUITools.SetActive(BuyOption01, false);
			NGUITools.SetActive(BuyOption02, false);
		}
		// Feed counters restart from the stored rune points each time the display is rebuilt.
		LeftUpgradeItemCount = 0;
		RightUpgradeItemCount = 0;
		ServerRunePoint = 0;
		if (clientCharacterData.ServerCharData != null)
		{
			ServerRunePoint = clientCharacterData.ServerCharData.RunePoint;
		}
		// Rune points already at or above Upgrade_Point mark an upgrade as pending for the feed
		// loops.
		if (ServerRunePoint >= CurrentCharData.AttributeChar.Upgrade_Point)
		{
			bSendUpgrade = true;
		}
		SetProgress(CurrentCharData.AttributeChar.Level, 60f);
		Global.UISetSprite(CharSprite, CurrentCharData.AttributeChar.Icon_Name);
	}

	/// <summary>
	/// Sets EnhancePer and the bar from runePoint over maxPoint, and writes the label as "a/b
	/// (percent)" with a whole percent. Example: level 30 against 60 gives 0.5, shown as 30/60 with
	/// 50 percent. A value of 0 or below shows 0. At level 60, once runePoint reaches maxPoint, the
	/// label reads "max" and EnhancePer is left unchanged. Ratios above 1 are shown as 100 percent.
	/// </summary>
	private void SetProgress(float runePoint, float maxPoint)
	{
		if (runePoint <= 0f)
		{
			EnhancePer = 0f;
			Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 0));
			Global.UISetProgress(EnhanceProgressBar, 0f, 0);
		}
		else if (CurrentCharData.AttributeChar.Level == 60 && maxPoint <= runePoint)
		{
			Global.UISetLabelText(EnhanceProgressLabel, "max");
			Global.UISetProgress(EnhanceProgressBar, 1f, 0);
		}
		else
		{
			EnhancePer = runePoint / maxPoint;
			if (EnhancePer > 1f)
			{
				Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, 1f));
				Global.UISetProgress(EnhanceProgressBar, 1f, 0);
			}
			else
			{
				Global.UISetLabelText(EnhanceProgressLabel, string.Format("{0}/{1} ({2:P0})", runePoint, maxPoint, EnhancePer));
				Global.UISetProgress(EnhanceProgressBar, EnhancePer, 0);
			}
		}
	}

	public void OnUpgradeLeftButtonPress()
	{
		// A button disabled by the tutorial check ignores presses, so its feed loop cannot start.
		if (!LeftRuneUseUpgradeBTN.enabled)
		{
			return;
		}
		// Pressing is ignored while the other side is held, which keeps the two feed loops
		// exclusive.
		if (!bRightBtnPress)
		{
			bLeftBtnPress = true;
			bRightBtnPress = false;
		}
	}

	public void OnUpgradeRightButtonPress()
	{
		if (!RightRuneUseUpgradeBTN.enabled)
		{
			return;
		}
		if (!bLeftBtnPress)
		{
			bLeftBtnPress = false;
			bRightBtnPress = true;
		}
	}

	public void OnUpgradeLeftButtonRelease()
	{
		if (!LeftRuneUseUpgradeBTN.enabled)
		{
			return;
		}
		// Only a release that matches the held side sends a request; argument 1 marks the left
		// side, 0 the right. The hold timer is reset so the next hold starts at one rune per
		// frame.
		if (bLeftBtnPress && !bRightBtnPress)
		{
			bLeftBtnPress = false;
			AddCountDeltaTime = 1f;
			UpgradeCharID = CurrentCharData.AttributeChar.ID;
			GameNetSendWrapperManager.Get.SendUpgradeCharacter(UpgradeCharID, 1);
			if (LeftUpgradeItemCount > 0)
			{
				LeftUpgradeItemCount = 0;
			}
		}
	}

	/// <summary>
	/// Sends a left-side upgrade request directly, without the hold flags or the feed loop.
	/// </summary>
	public void OnUpgradeLeftButtonClick()
	{
		UpgradeCharID = CurrentCharData.AttributeChar.ID;
		GameNetSendWrapperManager.Get.SendUpgradeCharacter(UpgradeCharID, 1);
	}

	public void OnUpgradeRightButtonClick()
	{
		NewTask newTask = Global.GetNewTask();
		// Marks step 2 of the role level-up new-task as done before sending a right-side upgrade
		// request.
		newTask.closeNewTask(NewTask.NT_ID_ROLE_UPLEVEL, 2);
		UpgradeCharID = CurrentCharData.AttributeChar.ID;
		GameNetSendWrapperManager.Get.SendUpgradeCharacter(UpgradeCharID, 0);
	}

	public void OnUpgradeRightButtonRelease()
	{
		if (!RightRuneUseUpgradeBTN.enabled)
		{
			return;
		}
		if (!bLeftBtnPress && bRightBtnPress)
		{
			bRightBtnPress = false;
			AddCountDeltaTime = 1f;
			UpgradeCharID = CurrentCharData.AttributeChar.ID;
			GameNetSendWrapperManager.Get.SendUpgradeCharacter(UpgradeCharID, 0);
			if (RightUpgradeItemCount > 0)
			{
				RightUpgradeItemCount = 0;
			}
		}
	}

	/// <summary>
	/// Scans children including inactive ones, so widgets under hidden panels are found too. Each
	/// widget is matched by its exact name, and names not listed are skipped. Some labels only
	/// receive fixed localized text and are not stored. The tutorial check runs last because it
	/// needs the button fields set here.
	/// </summary>
	private void Init()
	{
		UILabel[] componentsInChildren = GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			switch (componentsInChildren[i].name)
			{
			case "CharacterSelectDescLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.CHAR_INTENSIFY_TEXT_01);
				break;
			case "BuyButtonLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_13);
				break;
			case "ItemDescLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_14);
				break;
			case "CharacterUpgradeDlgLabel":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_288);
				break;
			case "Tutorial_Left_Label":
				componentsInChildren[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_304);
				break;
			case "EnhanceProgressLabel":
				EnhanceProgressLabel = componentsInChildren[i];
				break;
			case "NextLevelLabel":
				NextLevelLabel = componentsInChildren[i];
				break;
			case "CurrentLevelLabel":
				CurrentLevelLabel = componentsInChildren[i];
				break;
			case "LeftCurrentRuneLabel":
				LeftCurrentRuneLabel = componentsInChildren[i];
				break;
			case "RightCurrentRuneLabel":
				RightCurrentRuneLabel = componentsInChildren[i];
				break;
			case "BasicAttackLabel":
				BasicAttackLabel = componentsInChildren[i];
				break;
			case "SpecialAttackLabel":
				SpecialAttackLabel = componentsInChildren[i];
				break;
			case "skillDesc":
				skillDesc = componentsInChildren[i];
				break;
			case "skillTime":
				skillTime = componentsInChildren[i];
				break;
			case "PriceLabel":
				PriceLabel = componentsInChildren[i];
				break;
			case "BuyDescLabel01":
				BuyDescLabel01 = componentsInChildren[i];
				break;
			case "BuyDescLabel02":
				BuyDescLabel02 = componentsInChildren[i];
				break;
			case "CurrentOptionLabel01":
				CurrentOptionLabel01 = componentsInChildren[i];
				break;
			case "CurrentOptionLabel02":
				CurrentOptionLabel02 = componentsInChildren[i];
				break;
			case "CurrentOptionLabel03":
				CurrentOptionLabel03 = componentsInChildren[i];
				break;
			case "CurrentHPLabel":
				CurrentHPLabel = componentsInChildren[i];
				break;
			case "NextOptionLabel01":
				NextOptionLabel01 = componentsInChildren[i];
				break;
			case "NextOptionLabel02":
				NextOptionLabel02 = componentsInChildren[i];
				break;
			case "NextOptionLabel03":
				NextOptionLabel03 = componentsInChildren[i];
				break;
			case "NextHPLabel":
				NextHPLabel = componentsInChildren[i];
				break;
			case "ItemNameLabel":
				ItemNameLabel = componentsInChildren[i];
				break;
			case "LastUpgradeLabel":
				LastUpgradeLabel = componentsInChildren[i];
				break;
			case "RightRuneLabel":
				RightRuneLabel = componentsInChildren[i];
				break;
			case "charHRnum":
				charHRnum = componentsInChildren[i];
				break;
			case "charpoweinum":
				charpoweinum = componentsInChildren[i];
				break;
			case "charLV":
				charLV = componentsInChildren[i];
				break;
			case "charname":
				charname = componentsInChildren[i];
				break;
			case "AttackLabel":
				AttackLabel = componentsInChildren[i];
				break;
			}
		}
		UISlider[] componentsInChildren2 = GetComponentsInChildren<UISlider>(true);
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			switch (componentsInChildren2[j].name)
			{
			case "EnhanceProgressBar":
				EnhanceProgressBar = componentsInChildren2[j];
				break;
			}
		}
		UISprite[] componentsInChildren3 = GetComponentsInChildren<UISprite>(true);
		for (int k = 0; k < componentsInChildren3.Length; k++)
		{
			switch (componentsInChildren3[k].name)
			{
			case "CharSprite":
				CharSprite = componentsInChildren3[k];
				break;
			case "LeftRuneSprite":
				LeftRuneSprite = componentsInChildren3[k];
				break;
			case "RightRuneSprite":
				RightRuneSprite = componentsInChildren3[k];
				break;
			case "PriceItemSprite":
				PriceItemSprite = componentsInChildren3[k];
				break;
			case "CurrentBaseItemSprite":
				CurrentBaseItemSprite = componentsInChildren3[k];
				break;
			case "RuneSprite":
				RuneSprite = componentsInChildren3[k];
				break;
			case "NextBaseItemSprite":
				NextBaseItemSprite = componentsInChildren3[k];
				break;
			case "ItemBGSprite":
				ItemBGSprite = componentsInChildren3[k];
				break;
			case "ItemSprite":
				ItemSprite = componentsInChildren3[k];
				break;
			case "RightRuneIconSprite":
				RightRuneIconSprite = componentsInChildren3[k];
				break;
			// The widget named SpecialSprite is stored in Sprite1, which UpdateInfo toggles
			// together with AttackLabel.
			case "SpecialSprite":
				Sprite1 = componentsInChildren3[k];
				break;
			case "Rank":
				Rank = componentsInChildren3[k];
				break;
			case "charpoweriicm":
				charpoweriicm = componentsInChildren3[k];
				break;
			}
		}
		UIButton[] componentsInChildren4 = GetComponentsInChildren<UIButton>(true);
		for (int l = 0; l < componentsInChildren4.Length; l++)
		{
			switch (componentsInChildren4[l].name)
			{
			case "BuyButton":
				BuyButton = componentsInChildren4[l];
				break;
			case "CloseButton":
				CloseButton = componentsInChildren4[l];
				break;
			case "LeftRuneUseUpgradeBTN":
				LeftRuneUseUpgradeBTN = componentsInChildren4[l];
				break;
			case "RightRuneUseUpgradeBTN":
				RightRuneUseUpgradeBTN = componentsInChildren4[l];
				break;
			}
		}
		SetTutorialButtonCheck();
	}

	/// <summary>
	/// Enables buttons by tutorial state. In the upgrade step, only the left rune button works. In
	/// the close step, only the close button works. In any other state, every button works and both
	/// hints are hidden. In each tutorial step, only the matching hint is switched on, and the
	/// other hint object is left as it was.
	/// </summary>
	public void SetTutorialButtonCheck()
	{
		Debug.Log("GameCharacterTutorial.Get.TutorialState =" + GameCharacterTutorial.Get.TutorialState);
		if (GameCharacterTutorial.Get.TutorialState == eCharTutorialState.CHAR_UPGRADE)
		{
			if (null != BuyButton)
			{
				BuyButton.enabled = false;
			}
			if (null != CloseButton)
			{
				CloseButton.enabled = false;
			}
			if (null != LeftRuneUseUpgradeBTN)
			{
				LeftRuneUseUpgradeBTN.enabled = true;
			}
			if (null != RightRuneUseUpgradeBTN)
			{
				RightRuneUseUpgradeBTN.enabled = false;
			}
			NGUITools.SetActive(Tutorial_LeftRune, true);
		}
		else if (GameCharacterTutorial.Get.TutorialState == eCharTutorialState.CLOSE_WND)
		{
			if (null != BuyButton)
			{
				BuyButton.enabled = false;
			}
			if (null != CloseButton)
			{
				CloseButton.enabled = true;
			}
			if (null != LeftRuneUseUpgradeBTN)
			{
				LeftRuneUseUpgradeBTN.enabled = false;
			}
			if (null != RightRuneUseUpgradeBTN)
			{
				RightRuneUseUpgradeBTN.enabled = false;
			}
			NGUITools.SetActive(Tutorial_Close, true);
		}
		else
		{
			if (null != BuyButton)
			{
				BuyButton.enabled = true;
			}
			if (null != CloseButton)
			{
				CloseButton.enabled = true;
			}
			if (null != LeftRuneUseUpgradeBTN)
			{
				LeftRuneUseUpgradeBTN.enabled = true;
			}
			if (null != RightRuneUseUpgradeBTN)
			{
				RightRuneUseUpgradeBTN.enabled = true;
			}
			NGUITools.SetActive(Tutorial_LeftRune, false);
			NGUITools.SetActive(Tutorial_Close, false);
		}
	}

	/// <summary>
	/// Looks up the level-1 row for the character's class and routes the purchase by the row's
	/// name. Two names go to the payment call, two others open event store types 2 and 3, and the
	/// rest open the lobby's character buy dialog. The dialog hides afterwards only when a lobby
	/// scene exists.
	/// </summary>
	public void OnBuyButton()
	{
		SceneLobby lobbyScene = Global.GetLobbyScene();
		if (lobbyScene != null)
		{
			int classChar = CurrentCharData.AttributeChar.Class;
			DBC_Attribute_Char dBC_Attribute_Char = DBC_Attribute_Char.First((DBC_Attribute_Char d) => d.Level == 1 && d.Class == classChar);
			// Buy_Char supplies the item only for the two names checked here; for every other
			// name, it is replaced by the PriceType item.
			DBC_Item dBC_Item = DBC_Item.GetById(dBC_Attribute_Char.Buy_Char);
			if (dBC_Attribute_Char.Name != "但丁" && dBC_Attribute_Char.Name != "三藏")
			{
				dBC_Item = DBC_Item.GetById(dBC_Attribute_Char.PriceType);
			}
			if (dBC_Item != null && (dBC_Attribute_Char.Name == "但丁" || dBC_Attribute_Char.Name == "三藏"))
			{
				SceneLobby lobbyScene2 = Global.GetLobbyScene();
				lobbyScene2.buyID = dBC_Item.ID;
				lobbyScene2.buytype = 3;
				// Payment string fields are joined with '#': item id, price times 100, name, 1,
				// name. Example: item 501 with price 6 gives "501#600#name#1#name".
				string arg = dBC_Item.ID + "#" + dBC_Attribute_Char.Price * 100 + "#" + dBC_Attribute_Char.Name + "#" + 1 + "#" + dBC_Attribute_Char.Name;
				lobbyScene2.toPay(arg);
				NGUITools.SetActive(base.gameObject, false);
			}
			else if (dBC_Attribute_Char.Name == "维多利亚")
			{
				lobbyScene.showEventStoreByType(2);
			}
			else if (dBC_Attribute_Char.Name == "白龙")
			{
				lobbyScene.showEventStoreByType(3);
			}
			else
			{
				lobbyScene.OnCharBuyDlgOpen(CurrentCharData);
			}
			NGUITools.SetActive(base.gameObject, false);
		}
	}
}
