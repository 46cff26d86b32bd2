/*
 * Spawns a copy of Highlight_Effect at the given object's position, parents it there so it follows
 * that object, and destroys it three seconds later.
 */
using UnityEngine;

public class UHighlightEvent : MonoBehaviour {

    public GameObject Highlight_Effect;

    public void OnStartEvent(GameObject parent_obj)
    {
        GameObject highlight_obj = Instantiate(Highlight_Effect) as GameObject;
        highlight_obj.transform.position = parent_obj.transform.position;
        highlight_obj.transform.parent = parent_obj.transform;
        Destroy(highlight_obj, 3f);
    }
}
