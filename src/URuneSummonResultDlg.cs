/*
 * Plays the rune summon result sequence. SetInfo resets the dialog and sends a lottery request for
 * the chosen price, ResultRenuBoxOpen stores the six rune counts and starts a spin, and Update
 * turns the rotation object until it has gone three full turns. When the spin ends, the six
 * position tweens replay from their start. When the blue tween's handler runs forward, it hides
 * the waiting message and starts the effect fade, and the fade's handler swaps the effect panel
 * for the result panel and close button. Init runs from Awake and must cache labels and tweens
 * before SetInfo or the handlers use them.
 */
using UnityEngine;
using System;

public class URuneSummonResultDlg : MonoBehaviour
{
    /// <summary>
    /// Shown only while the character tutorial is at the rune-result close step; see
    /// SetTutorialButtonCheck.
    /// </summary>
    public GameObject Tutorial;
    /// <summary>
    /// Prefab instanced under this dialog when the result panel appears, and destroyed three
    /// seconds later.
    /// </summary>
    public GameObject Effect;
    public GameObject CloseButtonObject;
    public GameObject DelayMessageLabelObject;
    public GameObject ResultMessageLabelObject;
    /// <summary>
    /// Rotated around Z during the spin; while it is unassigned, the spin never advances and the
    /// rune tweens never start.
    /// </summary>
    public GameObject RuneRotationObjec;
    public GameObject BlueRuneSpriteObject;
    public GameObject GoldRuneSpriteObject;
    public GameObject GreenRuneSpriteObject;
    public GameObject GreyRuneSpriteObject;
    public GameObject PurpleRuneSpriteObject;
    public GameObject RedRuneSpriteObject;
    /// <summary>
    /// Holds the TweenAlpha and UIPanel used for the fade; SetInfo sets the panel alpha back to 1
    /// before each run.
    /// </summary>
    public GameObject EffectPanelObject;
    public GameObject ResultPanelObject;

    /// <summary>
    /// Price row passed to SetInfo; its ID goes into the lottery request, and a null price sends no
    /// request.
    /// </summary>
    private DBC_Lottery_Price CurrentPrice;


    /// <summary>
    /// Rune counts from the last ResultRenuBoxOpen call, written into the matching name labels.
    /// </summary>
    private int BlueRune;
    private int RedRune;
    private int GreenRune;
    private int PurpleRune;
    private int GreyRune;
    private int GoldRune;
    
    /// <summary>
    /// Filled by Init from child labels with exactly these names; each stays null if no child has
    /// that name.
    /// </summary>
    private UILabel BlueRuneNameLabel;
    private UILabel GoldRuneNameLabel;
    private UILabel GreenRuneNameLabel;
    private UILabel GreyRuneNameLabel;
    private UILabel PurpleRuneNameLabel;
    private UILabel RedRuneNameLabel;

    /// <summary>
    /// Despite the names, these are the TweenPosition components on the rune sprite objects, not on
    /// the labels.
    /// </summary>
    private TweenPosition BlueRuneNameTween;
    private TweenPosition GoldRuneNameTween;
    private TweenPosition GreenRuneNameTween;
    private TweenPosition GreyRuneNameTween;
    private TweenPosition PurpleRuneNameTween;
    private TweenPosition RedRuneNameTween;
    private TweenAlpha EffectAlphaTween;

    private UIPanel EffectPanel;

    /// <summary>
    /// Spin rate in degrees per second. With LimitRoate at 360 * 3 = 1080, a spin lasts 1080 / 360
    /// = 3 seconds, e.g. about 180 frames at 60 fps, each adding 6 degrees.
    /// </summary>
    float RotateSpeed = 360.0f;
    /// <summary>
    /// Degrees turned so far in the current spin; SetInfo resets it to 0.
    /// </summary>
    private float DeltaRotate = 0.0f;
    private float LimitRoate = (360.0f*3.0f);

    /// <summary>
    /// True only between ResultRenuBoxOpen and the end of the spin; UpdateProgress does nothing
    /// while it is false.
    /// </summary>
    private bool StartDelay = false;
    void Awake()
    {
        Init();
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Drives the spin every frame; it has no effect until StartDelay is set.
        UpdateProgress();
	}

