/*
 * Data holder for one weapon inventory page: its index and a list of unsigned 64-bit entries,
 * created empty.
 */
using System.Collections.Generic;

#region WeaponPageInfo
public class WeaponInvenPageInfo
{
    #region constructor
	public WeaponInvenPageInfo()
	{
        WeaponInvenDataList = new List<ulong>();
    }
    #endregion

    #region property
    public int PageIndex { get; set; }
    public List<ulong> WeaponInvenDataList { get; set; }
    #endregion
}
#endregion WeaponPageInfo
