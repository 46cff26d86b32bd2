using System.IO;
using System.Linq;
using Xunit;

// The design tables, loaded the way the login scene does it.
public class DesignTableTests
{
    [Fact]
    public void InitLocalDesignTableLoadsTheRowsTheScreensRead()
    {
        Harness.Fresh();
        Global.bDBDataInit = false;
        Global.InitLocalDesignTable();

        Assert.True(Global.bDBDataInit);
        Assert.Equal("market://details?id=com.game.client", Global.GetUITableString(Type_UIText.UI_TEXT_319));
        Assert.Equal("Stage_Tutorial", DBC_Attribute_Stage.GetById(11000).Map_Resource);
        Assert.Contains(DBC_Attribute_Char.Select(d => d.Class == 1), c => c.ID == 1101);
        Assert.Equal(DBC_Attribute_Char.Select().Count, DBC_Attribute_Char.RawCount());

        // Init again swaps the database, and a row GetById read from the old one is read anew
        string copy = Path.GetTempFileName();
        File.WriteAllBytes(copy, Global.LoadResource("DesignData").GetComponent<DesignData>().DatabaseFile.bytes);
        using (SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(copy))
            db.Execute("UPDATE Attribute_Stage SET Map_Resource = 'Stage_Other' WHERE ID = 11000");
        DesignTable.Loader.DesignTableLoader.Init("DesignData", File.ReadAllBytes(copy), "");
        try { Assert.Equal("Stage_Other", DBC_Attribute_Stage.GetById(11000).Map_Resource); }
        finally { Global.bDBDataInit = false; Global.InitLocalDesignTable(); }
        Assert.Equal("Stage_Tutorial", DBC_Attribute_Stage.GetById(11000).Map_Resource);
    }
}
