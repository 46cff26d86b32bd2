/*
 * Carries one broadcast entry: its index, a player nickname, a character id, and the id and type
 * of the item announced.
 */
using System;

public class BroadcastMessageInfo
{
    public BroadcastMessageInfo()
    {
    }

    public int Index
    {
        get;
        set;
    }

    public string NickName
    {
        get;
        set;
    }

    public int ItemID
    {
        get;
        set;
    }

    public int ItemType
    {
        get;
        set;
    }

    public int CharID
    {
        get;
        set;
    }
}