    /// <summary>
    /// Runs once from Awake. Passing true to GetComponentsInChildren also finds labels under panels
    /// that start hidden. Four labels get fixed UI-table text and six are cached for the counts;
    /// other names are ignored, and if two children share a cached name, the later one wins.
    /// </summary>
    void Init()
    {
        UILabel[] labels = base.GetComponentsInChildren<UILabel>(true);

        for (int i = 0; i < (int)labels.Length; i = i + 1)
        {
            switch (labels[i].name)
            {
                case "DelayMessageLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.RUNE_TEXT_02);
                    break;

                case "ResultMessageMessageLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.RUNE_TEXT_09);
                    break;

                case "CloseButtonLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.RUNE_BUTTON_06);
                    break;

                case "BonusDescLabel":
                    labels[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_95);
                    break;
                case "BlueRuneNameLabel":
                    BlueRuneNameLabel = labels[i];
                    break;

                case "GoldRuneNameLabel":
                    GoldRuneNameLabel = labels[i];
                    break;

                case "GreenRuneNameLabel":
                    GreenRuneNameLabel = labels[i];
                    break;

                case "GreyRuneNameLabel":
                    GreyRuneNameLabel = labels[i];
                    break;

                case "PurpleRuneNameLabel":
                    PurpleRuneNameLabel = labels[i];
                    break;

                case "RedRuneNameLabel":
                    RedRuneNameLabel = labels[i];
                    break;
            }
        }

        // Each rune sprite object is expected to carry a TweenPosition whose from value is the
        // sprite's start position.
        BlueRuneNameTween = BlueRuneSpriteObject.GetComponent<TweenPosition>();
        GoldRuneNameTween = GoldRuneSpriteObject.GetComponent<TweenPosition>();
        GreenRuneNameTween = GreenRuneSpriteObject.GetComponent<TweenPosition>();
        GreyRuneNameTween = GreyRuneSpriteObject.GetComponent<TweenPosition>();
        PurpleRuneNameTween = PurpleRuneSpriteObject.GetComponent<TweenPosition>();
        RedRuneNameTween = RedRuneSpriteObject.GetComponent<TweenPosition>();
        EffectAlphaTween = EffectPanelObject.GetComponent<TweenAlpha>();


        EffectPanel = EffectPanelObject.GetComponent<UIPanel>();
        
        // Starting layout: the effect panel and waiting message are shown, while the result panel,
        // result message and close button stay hidden until the fade finishes.
        NGUITools.SetActive(EffectPanelObject, true);
        NGUITools.SetActive(ResultPanelObject, false);
        NGUITools.SetActive(DelayMessageLabelObject, true);
        NGUITools.SetActive(ResultMessageLabelObject, false);
        NGUITools.SetActive(CloseButtonObject, false);
        
        SetTutorialButtonCheck();
    }

