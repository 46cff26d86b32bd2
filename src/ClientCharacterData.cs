/*
 * Pairs a design-table character attribute row with the server's CharacterData for one slot Index.
 * The constructor starts both as null, Index at 0 and bRefresh at false.
 */
using System;
using DesignTable.Attribute;
using Protocol;

public class ClientCharacterData
{
    public ClientCharacterData()
    {
        Index = 0;
        bRefresh = false;
        AttributeChar = null;
        ServerCharData = null;
    }

    public int Index
    {
        get;
        set;
    }

    public DBC_Attribute_Char AttributeChar
    {
        get;
        set;
    }

    public CharacterData ServerCharData
    {
        get;
        set;
    }

    public bool bRefresh
    {
        get;
        set;
    }

}
