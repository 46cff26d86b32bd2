/*
 * Holds one artifact inventory page: its page index and a list of 64-bit entries, empty when
 * created.
 */
using System;
using System.Collections.Generic;

public class ArtifactInvenPageInfo
{
    public ArtifactInvenPageInfo()
    {
        ArtifactInvenDataList = new List<ulong>();
    }

    public int PageIndex
    {
        get;
        set;
    }

    public List<UInt64> ArtifactInvenDataList
    {
        get;
        set;
    }
}
