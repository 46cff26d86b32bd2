using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

[Table("NPC_Spawn_Fri")]
public class DBC_NPC_Spawn_Fri
{
    /// <summary>
    /// Public parameterless constructor, so the table mapper can create rows by reflection.
    /// </summary>
    public DBC_NPC_Spawn_Fri()
    {

    }

    /// <summary>
    /// Per-type cache that only GetById fills. Nothing shown removes entries, so a row stays cached
    /// for the life of the process.
    /// </summary>
    private static Dictionary<int, DBC_NPC_Spawn_Fri> DBCTable = new Dictionary<int, DBC_NPC_Spawn_Fri>();
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// 맵 ID
    /// </summary>
    public int WorldID { get; set; }

    /// <summary>
    /// 스테이지 ID
    /// </summary>
    public int StageID { get; set; }

    /// <summary>
    /// 스폰 시간
    /// </summary>
    public int Spawn_Time { get; set; }

    /// <summary>
    /// 어프로치 ID
    /// </summary>
    public int ApproachID { get; set; }

    /// <summary>
    /// 스폰 중지 설정 (유무)
    /// </summary>
    public bool SpawnPause { get; set; }

    /// <summary>
    /// Name_Kor
    /// </summary>
    public string NameKOR { get; set; }

    /// <summary>
    /// 몬스터 추가 능력 ID
    /// </summary>
    public int NPCAbility_ID { get; set; }

    /// <summary>
    /// 몬스터 AI ID
    /// </summary>
    public int NPCAI_ID { get; set; }

    /// <summary>
    /// 보스전
    /// </summary>
    public int BossID { get; set; }

    /// <summary>
    /// 공격력 추가 대입 값
    /// </summary>
    public int Attack_Add_Value { get; set; }

    /// <summary>
    /// 이동속도 대입 값
    /// </summary>
    public double Speed_Add_Value { get; set; }

    /// <summary>
    /// HP 대입 값
    /// </summary>
    public int HP_Add_Value { get; set; }

    /// <summary>
    /// 루팅 횟수 ID
    /// </summary>
    public int DropCountID { get; set; }

    /// <summary>
    /// 드랍 병기 ID
    /// </summary>
    public int DropMarkID { get; set; }

    /// <summary>
    /// 할로윈 이벤트 소환 몬스터 ID (잡을 때마다 임시 디비에 저장됨)
    /// </summary>
    public int HalloweenChild { get; set; }

    /// <summary>
    /// 도어 넘버 (도어광을 통해야만 출몰 : 밤비 몬스터)
    /// </summary>
    public int Door_Num { get; set; }

    /// <summary>
    /// 스폰시 애니메이션 ID
    /// </summary>
    public int Stand_Ani { get; set; }

    /// <summary>
    /// 어프로치 유지 시간
    /// </summary>
    public int Approach_Time { get; set; }

    /// <summary>
    /// 대기후 진입 시간
    /// </summary>
    public int Knock_Time { get; set; }

    /// <summary>
    /// 튜토리얼 Type
    /// </summary>
    public int Tutorial_Type { get; set; }

    /// <summary>
    /// HP
    /// </summary>
    public int HP { get; set; }

    /// <summary>
    /// Attack
    /// </summary>
    public int Attack { get; set; }


    public static DBC_NPC_Spawn_Fri GetById(object id)
    {
        DBC_NPC_Spawn_Fri data = null;
        // Convert.ToInt32 accepts boxed numbers and numeric strings, so 7 and "7" share one cache
        // slot. A null id becomes 0, 7.5 rounds to 8, and an out-of-range value throws
        // OverflowException.
        int intKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(intKey, out data))
        {
            return data;
        }

        // The loader receives the original id object, not intKey.
        data = DesignTableLoader.Instance.GetById<DBC_NPC_Spawn_Fri>(id);
        // Whatever the loader returned, null included, is stored, so later calls with this key
        // never reach the loader again. Add throws if the key already exists; the lookup above
        // rules that out only on a single thread.
        DBCTable.Add(intKey, data);
        return data;
    }

    /// <summary>
    /// This and the Select and RawCount helpers go to the loader on every call and neither read nor
    /// fill the cache.
    /// </summary>
    public static DBC_NPC_Spawn_Fri First(Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_NPC_Spawn_Fri>(predicate);
    }

    public static List<DBC_NPC_Spawn_Fri> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Fri>();
    }

    public static List<DBC_NPC_Spawn_Fri> Select(Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_NPC_Spawn_Fri>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Fri>();
    }

    public static long RawCount(Expression<Func<DBC_NPC_Spawn_Fri, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_NPC_Spawn_Fri>(predicate);
    }

}
