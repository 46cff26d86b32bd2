/*
 * Maps child sprites to door numbers read from their object names, and hides a door's lock mark on
 * request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UMinimapLockMark : MonoBehaviour {

    Dictionary<int, UISprite> mark_list = new Dictionary<int, UISprite>();

	// Use this for initialization
	void Start () {
        Init();
	}

    void Init()
    {
        UISprite[] sprite_list = gameObject.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in sprite_list)
        {
            // Reads the single character after "Mark_", so Mark_3 maps to 3; a non-digit makes
            // Convert throw. On duplicate numbers, the first sprite found is kept.
            string door_num = sprite.gameObject.name.Substring("Mark_".Length, 1);
            int door_number = System.Convert.ToInt32(door_num);

            if(!mark_list.ContainsKey(door_number))
                mark_list.Add(door_number, sprite);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetEnableDoor(int num)
    {
        if (mark_list.Count == 0)
            Init();
        if (mark_list.ContainsKey(num))
        {
            mark_list[num].enabled = false;
        }
    }
}
