/*
 * Gets the message table component. Each call to Get searches the scene and creates a new object
 * if none exists. That new object is not kept across scene loads and starts with an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameMessageStringManager : MonoBehaviour {

    public List<string> MessageList = new List<string>();

    static GameMessageStringManager _instance = null;
    public static GameMessageStringManager Get
    {
        get
        {
            _instance = FindObjectOfType(typeof(GameMessageStringManager)) as GameMessageStringManager;
            if (null == _instance)
            {
                GameObject obj = new GameObject("GameMessageStringManager");
                _instance = obj.AddComponent(typeof(GameMessageStringManager)) as GameMessageStringManager;
            }
            return _instance;
        }
    }

    public string GetMessageString(int index)
    {
        // An index outside MessageList throws ArgumentOutOfRangeException.
        return MessageList[index];
    }
}
