/*
 * Day-of-week stage button in the lobby. On select it picks the world row whose SpawnTableType
 * matches the current weekday, stores that row's ID as the player's current act and asks the lobby
 * scene to open the day-of-week stage screen. The lobby scene is looked up by name once, in Awake.
 */
using UnityEngine;

public class UDayofWeekItem : MonoBehaviour {
	public GameObject ForegroundObject; // Selected Boackground
	
	private int ActIndex = 0;

	private SceneLobby SceneLobbyScript = null;
	
	void Awake()
	{
		Init();
	}

	/// <summary>
	/// Clears the selected background every time the item is enabled.
	/// </summary>
	void OnEnable()
	{
		SetInfo ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnSelectActButton()
	{
		// Does nothing until the player's StageList holds at least five entries.
		if (Global.PlayerInfo.StageList.Count >= 5)
			SelectAct ();
	}

	/// <summary>
	/// Takes a bool, matching the Action&lt;bool&gt; callback shape SendMsg accepts; on true it
	/// opens the lobby's character list.
	/// </summary>
	public void OnResultCharacterStore( bool result )
	{
		if ( result == true ) {
			SceneLobbyScript.OnCharacterListOpen();
		}
	}

	private void Init()
	{
		GameObject lobbyObject = GameObject.Find ( "SceneLobby" );
		if ( lobbyObject != null )
		{
			SceneLobbyScript = lobbyObject.GetComponent<SceneLobby>();
		}
	}

	private void SetInfo()
	{
		NGUITools.SetActive ( ForegroundObject, false );
	}


	private void SelectAct()
	{
		// 현재 요일에 맞는 막을 선택
		int week = Global.GetWeekDay();

		// Takes the first row matching Global.GetWeekDay; with no match, the current act stays
		// unchanged and nothing opens.
		DBC_Attribute_World actData = DBC_Attribute_World.First( d => d.SpawnTableType == week );

		if ( actData != null )
		{
			ActIndex = actData.ID;
			Global.PlayerInfo.CurrentAct = ActIndex;
			SceneLobbyScript.OpenDayofWeekStage ();
		}
	}
}
