/*
 * Shows a looting mark over an enemy that cycles through three drop types (star, gold, rune) on a
 * timer, and rolls and scatters loot when OnDrop is called. Init reads the mark table and shows a
 * mark, and Update swaps it every Mark_Keep_Time seconds. The mark showing at drop time picks the
 * loot table. CalcDropItem builds Drop_Item_Infos from weighted rolls out of 100000, and DropCoin
 * spends that list on a random formation of positions. OnExit returns the mark effect to the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DropSystem : MonoBehaviour 
{	
	public struct sDROP_INFO
	{
		public int Drop_ID;
		public string Mark_Effect;
		public string End_Effect;
	}
	
	/// <summary>
	/// Slots 0, 1 and 2 hold the star, gold and rune drops; Current_Index chooses among them.
	/// </summary>
	sDROP_INFO[] Infos = new sDROP_INFO[3];
	
	/// <summary>
	/// Caps the event item (type 30) across drops, checked against the shared
	/// Global.Event_Drop_Item_Count.
	/// </summary>
	int Limit_ThankGiving_Item = 3;
	
	GameActor Parent_Actor = null;
	/// <summary>
	/// Item IDs waiting to be placed by DropCoin; refilled by each CalcDropItem.
	/// </summary>
	List<int> Drop_Item_Infos = new List<int>();
	
	GameObject Drop_Effect = null;
	int Current_Index = 0;
	
	float Mark_Keep_Time = 0.0f;
	float Elasped_Time = 0.0f;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		// Cycling pauses while the owner is dead or its animation is stopped.
		if( null != Parent_Actor )
		{
			if( Parent_Actor.CurrentHP <= 0 )
				return;
			
			if( Parent_Actor.bStopAni == true )
				return;
		}
		
		Elasped_Time += Time.smoothDeltaTime;
		
		// With ChangeSpeed 1500 the mark changes every 1.5 seconds, wrapping from rune back to
		// star.
		if( Elasped_Time >= Mark_Keep_Time )
		{
			Current_Index ++;
			
			if( Current_Index >= Infos.Length )
				Current_Index = 0;
			
			Elasped_Time = 0.0f;
			
			DropItemEffect();
		}
	}
	
	public void Init( GameActor actor )
	{
		Parent_Actor = actor;
		
		// Without spawn data Mark_Keep_Time stays 0, so Update advances every frame but
		// DropItemEffect returns before showing anything.
		if( actor.SpawnData == null )
			return;
		
		DBC_NPC_LootingMark LootingMark = DBC_NPC_LootingMark.GetById( actor.SpawnData.DropMarkID );
		
		if( LootingMark == null )
		{
			// No mark row removes this component, leaving the actor with no mark and no drops from
			// it.
			Destroy( this );
			return;
		}
		
		Infos[0].Drop_ID = LootingMark.MarkStar_DropID;
		Infos[0].Mark_Effect = LootingMark.MarkStar_Effect;
		
		Infos[1].Drop_ID = LootingMark.MarkGold_DropID;
		Infos[1].Mark_Effect = LootingMark.MarkGold_Effect;
		
		Infos[2].Drop_ID = LootingMark.MarkRune_DropID;
		Infos[2].Mark_Effect = LootingMark.MarkRune_Effect;
		
		// A random starting mark, so enemies do not cycle in step.
		Current_Index = UnityEngine.Random.Range(0, Infos.Length);
		Mark_Keep_Time = LootingMark.ChangeSpeed / 1000.0f;
		Elasped_Time = 0.0f;
		
		DropItemEffect();
	}
	
	public void OnDrop()
	{
		CalcDropItem();
		
		OnExit();		
	}
	
	public void OnExit()
	{
		if( null != Drop_Effect )
		{
			// Reparents to the pool and resets scale before despawning, since the effect was
			// scaled under this actor's hierarchy.
			Drop_Effect.transform.parent = GamePoolManager.Get.GameItemPool.transform;
			Drop_Effect.transform.localScale = new Vector3(0.003f, 0.003f, 0.003f);					
			GamePoolManager.Get.GameItemPool.Despawn( Drop_Effect.transform );	
			Drop_Effect = null;
		}
	}
	
	public void DropItemEffect()
	{
		if( Parent_Actor.SpawnData == null )
			return;
		
		GameObject EffectPos = Global.GetChild( this.gameObject, "MarkPos" );
		
		Vector3 EffectPosition = this.transform.position;
		
		if( null != EffectPos )
		{
			EffectPosition = EffectPos.transform.position;
		}
		
		// The "Mark" effect is spawned once and reused; later calls only move it and change its
		// sprite.
		if( null == Drop_Effect )
		{
			Drop_Effect = GamePoolManager.Get.GameItemPool.Spawn("Mark", EffectPosition, Quaternion.identity).gameObject;			
		}
		
		if( null != Drop_Effect )
		{
			Drop_Effect.transform.parent = ( null != EffectPos ) ? EffectPos.transform : this.transform;
			UISprite uiSprite = Drop_Effect.GetComponentInChildren<UISprite>();
			
			if( null != uiSprite )
			{
				uiSprite.spriteName = Infos[Current_Index].Mark_Effect;
			}
		}
	}
	
	public void OnMarkTween()
	{
		if( Drop_Effect == null )
			return;
		
		TweenScale tween = Drop_Effect.GetComponentInChildren<TweenScale>();
		
		if( null != tween )
		{
			tween.ResetToBeginning();
			tween.Toggle();
		}		
	}
	
	public virtual void DropItem( int drop_id )
	{
		// ID 0 means no item.
		if( drop_id == 0 )
			return;
		
		if( null == GamePoolManager.Get.GameItemPool )
			return;
		
		DBC_Attribute_IngameItem ItemAbility = DBC_Attribute_IngameItem.GetById( drop_id );
		
		if( ItemAbility == null )
			return;
			
		
		Vector3 roomPos = GameStageManager.Get.RoomMng.GetSpawnPosition(1).transform.position;
		Vector3 StandardPos = GameStageManager.Get.RoomMng.GetRoadPosition(GameStageManager.Get.RoomMng.GetRoomCount());
		
		Transform ItemObj = GamePoolManager.Get.GameItemPool.prefabs[ItemAbility.Prefab];
		
		if( null != ItemObj )
		{
			Transform pObj = GamePoolManager.Get.GameItemPool.Spawn(ItemObj);
			
			BubbleItem item = pObj.GetComponent<BubbleItem>();
			
			if( null != item )
			{
				Vector3 targetPos = transform.position;
				
				// Pushes the item 5 units in z toward the midpoint of the first spawn point and
				// the last road point: midpoint z 20 and actor z 15 gives target z 20.
				if( (StandardPos.z+ roomPos.z) / 2 > targetPos.z )
					targetPos.z += 5;
				else 
					targetPos.z -= 5;			
				
				pObj.position = transform.position;
				
				item.Init( ItemAbility, targetPos );	
			}
			else
			{
				GamePoolManager.Get.GameItemPool.Despawn(pObj);	
			}
		}
		
		// One tutorial call 0.5 seconds later, however many items drop meanwhile.
		if( IsInvoking("BubbleItemTutorial") == false )
		{
			Invoke ("BubbleItemTutorial", 0.5f);
		}
	}
	
	public virtual void DropCoin()
	{
		if( null == GamePoolManager.Get.GameItemPool )
			return;
		
		if( Drop_Item_Infos.Count == 0 )
			return;
		
		Vector3 roomPos = GameStageManager.Get.RoomMng.GetRoadPosition(1);
		Vector3 StandardPos = GameStageManager.Get.RoomMng.GetRoadPosition(GameStageManager.Get.RoomMng.GetRoomCount());
		
		Vector3 targetPos = transform.position;
		
		
		// Positions at or past the road ends are nudged 0.5 inward in x, and y is set just above
		// the ground.
		if( targetPos.x <= roomPos.x )
			targetPos.x += 0.5f;
		else if( targetPos.x >= StandardPos.x )
			targetPos.x -= 0.5f;
	
		targetPos.y = Global.GetGround( targetPos ) + 0.5f;			

		
		if( GamePoolManager.Get.GameItemPool == null )
			return;
			
		// Random.Range with ints excludes its upper bound, so formations 1 to Drop_Formation_Max
		// minus 1 are chosen.
		string key = "Formation_"+UnityEngine.Random.Range(1, GameStageManager.Get.Drop_Formation_Max);		
		Transform formObj = GamePoolManager.Get.GameItemPool.Spawn( key, targetPos, Quaternion.identity );
		
		if( null == formObj )
			return;
		
		// Slot names run Pos_1 to Pos_childCount; each slot takes a random remaining ID and
		// removes it, and IDs left over after the last slot are not placed.
		for( int i=1; i<=formObj.childCount; i++ )
		{
			if( Drop_Item_Infos.Count == 0)
				break;
			
			int target_index = UnityEngine.Random.Range(0, Drop_Item_Infos.Count );
			
			int drop_id = Drop_Item_Infos[target_index];
			
			DBC_Attribute_IngameItem ItemAbility = DBC_Attribute_IngameItem.GetById( drop_id );
				
			if( ItemAbility == null )
			{	
				Debug.Log("Not Found Drop Item: " + Drop_Item_Infos[target_index]);
				// An unknown ID stays in the list and its slot is left empty.
				continue;
			}
			
			string key_pos = "Pos_"+i;
			
			Drop_Item_Infos.RemoveAt(target_index);
			
			GameObject targetObj = Global.GetChild( formObj.gameObject, key_pos );
					
			if( null != targetObj )
			{
				Transform ItemObj = GamePoolManager.Get.GameItemPool.Spawn( ItemAbility.Prefab );
				
				LootItemInfo lootItem = ItemObj.GetComponent<LootItemInfo>();
				
				ItemObj.position = transform.position;
					
				lootItem.SetItemAttriubte( ItemAbility, targetObj.transform.position );
				lootItem.Speed = GameStageManager.Get.GetLootSpeed();
			}
				
		}
		
		if( IsInvoking("DropItemTutorial") == false )
		{
			Invoke ("DropItemTutorial", 0.5f);
		}
		
		// The formation only supplies slot positions, so it goes back to the pool once items are
		// placed.
		GamePoolManager.Get.GameItemPool.Despawn( formObj );	
		
	}
	
	void DropItemTutorial()
	{
		GameTutorialManager.Get.SetLootItem();
	} 
	
	void BubbleItemTutorial()
	{
		GameTutorialManager.Get.SetBubbleItem();
	}
	
	void CalcDropItem()
	{
		bool isThankGiving = true;
		
		int count = 0;
		
		// All rolls here use 0 to 99999 with cumulative Chance bands (prev, prev+Chance]: with
		// chances 30000 and 50000, a roll of 45000 misses the first band and lands in the second.
		// A roll of 0 matches no band.
		int loting_ratio = UnityEngine.Random.Range(0, 100000);
		int loting_prev_ratio = 0;
		
		Drop_Item_Infos.Clear();
		
		int drop_count_id = 0;
		
		if( Parent_Actor.SpawnData != null )
		{
			drop_count_id = Parent_Actor.SpawnData.DropCountID;
		}
		else
		{
			drop_count_id = Parent_Actor.GetAttributeNpc().Ability.DropCountID;
		}

		List<DBC_NPC_LootingCount> countList =  DBC_NPC_LootingCount.Select( d => d.CountID == drop_count_id );
		
		foreach( DBC_NPC_LootingCount element in countList )
		{
			if( loting_ratio > loting_prev_ratio && loting_ratio <= (element.Chance + loting_prev_ratio ) )	
			{
				count = element.Count;
				break;
			}
			
			loting_prev_ratio += element.Chance;
		}
		
		if( Global.PlayerInfo.IsGoldCastle )
		{
			// Scaled count is truncated: 3 times 1.5 gives 4.
			count = (int) (( (float)count * (float)GameClearManager.Get.Stage_Data.GoldCastle_DropCount));
			Debug.Log("GoldCastle Drop");
		}
		
		int drop_id = 0;
		
		if( Parent_Actor.SpawnData != null )
		{
			// With spawn data the mark showing now picks the loot table; otherwise the ability's
			// fixed DropID does.
			drop_id = Infos[Current_Index].Drop_ID;
		}
		else
		{
			drop_id = Parent_Actor.GetAttributeNpc().Ability.DropID;	
		}
		
		List<DBC_NPC_Looting> LootingList =  DBC_NPC_Looting.Select( d => d.DropID == drop_id );
		
		if( Parent_Actor.IsDropKey == true )
		{
			DropItem(21);
		}
		
		List<DBC_NPC_Looting> BubbleList =  LootingList.FindAll( d => d.BubbleItem == true );
		
		// One shared roll for all bubble items, so at most one band matches; key-dropping actors
		// skip bubble items.
		loting_ratio = UnityEngine.Random.Range(0, 100000);
		loting_prev_ratio = 0;
		
		foreach( DBC_NPC_Looting element in BubbleList )
		{
			if( loting_ratio > loting_prev_ratio && loting_ratio <= (element.Chance + loting_prev_ratio ) && Parent_Actor.IsDropKey == false )
			{				
				DBC_Attribute_IngameItem item = DBC_Attribute_IngameItem.GetById(element.ItemID);
				
				if( item != null )
				{
					if( item.Item_Type == 30 )
					{
						if( Global.IsThankgivingEvent == isThankGiving && Global.IsThankgivingFinish == false && Global.Event_Drop_Item_Count < Limit_ThankGiving_Item )
						{
							Global.Event_Drop_Item_Count++;
							DropItem(element.ItemID);
						}
					}
					else
					{
						DropItem(element.ItemID);
					}
				}
			}
			
			loting_prev_ratio += element.Chance;
			
			// Bubble entries always leave LootingList, matched or not, so later steps cannot pick
			// them.
			LootingList.Remove( element );
		}
		
		int clearIndex = LootingList.FindIndex( d => d.ClearItem == true );
		
		if( clearIndex != -1 )
		{
			loting_ratio = UnityEngine.Random.Range(0, 100000);
			loting_prev_ratio = 0;
			
			DBC_NPC_Looting element = LootingList[ clearIndex ];
				
			// The first clear item gets its own roll; Chance 5000 gives 5000 out of 100000, and it
			// is then removed.
			if( loting_ratio <= element.Chance  )
			{
				GameClearManager.Get.OnGetItem( transform.position );
			}
			
			LootingList.RemoveAt(clearIndex);
		}
		
		List<DBC_NPC_Looting> OnlyOneList =  LootingList.FindAll( d => d.Onlyone == true );

		foreach( DBC_NPC_Looting element in OnlyOneList )
		{
			// Each only-one item rolls on its own, so several can drop together.
			loting_ratio = UnityEngine.Random.Range(0, 100000);

			if( loting_ratio <= element.Chance )
			{
				Drop_Item_Infos.Add( element.ItemID );
			}
			
			LootingList.Remove(element);
		}
		
		// Only-one items use up the count; if more of them drop than the count, the loop below
		// runs zero times.
		count -= Drop_Item_Infos.Count;
		
		for( int i=0; i<count; i++ )
		{
			loting_ratio = UnityEngine.Random.Range(0, 100000);
			loting_prev_ratio = 0;
			
			foreach( DBC_NPC_Looting element in LootingList )
			{
				if( loting_ratio > loting_prev_ratio && loting_ratio <= (element.Chance + loting_prev_ratio ) )	
				{
					Drop_Item_Infos.Add( element.ItemID );
					break;
				}
				
				loting_prev_ratio += element.Chance;
			}
		}
		DropCoin();
	}
	
	void OnDestroy()
	{
		// A tutorial still pending at destruction is called at once so it is not lost.
		if( IsInvoking("BubbleItemTutorial") == true )
		{
			BubbleItemTutorial();
		}
		
		if( IsInvoking("DropItemTutorial") == true )
		{
			DropItemTutorial();
		}
	}
}
