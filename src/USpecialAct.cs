/*
 * Hides the assigned selection sprite object as soon as this component awakes.
 */
using UnityEngine;

public class USpecialAct : MonoBehaviour
{
    public GameObject SelectSpriteObject;

    void Awake()
    {
        Init();
    }

    void Update()
    {

    }

    void Init()
    {

        // Called from Awake, so it is hidden before any Start or Update.
        NGUITools.SetActive(SelectSpriteObject, false);
    }
}
