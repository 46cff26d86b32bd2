using System.Linq;
using DesignTable.Loader;
using Xunit;

// Job 59: the design tables, loaded the way the login scene does it.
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
    }

    [Fact]
    public void MissingRowsComeBackEmptyNotAsErrors()
    {
        Harness.Fresh();
        Global.InitLocalDesignTable();

        Assert.Null(DesignTableLoader.Instance.GetById<DBC_Attribute_Stage>(-5));
        Assert.Null(DBC_Attribute_Char.First(d => d.Class == 99));
        Assert.Empty(DBC_Attribute_Char.Select(d => d.Class == 99));
        Assert.Equal(0, DBC_Attribute_Char.RawCount(d => d.Class == 99));
    }

    [Fact]
    public void ASecondInitReplacesTheDatabase()
    {
        Harness.Fresh();
        Global.InitLocalDesignTable();
        DesignData data = Global.LoadResource("DesignData").GetComponent<DesignData>();
        long chars = DesignTableLoader.Instance.Count<DBC_Attribute_Char>();

        using (SQLite.SQLiteConnection c = new SQLite.SQLiteConnection(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "copy.db")))
        {
            c.CreateTable<DBC_Attribute_Char>();
            c.Insert(new DBC_Attribute_Char { ID = 1, Class = 1 });
        }
        byte[] other = System.IO.File.ReadAllBytes(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "copy.db"));
        DesignTableLoader.Init("Other", other, "");
        Assert.Equal(1, DesignTableLoader.Instance.Count<DBC_Attribute_Char>());

        DesignTableLoader.Init(data.DatabaseFile.name, data.DatabaseFile.bytes, data.Password);
        Assert.Equal(chars, DesignTableLoader.Instance.Count<DBC_Attribute_Char>());
    }
}
