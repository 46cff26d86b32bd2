using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using DesignTable.Loader;
using SimpleJson = DesignTable.Loader.SimpleJson;

/// <summary>
/// Row type for Store_List. ItemID01 to ItemID03 pair with Count01 to Count03 by suffix, as the
/// column comments show.
/// </summary>
[Table("Store_List")]
public class DBC_Store_List
{
    /// <summary>
    /// Kept public and parameterless so rows can be built by reflection.
    /// </summary>
    public DBC_Store_List()
    {

    }

    /// <summary>
    /// Lazily filled by GetById only and never cleared here.
    /// </summary>
    private static Dictionary<int, DBC_Store_List> DBCTable = new Dictionary<int, DBC_Store_List>();
    [PrimaryKey]
    public int ID { get; set; }

    /// <summary>
    /// 상품 이름
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 스토어 OS - 0:공통 1:apple 2:google
    /// </summary>
    public int OS { get; set; }

    /// <summary>
    /// 상품 상세 정보 탭
    /// </summary>
    public int Tab { get; set; }

    /// <summary>
    /// 상품 아이디
    /// </summary>
    public string ProductID { get; set; }

    /// <summary>
    /// 구매 시 상품 할인율
    /// </summary>
    public string RateDiscount { get; set; }

    /// <summary>
    /// 아이템 아이디 1
    /// </summary>
    public int ItemID01 { get; set; }

    /// <summary>
    /// 아이템 갯수 1
    /// </summary>
    public int Count01 { get; set; }

    /// <summary>
    /// 아이템 아이디 2
    /// </summary>
    public int ItemID02 { get; set; }

    /// <summary>
    /// 아이템 갯수 2
    /// </summary>
    public int Count02 { get; set; }

    /// <summary>
    /// 아이템 아이디 3
    /// </summary>
    public int ItemID03 { get; set; }

    /// <summary>
    /// 아이템 갯수 3
    /// </summary>
    public int Count03 { get; set; }

    /// <summary>
    /// 가격 타입 - 1:달러 2:원
    /// </summary>
    public int Price_Type { get; set; }

    /// <summary>
    /// 가격
    /// </summary>
    public double Price { get; set; }

    /// <summary>
    /// 상품 아이콘
    /// </summary>
    public string Icon { get; set; }

    /// <summary>
    /// 뽑기 상품 플래그
    /// </summary>
    public bool SurpriseFlag { get; set; }

    /// <summary>
    /// 1회 구매 가능 여부
    /// </summary>
    public bool OnlyoneFlag { get; set; }

    /// <summary>
    /// 사용 여부
    /// </summary>
    public bool Enable { get; set; }


    public static DBC_Store_List GetById(object id)
    {
        DBC_Store_List data = null;
        // Numeric strings and boxed numbers convert to the same key, so "12" and 12 hit one entry.
        // A null id becomes 0.
        int intKey = Convert.ToInt32(id);
        if (DBCTable.TryGetValue(intKey, out data))
        {
            return data;
        }

        data = DesignTableLoader.Instance.GetById<DBC_Store_List>(id);
        // A null result is cached as well, so a missing ID keeps returning null without a reload.
        DBCTable.Add(intKey, data);
        return data;
    }

    /// <summary>
    /// Bypasses the cache and queries the loader each call, so its results are not shared with
    /// GetById.
    /// </summary>
    public static DBC_Store_List First(Expression<Func<DBC_Store_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.First<DBC_Store_List>(predicate);
    }

    public static List<DBC_Store_List> Select()
    {
        return DesignTableLoader.Instance.Select<DBC_Store_List>();
    }

    public static List<DBC_Store_List> Select(Expression<Func<DBC_Store_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.Select<DBC_Store_List>(predicate);
    }

    public static long RawCount()
    {
        return DesignTableLoader.Instance.Count<DBC_Store_List>();
    }

    public static long RawCount(Expression<Func<DBC_Store_List, bool>> predicate)
    {
        return DesignTableLoader.Instance.Count<DBC_Store_List>(predicate);
    }

}
