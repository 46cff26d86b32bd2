/*
 * Data holder for one symbol inventory page: its index and a list of integer entries, created
 * empty.
 */
using System.Collections.Generic;

#region SymbolInvenPageInfo
public class SymbolInvenPageInfo
{
    #region constructor
	public SymbolInvenPageInfo()
	{
        SymbolInvenDataList = new List<int>();
    }
    #endregion

    #region property
    public int PageIndex { get; set; }
    public List<int> SymbolInvenDataList { get; set; }
    #endregion
}
#endregion SymbolInvenPageInfo
