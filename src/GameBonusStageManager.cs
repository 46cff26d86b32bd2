/*
 * Runs the bonus round. Init fixes how many drop ticks to make and starts a repeating CalcDropItem
 * timer; each tick rolls an item count and item ids from the looting tables, then DropCoin spawns
 * them as pooled loot at a random bonus position for the current room. Once the tick count is
 * reached the timer stops, and after two seconds either a special stage is reset or the game ends
 * in victory, with the success UI two seconds later outside the Vanhelsing tutorial. Get finds or
 * creates the single instance.
 */
using UnityEngine;
using System.Collections.Generic;
using CTypes;

public class GameBonusStageManager : MonoBehaviour 
{
    private static GameBonusStageManager _instance = null;
    /// <summary>
    /// Looks up an existing component in the scene first and creates a new GameObject with one only
    /// when none exists.
    /// </summary>
    public static GameBonusStageManager Get
    {
        get
        {
            if (null == _instance)
            {
                _instance = GameObject.FindObjectOfType(typeof(GameBonusStageManager)) as GameBonusStageManager;
                if (null == _instance)
                {
                    GameObject obj = new GameObject("GameBonusStageManager");
                    _instance = obj.AddComponent(typeof(GameBonusStageManager)) as GameBonusStageManager;
                }
            }
            return _instance;
        }
    }
	// Use this for initialization
	void Start () 
    {
        
    }

    /// <summary>
    /// Number of drop ticks for this bonus, base count plus artifact bonus.
    /// </summary>
    int Drop_Count;
    /// <summary>
    /// CountID that selects the DBC_NPC_LootingCount rows used to roll how many items a tick drops.
    /// </summary>
    int Drop_Count_ID;
    /// <summary>
    /// DropID that selects the DBC_NPC_Looting rows the items are rolled from.
    /// </summary>
    int Drop_ID;

    int Elasped_Drop_Count;
    /// <summary>
    /// Read once when Init starts InvokeRepeating, so changing it later does not change a running
    /// bonus.
    /// </summary>
    public float Drop_Interval = 1.0f;
    /// <summary>
    /// Item ids rolled by the latest CalcDropItem; DropCoin removes each id it places.
    /// </summary>
    List<int> Drop_Item_Infos = new List<int>();

	// Update is called once per frame
	void Update () 
    {
	    
	}
    
    GameObject Bonus_Effect;

    public void Init(int count, int drop_count, int drop_id)
    {
        GameTutorialManager.Get.SetClearBonus();

        int add_count = count;
        // The artifact bonus is computed from the base count and truncated to int. Example: count
        // 10 with an artifact value of 2.7 gives 12 ticks.
        add_count += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Bonus_Count, add_count);
        Drop_Count = add_count;
        Drop_Count_ID = drop_count;
        Drop_ID = drop_id;
        Elasped_Drop_Count = 0;

        GameSoundManager.Get.Play("Ending_Bonus");

        GameObject effect_position = Global.GetChild(Camera.main.gameObject, "Effect_Position");
        if(null != effect_position)
        {
            Bonus_Effect = GameParticleManager.Get.Spawner("Firework_Curtain", effect_position.transform.position);
            if(null != Bonus_Effect)
            {
                Bonus_Effect.transform.parent = effect_position.transform;
            }
        }

        if (GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {
            Debug.Log("timeScale");
            // With timeScale 0 the scaled-time InvokeRepeating below does not fire until time
            // resumes.
            Time.timeScale = 0f;
        }

        // The first tick comes 0.5 seconds after Init, then one every Drop_Interval seconds.
        InvokeRepeating("CalcDropItem", 0.5f, Drop_Interval);
    }
    
    void EndBonus()
    {
        Invoke("CallMissionSuccess", 2.0f);
    }

    /// <summary>
    /// With a special stage manager present, only the fireworks are removed and that stage is
    /// reset; the victory path below is skipped.
    /// </summary>
    void CallMissionSuccess()
    {
        if (GameStageManager.Get.SpecialMng != null)
        {
            if(null != Bonus_Effect)
            {
                GameParticleManager.Get.Despawner(Bonus_Effect);
                Bonus_Effect = null;
            }
            GameStageManager.Get.SpecialMng.ResetStage();
            return;
        }
        
        GameStageManager.Get.gameOver = true;
        Global.PlayerActor().SetAni(PlayerActor.State.VICTORY);
        GameSoundManager.Get.PlayDelay("Ending_Victory", 0.5f);
        
        if (GameTutorialManager.Get.GetCurrentState() == Type_Tutorial.Tuto_Vanhelsing)
        {   
            GameTutorialManager.Get.SetStageEnd();
        }
        else
        {
            Invoke("CallSuccessUI", 2.0f);
        }        
    }
    void CallSuccessUI()
    {
        GameClearManager.Get.OnMissionSuccessUI();
    }

