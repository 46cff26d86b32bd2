/*
 * Shows an artifact's background and icon. Init caches the two child sprites by name in Awake, and
 * SetInfo sets them from a table row.
 */
using UnityEngine;

public class USymbolRate : MonoBehaviour {
    private UISprite ItemBackSprite;
    private UISprite ItemSprite;

    void Awake()
    {
        Init();
    }

    void Start()
    {
    }

    void Update()
    {

    }

    //Common
    void Init()
    {
        UISprite[] s = GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < s.Length; i++)
        {
            switch (s[i].name)
            {
                case "ItemBackSprite":
                    ItemBackSprite = s[i];
                    break;
                case "ItemSprite":
                    ItemSprite = s[i];
                    break;
            }
        }
    }

    public void SetInfo(DBC_Attribute_Artifact attributeSymbol)
    {
        // A null row leaves both sprites showing whatever they had before.
        if (attributeSymbol != null)
        {
            Global.UISetSprite(ItemBackSprite, attributeSymbol.Icon_Base);
            Global.UISetSprite(ItemSprite, attributeSymbol.Icon);
        }
    }
}
