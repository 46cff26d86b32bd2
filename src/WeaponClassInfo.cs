/*
 * Data holder with a single list of integer weapon inventory page entries, created empty.
 */
using System.Collections.Generic;

#region WeaponClassInfo
public class WeaponClassInfo
{
    #region constructor
	public WeaponClassInfo()
	{
        WeaponInvenPageInfoList = new List<int>(); 
    }
    #endregion
    
	#region property
	public List<int> WeaponInvenPageInfoList { get; set; }
    #endregion
}
#endregion WeaponClassInfo