    /// <summary>
    /// The tick counter rises before any other check, so a tick that finds no pool, no items, no
    /// map or no bonus position still counts. Example: with Drop_Count 3, ticks 1 to 3 may drop and
    /// tick 4 ends the bonus.
    /// </summary>
    public virtual void DropCoin()
    {
        if (Elasped_Drop_Count >= Drop_Count)
        {
            CancelInvoke("CalcDropItem");
            EndBonus();
            return;
        }
        Elasped_Drop_Count++;

        if (null == GamePoolManager.Get.GameItemPool)
            return;

        if (Drop_Item_Infos.Count == 0)
            return;
        
        int room_number = GameStageManager.Get.RoomMng.GetRoomCount();

        GameObject map = GameObject.Find("MapObject");
        if (map == null)
        {
            Debug.Log("GameStageManager MpaObject Not Found");
            return;
        }
        // Example: room count 2 builds "Door2_BonusPos", and the matching children under MapObject
        // become the candidate drop positions.
        string root_name = "Door" + (room_number).ToString() + "_BonusPos";
        List<GameObject> find_parent = new List<GameObject>();
        find_parent.Clear();

        Global.GetContailChild(map, root_name, ref find_parent);

        if (find_parent.Count == 0)
            return;

        int select_index = Random.Range(0, find_parent.Count);
        GameObject obj = find_parent[select_index];
        if (obj == null)
        {
            Debug.Log("Drop Position Not Exit");
            return;
        }
        Vector3 pos = obj.transform.position;
        
        GameParticleManager.Get.Spawner("GiftBox_Death", pos);
        GameSoundManager.Get.Play("Fireworks");

        if (GamePoolManager.Get.GameItemPool == null)
            return;
        // The int Random.Range excludes its upper bound, so names run from Formation_1 to one
        // below Drop_Formation_Max.
        string item_po_name = "Formation_" + Random.Range(1, GameStageManager.Get.Drop_Formation_Max);
        
        Transform spawn_Drop_box = GamePoolManager.Get.GameItemPool.Spawn(item_po_name, pos, Quaternion.identity);
        if (null == spawn_Drop_box)
            return;

        // Slots are named Pos_1 up to Pos_childCount. An id with no item row is logged and left in
        // the list, and its slot stays empty.
        for (int i = 1; i <= spawn_Drop_box.childCount; i++ )
        {
            if (Drop_Item_Infos.Count == 0)
                break;

            int index = Random.Range(0, Drop_Item_Infos.Count);
            int select_item = Drop_Item_Infos[index];
            DBC_Attribute_IngameItem info = DBC_Attribute_IngameItem.GetById(select_item);
            if (info == null)
            {
                Debug.Log("Not Found Drop Item: " + Drop_Item_Infos[index]);
                continue;
            }
            string pos_name = "Pos_" + i;
            Drop_Item_Infos.RemoveAt(index);

            GameObject child = Global.GetChild(spawn_Drop_box.gameObject, pos_name);
            
            if(null != child)
            {
                Transform item = GamePoolManager.Get.GameItemPool.Spawn(info.Prefab);
                LootItemInfo item_unit = item.GetComponent<LootItemInfo>();
                item.position = pos;
                // Each item starts at the box position and is given its slot's position through
                // SetItemAttriubte.
                item_unit.SetItemAttriubte(info, child.transform.position);
                item_unit.Speed = GameStageManager.Get.GetBonusLootSpeed();
            }
        }
        // The formation box only supplies slot positions and goes back to the pool straight away.
        GamePoolManager.Get.GameItemPool.Despawn(spawn_Drop_box);
    }

    /// <summary>
    /// Weighted rolls against a 0 to 99999 range. Example: count rows with Chance 30000 and 70000
    /// and a roll of 50000 skip the first band (up to 30000) and land in the second (30000 to
    /// 100000). A roll past the summed Chance leaves the count at 0.
    /// </summary>
    void CalcDropItem()
    {
        int drop_finish_count = 0;

        const int Odds_Max_Value = 100000;
        int odds = Random.Range(0, Odds_Max_Value);
        int calc_odds = 0;

        Drop_Item_Infos.Clear();

        List<DBC_NPC_LootingCount> Drop_Count_List = DBC_NPC_LootingCount.Select(d => d.CountID == Drop_Count_ID);

        foreach (DBC_NPC_LootingCount info in Drop_Count_List)
        {
            if (odds > calc_odds && odds <= info.Chance + calc_odds)
            {
                drop_finish_count = info.Count;
                break;
            }
            else
            {
                calc_odds += info.Chance;
            }
        }

        int ref_drop_id = Drop_ID;
        List<DBC_NPC_Looting> Drop_Items_List = DBC_NPC_Looting.Select(d => d.DropID == ref_drop_id);

        List<DBC_NPC_Looting> Only_Bubble_Item = Drop_Items_List.FindAll(delegate(DBC_NPC_Looting d)
        {
            bool b = true;
            return d.BubbleItem == b;
        });

        odds = Random.Range(0, Odds_Max_Value);
        calc_odds = 0;

        // Bubble items are removed entirely, while only the first ClearItem row and the first
        // Onlyone row are removed after them.
        foreach (DBC_NPC_Looting info in Only_Bubble_Item)
        {
            Drop_Items_List.Remove(info);
        }

        int index = Drop_Items_List.FindIndex(delegate(DBC_NPC_Looting d)
        {
            bool b = true;
            return d.ClearItem == b;
        });
        if (index != -1)
            Drop_Items_List.RemoveAt(index);

        int index2 = Drop_Items_List.FindIndex(delegate(DBC_NPC_Looting d)
        {
            bool b = true;
            return d.Onlyone == b;
        });
        if (index2 != -1)
            Drop_Items_List.RemoveAt(index2);

        drop_finish_count -= Drop_Item_Infos.Count;

        // Each item is an independent roll over the remaining rows, so the same item can be picked
        // more than once, and a roll past the total Chance adds nothing.
        for (int i = 0; i < drop_finish_count; i++ )
        {
            odds = Random.Range(0, Odds_Max_Value);
            calc_odds = 0;
            foreach (DBC_NPC_Looting info in Drop_Items_List)
            {
                if (odds > calc_odds && odds <= info.Chance + calc_odds)
                {
                    Drop_Item_Infos.Add(info.ItemID);
                    
                    break;
                }
                else
                {
                    calc_odds += info.Chance;
                }
            }
        }
        
        // Every tick ends in DropCoin, which either places the rolled items or stops the timer
        // once the count is reached.
        DropCoin();
        
    }

}