    /// <summary>
    /// Call this for each new summon. It moves every rune sprite back to its tween start and stops
    /// all seven tweens, so a result from an earlier run cannot show through. It then restores the
    /// waiting layout and sends the request. Rotation progress is cleared and StartDelay is false,
    /// so nothing spins until ResultRenuBoxOpen is called.
    /// </summary>
    public void SetInfo(DBC_Lottery_Price currentPrice)
    {
        if (BlueRuneSpriteObject != null && BlueRuneNameTween != null)
        {
            BlueRuneSpriteObject.transform.localPosition = BlueRuneNameTween.from;
        }

        if (GoldRuneSpriteObject != null && GoldRuneNameTween != null)
        {
            GoldRuneSpriteObject.transform.localPosition = GoldRuneNameTween.from;
        }
        if (GreenRuneSpriteObject != null && GreenRuneNameTween != null)
        {
            GreenRuneSpriteObject.transform.localPosition = GreenRuneNameTween.from;
        }
        if (GreyRuneSpriteObject != null && GreyRuneNameTween != null)
        {
            GreyRuneSpriteObject.transform.localPosition = GreyRuneNameTween.from;
        }
        if (PurpleRuneSpriteObject != null && PurpleRuneNameTween != null)
        {
            PurpleRuneSpriteObject.transform.localPosition = PurpleRuneNameTween.from;
        }
        if (RedRuneSpriteObject != null && RedRuneNameTween != null)
        {
            RedRuneSpriteObject.transform.localPosition = RedRuneNameTween.from;
        }

        // Restores full opacity in case the previous run's fade lowered it.
        if (EffectPanel != null)
        {
            EffectPanel.alpha = 1.0f;
        }

        // Disabled so the tweens do not play during the wait; UpdateProgress restarts them when
        // the spin ends.
        BlueRuneNameTween.enabled = false;
        GoldRuneNameTween.enabled = false;
        GreenRuneNameTween.enabled = false;
        GreyRuneNameTween.enabled = false;
        PurpleRuneNameTween.enabled = false;
        RedRuneNameTween.enabled = false;
        EffectAlphaTween.enabled = false;

        NGUITools.SetActive(EffectPanelObject, true);
        NGUITools.SetActive(ResultPanelObject, false);
        NGUITools.SetActive(DelayMessageLabelObject, true);
        NGUITools.SetActive(ResultMessageLabelObject, false);
        NGUITools.SetActive(CloseButtonObject, false);

        CurrentPrice = currentPrice;
        if (CurrentPrice != null)
        {
             GameNetSendWrapperManager.Get.SendLotteryRune(CurrentPrice.ID);
        }

        this.DeltaRotate = 0.0f;

        this.StartDelay = false;

        // Started at request time, so it covers the wait and the spin.
        GameSoundManager.Get.Play("UI_RuneSummons", false);
    }

