// Stand-in for the game's MiniJSON copy (MiniJSONN): encodes with Newtonsoft.Json into one line of real JSON.
using Newtonsoft.Json;

public static class MiniJSONN
{
    public static string JsonEncode(object json)
    {
        return JsonConvert.SerializeObject(json, Formatting.None);
    }
}
