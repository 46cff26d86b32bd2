/*
 * Shows one reward icon with its count, spins an optional loop sprite every frame, and hides
 * itself when closed.
 */
using UnityEngine;

public class EveryDayLoginTake : MonoBehaviour {

    public GameObject ItemSprite;
    public GameObject NumberLabel;

    public GameObject LoopSpriteObject;

    /// <summary>
    /// Degrees per second around z, scaled by Time.deltaTime; at 72 one full turn takes five
    /// seconds.
    /// </summary>
    private float RotateSpeed = 72.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        EffectUpdate();
	}

    void Init()
    { 
    
    }

    public void SetInfo(string itemName, int itemNumber)
    {
        UISprite spriteObj = ItemSprite.GetComponent<UISprite>();
        UILabel numberObj = NumberLabel.GetComponent<UILabel>();

        spriteObj.spriteName = itemName;
        // For example, 5 shows as "x5".
        numberObj.text = "x" + itemNumber .ToString();
    }

    void EffectUpdate()
    {
        if (null == LoopSpriteObject)
            return;

        LoopSpriteObject.transform.Rotate(0.0f, 0.0f, -RotateSpeed * Time.deltaTime);        
    }

    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

}