    /// <summary>
    /// Takes the six counts in the order blue, red, green, purple, grey, gold, which differs from
    /// the field order; swapping arguments shows counts on the wrong runes. It reasserts the
    /// waiting layout, starts the spin and fills the labels, so the text is ready before the
    /// sprites move.
    /// </summary>
    public void ResultRenuBoxOpen(int blueRune, int redRune, int greenRune, int purpleRune, int greyRune, int goldRune)
    {

        BlueRune = blueRune;
        RedRune = redRune;
        GreenRune = greenRune;
        PurpleRune = purpleRune;
        GreyRune = greyRune;
        GoldRune = goldRune;

        NGUITools.SetActive(EffectPanelObject, true);
        NGUITools.SetActive(ResultPanelObject, false);
        NGUITools.SetActive(DelayMessageLabelObject, true);
        NGUITools.SetActive(ResultMessageLabelObject, false);

        // The spin starts on the next Update. DeltaRotate is not cleared here, so it continues
        // from whatever SetInfo left, which is 0 after a fresh SetInfo.
        this.StartDelay = true;

        // The gold label's text comes from a UI-table format string with GoldRune as its first
        // argument; the other five labels show the bare number, e.g. 3 becomes "3".
        Global.UISetLabelText(GoldRuneNameLabel, string.Format(Global.GetUITableString(Type_UIText.RUNE_TEXT_05), GoldRune));
        Global.UISetLabelText(BlueRuneNameLabel, BlueRune.ToString());
        Global.UISetLabelText(GreenRuneNameLabel, GreenRune.ToString());
        Global.UISetLabelText(GreyRuneNameLabel, GreyRune.ToString());
        Global.UISetLabelText(PurpleRuneNameLabel, PurpleRune.ToString());
        Global.UISetLabelText(RedRuneNameLabel, RedRune.ToString());
    }
    /// <summary>
    /// Adds RotateSpeed * deltaTime each frame and applies the total as a negative Z angle. Once
    /// the total reaches LimitRoate, the angle is set to exactly -1080 so a long last frame cannot
    /// overshoot. StartDelay is then cleared, so this branch runs once per spin, and all six
    /// position tweens restart from their beginning.
    /// </summary>
    void UpdateProgress()
    {
        if (this.StartDelay == true)
        {
            // Without the rotation object, the spin stays pending and the tweens never start.
            if (null == RuneRotationObjec)
            {
                return;
            }

            this.DeltaRotate += (this.RotateSpeed * Time.deltaTime);

            if (this.LimitRoate > this.DeltaRotate)
            {
                RuneRotationObjec.transform.rotation = Quaternion.Euler(0, 0, (-this.DeltaRotate));
            }
            else
            {
                RuneRotationObjec.transform.rotation = Quaternion.Euler(0, 0, (-this.LimitRoate));
                
                this.StartDelay = false;

                this.BlueRuneNameTween.ResetToBeginning();
                this.GoldRuneNameTween.ResetToBeginning();
                this.GreenRuneNameTween.ResetToBeginning();
                this.GreyRuneNameTween.ResetToBeginning();
                this.PurpleRuneNameTween.ResetToBeginning();
                this.RedRuneNameTween.ResetToBeginning();

                this.BlueRuneNameTween.PlayForward();
                this.GoldRuneNameTween.PlayForward();
                this.GreenRuneNameTween.PlayForward();
                this.GreyRuneNameTween.PlayForward();
                this.PurpleRuneNameTween.PlayForward();
                this.RedRuneNameTween.PlayForward();
            }
        }
    }
    /// <summary>
    /// Only hides the dialog; its state is reset on the next SetInfo.
    /// </summary>
    public void OnClose()
    {
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Public so a tween can name it as a callback. When the blue tween is playing forward, it
    /// hides the waiting message and restarts the effect fade from the beginning; of the six rune
    /// tweens, only this handler moves the sequence on.
    /// </summary>
    public void TweenBule()
    {
        if (this.BlueRuneNameTween == null)
        {
            return;
        }

        if (this.BlueRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            NGUITools.SetActive(DelayMessageLabelObject, false);
            this.EffectAlphaTween.ResetToBeginning();
            this.EffectAlphaTween.PlayForward();
        }
    }
    public void TweenGold()
    {
        if (this.GoldRuneNameTween == null)
        {
            return;
        }

        if (this.GoldRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            
        }
    }
    public void TweenGreen()
    {
        if (this.GreenRuneNameTween == null)
        {
            return;
        }

        if (this.GreenRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            
        }
    }
    public void TweenGrey()
    {
        if (this.GreyRuneNameTween == null)
        {
            return;
        }

        if (this.GreyRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            
        }
    }
    public void TweenPurple()
    {
        if (this.PurpleRuneNameTween == null)
        {
            return;
        }

        if (this.PurpleRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            
        }
    }
    public void TweenRed()
    {
        if (this.RedRuneNameTween == null)
        {
            return;
        }

        if (this.RedRuneNameTween.direction == AnimationOrTween.Direction.Forward)
        {
            
        }
    }

    /// <summary>
    /// When the fade is playing forward, the effect panel gives way to the result panel, result
    /// message and close button. A copy of Effect is also added as a child and destroyed after 3
    /// seconds.
    /// </summary>
    public void TweenEffectAlpha()
    {
        if (this.EffectAlphaTween == null)
        {
            return;
        }

        if (this.EffectAlphaTween.direction == AnimationOrTween.Direction.Forward)
        {
            NGUITools.SetActive(EffectPanelObject, false);
            NGUITools.SetActive(ResultPanelObject, true);
            NGUITools.SetActive(ResultMessageLabelObject, true);
            NGUITools.SetActive(CloseButtonObject, true);   
        
            UnityEngine.Object.Destroy(NGUITools.AddChild(this.gameObject, Effect), 3.0f);
        }
    }

    /// <summary>
    /// Shows Tutorial only when the character tutorial state is RUNE_RESULT_DLG_CLOSE and hides it
    /// otherwise. Init calls this once from Awake, so a later state change needs another call.
    /// </summary>
    public void SetTutorialButtonCheck()
    {
        if (GameCharacterTutorial.Get.TutorialState == eCharTutorialState.RUNE_RESULT_DLG_CLOSE)
        {
            NGUITools.SetActive(Tutorial, true);
        }
        else
        {
            NGUITools.SetActive(Tutorial, false);
        }

    }
}
