/*
 * Drives one gamble box on screen by swapping its closed, open and open-with-item child objects,
 * moving it with its own TweenPosition, and passing item display to the UGamebleItem it holds.
 * Init shows the open box and schedules InsertItem after 1 second. InsertItem then schedules
 * CloseBox 0.5 seconds later, so the item drops in and the lid shuts. Later calls move the box
 * (ToCenter, ToSplit, ToSplitLeftRight) and reveal it with ShowItem. The split moves schedule
 * EndShake after 0.3 seconds to turn the collider back on.
 */
using UnityEngine;
using Protocol;

public class UGamebleBox : MonoBehaviour
{
    public bool IsBaseBox = false;
    public  GameObject Close_Obj;
    public  GameObject Open_Obj;
    public  GameObject OpenItem_Obj;
    public UGamebleItem GamebleItem;

    /// <summary>
    /// Filled in Awake from the TweenPosition set up in the editor; Tween_Default_To is what
    /// ToSplit tweens back to.
    /// </summary>
    private Vector3  Tween_Default_From;
    private Vector3  Tween_Default_To;
    /// <summary>
    /// Local position at Awake, so Init can put the box back in the same place whatever earlier
    /// tweens did.
    /// </summary>
    private Vector3  Default_Position;

    public bool IsOpend{get;set;}

	void Awake() {
        Default_Position = this.transform.localPosition;
        TweenPosition tmpPos = GetComponent<TweenPosition>();
        // Without a TweenPosition the two tween endpoints keep their default zero vectors.
        if (null == tmpPos)
            return;

        Tween_Default_From = tmpPos.from;
        Tween_Default_To = tmpPos.to;
	}

    public void Init(GameStageSummonItem item)
    {
        NGUITools.SetActive(Close_Obj,false);
        NGUITools.SetActive(Open_Obj, true);
        NGUITools.SetActive(OpenItem_Obj, false);
        this.transform.localPosition = Default_Position;
        GamebleItem.Init(item);
        // Clicks stay blocked until EndShake runs at the end of a split move.
        EnableCollider(false);
        // Invoke finds the method by its name string, so renaming InsertItem or CloseBox breaks
        // the timed chain.
        Invoke("InsertItem", 1.0f);
    }

    public void RemoveEffect()
    {
        GamebleItem.RemoveEffect();
    }

    public void InsertItem()
    {
        GamebleItem.InsertItem();
        Invoke("CloseBox", 0.5f);
    }

    public void CloseBox()
    {
        NGUITools.SetActive(Close_Obj, true);
        NGUITools.SetActive(Open_Obj, false);
        NGUITools.SetActive(OpenItem_Obj, false);
    }

    public void ShowItem(bool clicked, GameStageSummonItem item)
    {
        NGUITools.SetActive(Close_Obj, false);
        NGUITools.SetActive(Open_Obj, true);
        // OpenItem_Obj appears only for the clicked box; every box still hands its item to
        // GamebleItem below.
        NGUITools.SetActive(OpenItem_Obj, clicked);
        if (clicked)
        {
            var tpos = GetComponent<TweenPosition>();
            if (null != tpos)
            {
                // Stops the running box tween, such as the PingPong bob started by OnClickBox, so
                // the picked box holds still while its item is revealed.
                tpos.enabled = false;
            }

            var item_tween = OpenItem_Obj.GetComponent<TweenScale>();
            if (null != item_tween)
            {
                // Rewinds the scale tween so it plays from its start on every reveal.
                item_tween.ResetToBeginning();
                item_tween.Toggle();
            }
        }
        GamebleItem.SetGamebleItem(item);
        GamebleItem.ShowItem(clicked);
    }

    public void EnableCollider(bool b)
    {
        // Boxes without a collider are skipped.
        if (null != collider)
        {
            collider.enabled = b;
        }
    }

    public void EndShake()
    {
        EnableCollider(true);
    }

    public void ToCenter()
    {
        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.style = UITweener.Style.Once;
            tpos.from = this.transform.localPosition;
            var tmppos = this.transform.localPosition;
            // Only x changes, so boxes slide horizontally to the middle and keep their height; for
            // example (-250, 40) tweens to (0, 40).
            tmppos.x = 0;
            tpos.to = tmppos;
            tpos.duration = 0.5f;
            tpos.ResetToBeginning();
            tpos.Toggle();
        }
    }

    public void ToSplit()
    {
        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.style = UITweener.Style.Once;
            tpos.from = this.transform.localPosition;
            // Goes back to the editor-set end point captured in Awake, spreading the boxes apart
            // again.
            tpos.to = Tween_Default_To;
            tpos.duration = 0.3f;
            tpos.ResetToBeginning();
            tpos.Toggle();
            // The delay matches the 0.3-second tween, so clicks come back only once the box has
            // arrived.
            Invoke("EndShake", 0.3f);
        }
    }

    public void ToSplitLeftRight(bool left)
    {
        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.from = this.transform.localPosition;
            var tmppos = this.transform.localPosition;
            if (left)
                tmppos.x -=  250;
            else
                tmppos.x +=  250;

            tpos.style = UITweener.Style.Once;
            tpos.to = tmppos;
            tpos.duration = 0.3f;
            tpos.ResetToBeginning();
            tpos.Toggle();
            Invoke("EndShake", 0.3f);
        }
    }

    public void OnClickBox()
    {
        var tpos = GetComponent<TweenPosition>();
        if (null != tpos)
        {
            tpos.from = transform.localPosition;
            // PingPong between the current spot and 15 units higher, at 0.05 seconds a leg, keeps
            // bobbing until ShowItem disables the tween.
            tpos.to = transform.localPosition + new Vector3(0.0f, 15.0f, 0.0f);
            tpos.style = UITweener.Style.PingPong;
            tpos.duration = 0.05f;
            tpos.ResetToBeginning();
            tpos.Toggle();
        }
    }
}
