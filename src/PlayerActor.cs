/*
 * Drives a player actor. It hooks EasyTouch events so that a touch on the MoveCollider layer drags
 * the actor along x between two camera-child markers, and any other touch fires through
 * Global.AttributeInfo.OnShot. Movement pans the main camera by the ratio move_rate, and animation
 * goes through SetAni, which writes the Animator's integer "State". Init must run first: it sets
 * IsGameScene, caches the marker positions, adds skill components for a non-AI actor, and ends in
 * StartWave (directly or after the talk turn-around), which clears MoveSkip and ShotSkip. Outgoing
 * damage is built in Damage and sent by SendDamage; incoming damage passes shield charges and
 * immortality in OnDamage before reducing HP.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerActor : MonoBehaviour
{

    /// <summary>
    /// SetAni writes these numeric values into the Animator's integer "State". STAND starts at 1
    /// and the rest follow in order, so reordering members changes the stored integers.
    /// </summary>
    public enum State
    {
        STAND = 1,
        MOVE,   //2
        HIT,    //3
        ATTACK, //4
        VICTORY,    //5
        DEFEAT, //6
        DANCE,  //7
        OPENING,    //8
        STAND_IDLE, //9
        SKILL_READY,    //10
        SKILL_FIRE, //11
        SKILL_RETURN,   //12
        TALK,   //13
    }

    /////////////////////////////////////////////////////////////////////////////////
    // member variables
    /////////////////////////////////////////////////////////////////////////////////
    protected Animator Anim = null;
    protected PlayerSkill skill_info = null;
    /// <summary>
    /// JoystickStart sets this and JoystickEnd clears it. While it is true, TouchStart never turns
    /// a MoveCollider touch into a drag.
    /// </summary>
    protected bool Joystick_Touch = false;
    /// <summary>
    /// While true, Update counts ImortalTime down to zero, and OnDamage and OnNoHitEffectDamage
    /// skip the HP loss. Init clears it and OnRelayStart sets it.
    /// </summary>
    public bool imortal = true;
    public float ImortalTime = 0f;

    /// <summary>
    /// Holds the Time.time of the last Reload; IsReload measures the reload window from it.
    /// Starting at -99 makes the first IsReload check report "not reloading": with a 1.5 s reload
    /// at Time.time 0, 0 &lt; 1.5 - 99 is false.
    /// </summary>
    protected float PreShotTime = -99f;

    public bool AutoAttack = false;
    /// <summary>
    /// A percentage. AutoTargeting succeeds when Random.Range(0, 10000) is at most
    /// RateInAutoTargeting * 100; with 70, rolls 0..7000 pass, about 70%.
    /// </summary>
    public int RateInAutoTargeting = 70;    // default : 0.7
    public GameObject AutoTarget = null;
    /// <summary>
    /// A failed auto-target roll sets this to one second. It only counts down in Update while
    /// AutoAttack is true, and while it is positive AutoTargeting yields no target.
    /// </summary>
    protected float AutoTargetPenaltyTime = 0f;

    private GameObject ShieldEffect = null;

    /// <summary>
    /// Backing store for Shield_Count; write it through the property so the shield effect is
    /// despawned when it reaches zero.
    /// </summary>
    protected int Shield_Value = 0;

    /// <summary>
    /// Set by Init. When false, Update stops after the auto-target penalty countdown, so
    /// immortality, victory, scripted moves and HP restore are all frozen.
    /// </summary>
    protected bool IsGameScene = false;

    /// <summary>
    /// bVictory turns on the per-frame victory move and camera zoom in Update. SetAni(VICTORY)
    /// fills the three fields below it: target position, speed and zoom timer.
    /// </summary>
    private bool bVictory = false;
    private Vector3 Victory_Position;
    private float Victory_Move_Speed = 0f;
    private float Victory_ZoominTime = 0f;

    /// <summary>
    /// World positions of the camera children "PlayerStartPosition" and "PlayerEndPostion",
    /// captured in Init. The drag and button handlers re-read the markers instead of using these.
    /// </summary>
    protected Vector3 start_pos;
    protected Vector3 end_pos;

    /// <summary>
    /// Ratio of player travel to camera travel, filled by CalcRate. Touch, button and joystick
    /// moves divide the player's x delta by it to pan the camera; UpdateMove multiplies the
    /// camera's x delta by it to move the player.
    /// </summary>
    protected float move_rate;

    /// <summary>
    /// Maps an EasyTouch finger index to true when that finger is dragging the actor and to false
    /// when it fired. TouchStart lets at most two fingers in.
    /// </summary>
    protected Dictionary<int, bool> Touch_Infos = new Dictionary<int, bool>();

    /////////////////////////////////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////
    // interface
    /////////////////////////////////////////////////////////////////////////////////
    public Animator GetAnim()
    {
        return Anim;
    }

    public PlayerSkill GetSkill()
    {
        return skill_info;
    }

    /// <summary>
    /// Assigned by InitCharacterSkillItem only when the character's Special_Skill id resolves to a
    /// skill attribute; otherwise it stays null and DestroySkill skips it.
    /// </summary>
    public PlayerGaugeSkill gauge_skill
    {
        get;
        set;
    }

    public PlayerGaugeSkill GetGaugeSkill()
    {
        return gauge_skill;
    }

    /// <summary>
    /// Setting zero or less also despawns ShieldEffect. OnDamage spends one charge per hit, and
    /// StartWave refills the charges.
    /// </summary>
    protected int Shield_Count
    {
        get { return Shield_Value; }
        set {
            Shield_Value = value;
            if(Shield_Value <= 0)
            {
                if(null != ShieldEffect)
                {
                    GameParticleManager.Get.Despawner(ShieldEffect);
                    ShieldEffect = null;
                }
            }
        }
    }

    /// <summary>
    /// When this is null, IsReload always answers true, so OnShot refuses every shot, and Reload
    /// logs and returns.
    /// </summary>
    public DBC_Attribute_Weapon EquipWeapon
    {
        get;
        set;
    }

    /// <summary>
    /// Init reads this through InitPlayerSound, OnVictoriaGauage and InitCharacterSkillItem, so it
    /// must be assigned before Init runs.
    /// </summary>
    public DBC_Attribute_Char Attribute
    {
        get;
        set;
    }

    /// <summary>
    /// While true, touch drags, button moves and fire touches are all ignored. Init sets it,
    /// StartWave clears it except on stage table 15, and the talk rotation keeps forcing it true.
    /// </summary>
    public bool MoveSkip
    {
        get;
        set;
    }

    /// <summary>
    /// While true, OnShot returns false and AutoTargeting yields no target.
    /// </summary>
    public bool ShotSkip
    {
        get;
        set;
    }

    public float GetMoveRate()
    {
        return move_rate;
    }

    public float Pre_LootEffect_Time
    {
        get;
        set;
    }

    protected bool bSpecial_Mode = false;   // default : false
    /// <summary>
    /// Tells the tutorial manager that the special skill ended or started before storing the flag;
    /// Init resets the flag directly without that notification.
    /// </summary>
    public virtual void SetSpecialMode(bool b)
    {
        if (false == b)
        {
            GameTutorialManager.Get.SetSpecialSkillEnd();
        }
        else
        {
            GameTutorialManager.Get.SetSpeclaiSkillStart();
        }

        bSpecial_Mode = b;
    }

    public bool IsSpecialMode()
    {
        return bSpecial_Mode;
    }

    /// <summary>
    /// Selects the branch in Init. An AI actor gets no PlayerSkill, no gauge skill and no reload
    /// UI, and is placed at the start marker with a name label.
    /// </summary>
    public bool bAI
    {
        get;
        set;
    }

    /// <summary>
    /// Set from Init's argument. StartWave uses it to give relay players no shield charges.
    /// </summary>
    public bool Is_Relay_Player
    {
        get;
        set;
    }

    /// <summary>
    /// Pooled label spawned for an AI actor in Init and returned to the pool by DestoryNameUI.
    /// </summary>
    public GameObject AI_NameUI = null;

    /// <summary>
    /// Artifact HP_Restore amount read in Init; a nonzero value makes Update call UpdateArtifactHP.
    /// </summary>
    private int HP_Restore_Value = 0;
    private float Restore_Elasped_Time = 0;
    /////////////////////////////////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////
    // private
    /////////////////////////////////////////////////////////////////////////////////
    private void UpdateArtifactHP()
    {
        // Accumulates frame time and adds HP_Restore_Value once at least five seconds have built
        // up. The timer goes back to zero rather than subtracting five, so any overshoot is
        // dropped; at a steady 0.02 s per frame that is one heal every 250 frames.
        Restore_Elasped_Time += Time.deltaTime;
        if(Restore_Elasped_Time >= 5.0f)
        {
            Global.AttributeInfo.SetHPPlus(HP_Restore_Value);
            Restore_Elasped_Time = 0f;
        }
    }
    /////////////////////////////////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////
    void OnEnable()
    {
        // Subscribes only while the loaded level name contains "UIScene" or "Game", the same test
        // Init and OnDisable use. Cancel is routed to TouchUp, so a cancelled finger is released
        // like a lifted one.
        if(false == Application.loadedLevelName.Contains("UIScene")
          && false == Application.loadedLevelName.Contains("Game"))
        {
            return;
        }
        EasyTouch.On_TouchStart     += TouchStart;
        EasyTouch.On_TouchDown      += TouchDown;
        EasyTouch.On_TouchUp        += TouchUp;
        EasyTouch.On_Cancel         += TouchUp;
    }

    void OnDisable()
    {
        if(false == Application.loadedLevelName.Contains("UIScene")
          && false == Application.loadedLevelName.Contains("Game"))
        {
            return;
        }
        // Unsubscribes under the same scene test OnEnable used to subscribe.
        DisableTouch();
    }


    /// <summary>
    /// Forgets every tracked finger, so TouchDown and TouchUp ignore fingers until TouchStart sees
    /// them again.
    /// </summary>
    public void ClearTouch()
    {
        Touch_Infos.Clear();
    }

    /// <summary>
    /// True while an on-screen move button is held; touch start and drag handlers bail out while it
    /// is set.
    /// </summary>
    private bool IsButtonMove = false;
    public void DisableTouch()
    {
        EasyTouch.On_TouchStart -= TouchStart;
        EasyTouch.On_TouchDown -= TouchDown;
        EasyTouch.On_TouchUp -= TouchUp;
        EasyTouch.On_Cancel -= TouchUp;
    }

    void Awake()
    {
        // Rebinds shaders before anything else touches the renderers.
        Refresh_Shader(this.gameObject);
    }

    /// <summary>
    /// For every Renderer under the object, inactive ones included, this looks up the material's
    /// shader by name with Shader.Find and assigns the result back when one is found. It writes to
    /// sharedMaterial, so every other renderer using that material is affected as well.
    /// </summary>
    void Refresh_Shader(GameObject go)
    {
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material mat = renderers[i].sharedMaterial;
            if (null != mat && null != mat.shader)
            {
                string shader_name = mat.shader.name;
                Shader s = Shader.Find(shader_name);
                if (null != s)
                {
                    renderers[i].sharedMaterial.shader = s;
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Seconds since SetMove started the current scripted move; UpdateMove uses it to raise the
    /// speed.
    /// </summary>
    protected float move_elasped = 0f;
    /// <summary>
    /// Camera destination for the scripted move; only its x comes from SetMove's argument.
    /// </summary>
    private Vector3 revision_pos;

    /// <summary>
    /// Camera x on the previous UpdateMove frame, used to shift the player by the camera's frame
    /// delta. Init seeds it with the markers' midpoint and SetMove with the current camera x.
    /// </summary>
    private float pre_x_position = 0f;

    protected virtual void Update()
    {
        // The penalty countdown runs before the game-scene check, so it also advances outside game
        // scenes.
        if(true == AutoAttack)
        {
            if(AutoTargetPenaltyTime > 0f)
            {
                AutoTargetPenaltyTime -= Time.deltaTime;
            }
        }

        if (false == IsGameScene) return;

        if (true == imortal)
        {
            ImortalTime -= Time.deltaTime;

            if (ImortalTime <= 0f)
            {
                imortal = false;
            }
        }

        // While the talk turn-around is still repeating, input stays blocked even if something
        // clears MoveSkip.
        if (true == IsInvoking("RepeatTalkRotation"))
        {
            if (MoveSkip == false)
                MoveSkip = true;
        }

        if (true == bVictory)
        {
            UpdateVictoryMove();
            UpdateVictoryZoomin();
            
        }

        // Runs every frame and returns at once unless SetMove started a move.
        UpdateMove();

        if (HP_Restore_Value != 0)
        {
            UpdateArtifactHP();
        }
    }

    public void Stand()
    {
        SetAni(State.STAND);
    }

    public void OnHit()
    {
    }

    public void SetAni(State state)
    {
        // Fetches the Animator on first use, so SetAni works even before Init has cached it.
        if (null == Anim) Anim = GetComponent<Animator>();

        // Drops any pending Stand from OnShot or OnDamage, so the state set here is not
        // overwritten half a second later.
        if (IsInvoking("Stand"))
        {
            CancelInvoke("Stand");
        }

        // Once the Animator is in VICTORY, every request is ignored, VICTORY included, so the
        // setup below runs once. In SKILL_READY, only STAND and HIT requests are dropped.
        int FromState = Anim.GetInteger("State");

        #region Close

        if (FromState == (int)PlayerActor.State.VICTORY)
        {
            return;
        }
        else if (FromState == (int)PlayerActor.State.SKILL_READY)
        {
            if (state == PlayerActor.State.STAND || state == PlayerActor.State.HIT)
            {
                return;
            }
        }

        #endregion Close

        int ChangeState = (int)state;
        Anim.SetInteger("State", ChangeState);

        // Sets up the victory run: clears buffs, picks a target point, slows time, hides the
        // reload and gauge UI, drops the fence and switches the pet to its victory state.
        if (state == PlayerActor.State.VICTORY)
        {
            PlayerSkill skill = GetSkill();
            skill.buff_info.RemoveAll();
            // Target point: road position 1 with the camera's x, pushed 3 units along z and lifted
            // to 0.2 above the ground height there.
            Vector3 position = GameStageManager.Get.RoomMng.GetRoadPosition(1);
            position.x = Camera.main.transform.position.x;
            position.z = position.z + 3;
            position.y = Global.GetGround(position);
            position.y += 0.2f;

            Victory_Position = position;
            // Speed chosen to cover the distance in 0.5 s of scaled time; 4 units away gives 8
            // units per second. With timeScale at 0.3, that takes about 1.7 real seconds after
            // UpdateVictoryMove's 0.2 s delay.
            Victory_Move_Speed = (position - transform.position).magnitude / 0.5f;
            Victory_ZoominTime = 0f;
            Victory_Elasped = 0f;

            // Detaches from the camera so the victory zoom moves the camera without carrying the
            // actor along.
            transform.parent = null;
            // Slow motion lasts until UpdateVictoryZoomin gets the camera to its end point and
            // sets timeScale back to 1.
            Time.timeScale = 0.3f;

            bVictory = true;

            HideReload();

            GameStageManager.Get.RoomMng.EnableFence(false);

            if (null != GameStageManager.Get.Pet_Actor)
            {
                GameStageManager.Get.Pet_Actor.ChangeState(eState.PET_VICTORY, 0);
            }

            transform.rotation = Quaternion.identity;

            GameObject ui_game_root = GameObject.Find("UIGameRoot");
            if (null != ui_game_root)
            {
                UVictoriaGauage gauge = ui_game_root.GetComponentInChildren<UVictoriaGauage>();
                if (null != gauge)
                {
                    NGUITools.SetActive(gauge.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Outside scenes whose name contains "UIScene" or "Game", this only clears IsGameScene, which
    /// keeps Update idle.
    /// </summary>
    public virtual void Init(bool relay = false)
    {
        if (false == Application.loadedLevelName.Contains("UIScene")
           && false == Application.loadedLevelName.Contains("Game"))
        {
            IsGameScene = false;
            return;
        }

        ////////////////////////////////////////////

        Is_Relay_Player = relay;

        IsGameScene = true;
        bSpecial_Mode = false;

        Anim = GetComponent<Animator>();

        // Both marker lookups assume the main camera has these children; every drag handler
        // repeats the same lookups.
        GameObject player_start = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject player_end = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");

        start_pos = player_start.transform.position;
        end_pos = player_end.transform.position;

        AutoAttack = false;
        AutoTarget = null;

        // A player actor gets a PlayerSkill, is centred between the markers and is parented to the
        // camera, so camera pans carry it along.
        if (false == bAI)
        {
            skill_info = gameObject.AddComponent<PlayerSkill>();
            skill_info.Init();

            // This local shadows the field; it is the markers' midpoint. Markers at x -2 and 2 put
            // the actor at x 0, with the start marker's y and z.
            Vector3 start_pos = (this.start_pos + this.end_pos) / 2;
            pre_x_position = start_pos.x;

            transform.position = new Vector3(start_pos.x, player_start.transform.position.y, player_start.transform.position.z);
            transform.parent = Camera.main.transform;

            OnVictoriaGauage();
            InitCharacterSkillItem();
        }
        else
        {
            // An AI actor stands at the start marker with an appear effect and sound, and gets a
            // name label 1.1 units above it, parented so it follows.
            transform.position = this.start_pos;
            GameParticleManager.Get.Spawner("Friend_Appear", this.start_pos);
            GameSoundManager.Get.Play("StoreItem_Friend", false);

            Transform Trans = GamePoolManager.Get.GameItemPool.Spawn("FriendName");
            if (null != Trans)
            {
                AI_NameUI = Trans.gameObject;
                Vector3 pos = transform.position;
                pos.y = pos.y + 1.1f;
                AI_NameUI.transform.position = pos;
                AI_NameUI.transform.parent = transform;
            }

            SetTransparency();
        }

        GameSoundManager.Get.InitPlayerSound(Attribute);

        // Input stays blocked until StartWave clears these flags, either directly for relay or AI
        // or after the talk rotation finishes.
        MoveSkip = true;
        ShotSkip = true;

        bVictory = false;

        // A fresh non-AI player turns 180 degrees to face the camera, plays TALK, and 0.2 s later
        // starts the turn-back; a relay player starts the wave straight away. An AI actor only
        // stands and never calls StartWave here.
        if (false == bAI)
        {
            if(false == relay)
            {
                Quaternion q = Quaternion.identity;
                q.eulerAngles = new Vector3(0, 180, 0);
                transform.rotation = q;

                SetAni(State.TALK);
                Invoke("StartTalk", 0.2f);
            }
            else
            {
                Stand();
                StartWave();
            }
        }
        else
        {
            Stand();
        }

        // The artifact value is truncated to int; zero turns periodic healing off.
        HP_Restore_Value = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.HP_Restore, 0.0f);
        Restore_Elasped_Time = 0f;

        ImortalTime = 0f;
        imortal = false;
        Pre_LootEffect_Time = 0f;
    }

    private GameObject TalkBox = null;
    protected float Move_OffSet = 0f;
    private float Victory_Elasped = 0f;

    public virtual void StartTalk()
    {
        // The first call comes after one second, then repeats every 0.01 s, which in practice
        // means about once per frame.
        InvokeRepeating("RepeatTalkRotation", 1f, 0.01f);
    }

    private float Rot_delta_Time = 0f;

    /// <summary>
    /// Turns the actor from 180 degrees back to identity over about half a second, since the lerp
    /// factor grows by twice the frame time. When the Euler angles compare equal to zero, it
    /// returns the talk box to the pool, stops repeating, stands and starts the wave.
    /// </summary>
    private void RepeatTalkRotation()
    {
        if (MoveSkip == false)
            MoveSkip = true;

        Quaternion q = Quaternion.identity;
        q.eulerAngles = new Vector3(0, 180, 0);

        Rot_delta_Time += Time.deltaTime * 2.0f;
        transform.rotation = Quaternion.Lerp(q, Quaternion.identity, Rot_delta_Time);

        if (transform.rotation.eulerAngles == Vector3.zero)
        {
            if(null != TalkBox)
            {
                GamePoolManager.Get.GameItemPool.Despawn(TalkBox.transform);
                TalkBox = null ;
            }

            CancelInvoke("RepeatTalkRotation");

            Stand();
            StartWave();
        }
    }

    /// <summary>
    /// Detaches from the camera and blocks input; PlayPlayer re-parents to the camera and unblocks
    /// it.
    /// </summary>
    public virtual void SkipPlayer()
    {
        transform.parent = null;

        MoveSkip = true;
        ShotSkip = true;
    }

    public virtual void PlayPlayer()
    {
        transform.parent = Camera.main.transform;

        MoveSkip = false;
        ShotSkip = false;
    }

    public virtual void StartWave()
    {
        // On stage table 15, the actor returned by Global.PlayerActor() is kept blocked and this
        // instance's flags are left alone. Every other stage unblocks this actor.
        if (GameStageManager.Get.GetStageData().StageTableName == 15)
        {
            PlayerActor player = Global.PlayerActor();
            if (null != player)
            {
                player.MoveSkip = true;
                player.ShotSkip = true;
            }
        }
        else
        {
            MoveSkip = false;
            ShotSkip = false;
        }

        // Only a non-AI actor gets shields. Any old shield effect is despawned first, so repeated
        // waves never stack effects.
        if (false == bAI)
        {
            if(null != ShieldEffect)
            {
                GameParticleManager.Get.Despawner(ShieldEffect);
                ShieldEffect = null;
            }

            bool bInit = true;
            if (true == Is_Relay_Player)
            {
                bInit = false;
            }

            // Relay players start with no charges; the others get the artifact Shield value
            // truncated to int.
            if (bInit)
            {
                Shield_Count = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Shield, 0);
            }
            else
            {
                Shield_Count = 0;
            }

            // The shield effect hangs on the "HeadDummy" child when there is one, otherwise 0.5
            // units above the actor's origin, parented so it follows.
            if(Shield_Count > 0)
            {
                GameObject obj = Global.GetChild(gameObject, "HeadDummy");
                if(null != obj)
                {
                    ShieldEffect = GameParticleManager.Get.Spawner("Sheild", obj.transform.position);
                    ShieldEffect.transform.parent = obj.transform;
                }
                else
                {
                    Vector3 pos = transform.position;
                    pos.y = pos.y + 0.5f;
                    ShieldEffect = GameParticleManager.Get.Spawner("Sheild", pos);
                    ShieldEffect.transform.parent = transform;
                }
            }
        }
    }
    /////////////////////////////////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////
    public void SetTransparency()
    {
    }

    public virtual void DestroyWeapon()
    {
    }

    /// <summary>
    /// Returns the AI name label to the item pool and forgets it; calling again does nothing.
    /// </summary>
    public void DestoryNameUI()
    {
        if(null != AI_NameUI)
        {
            GamePoolManager.Get.GameItemPool.Despawn(AI_NameUI.transform);
            AI_NameUI = null;
        }
    }

    /// <summary>
    /// Tears down the weapon hook and the gauge skill before destroying the whole GameObject.
    /// </summary>
    public void PlayerDestroy()
    {
        DestroyWeapon();
        DestroySkill();
        Object.Destroy(gameObject);
    }


    /// <summary>
    /// Divides the start-to-end marker distance by the camera's first-to-last travel distance,
    /// ignoring z in both. With 20 units of camera travel and markers 4 apart, move_rate is 0.2, so
    /// a 0.5 unit player step pans the camera 2.5 units.
    /// </summary>
    public void CalcRate()
    {
        MoveCamera camera_ctrl = Camera.main.gameObject.GetComponent<MoveCamera>();
        Vector3 Pos_First = camera_ctrl.FirstPosition;
        Vector3 Pos_Last = camera_ctrl.LastPosition;

        Pos_First.z = 0f;
        Pos_Last.z = 0f;

        float distance1 = (Pos_First - Pos_Last).magnitude;

        Pos_First = start_pos;
        Pos_Last = end_pos;

        Pos_First.z = 0;
        Pos_Last.z = 0;

        float distance2 = (Pos_First - Pos_Last).magnitude;

        move_rate = distance2 / distance1;
        
    }

    /// <summary>
    /// Calls the gauge skill's own teardown, then destroys the component; the gauge_skill field is
    /// left as it is.
    /// </summary>
    public void DestroySkill()
    {
        if (null != gauge_skill)
        {
            gauge_skill.Destory();
            Object.Destroy(gauge_skill);
        }
    }

    /// <summary>
    /// Skips the gauge skill entirely when the character's Special_Skill id has no matching skill
    /// attribute.
    /// </summary>
    protected virtual void InitCharacterSkillItem()
    {
        DBC_Attribute_Skill skill_attribute = DBC_Attribute_Skill.GetById(Attribute.Special_Skill);
        if (null == skill_attribute) return;

        gauge_skill = gameObject.AddComponent<PlayerGaugeSkill>();
        gauge_skill.Init(skill_attribute);
    }

    /// <summary>
    /// Makes the actor immortal for the given seconds and, unless dmg is false, deals 1000 damage
    /// to every actor the wave manager holds.
    /// </summary>
    public virtual void OnRelayStart(float time, bool dmg = true)
    {
        ImortalTime = time;
        imortal = true;

        if (dmg == true && null != GameStageManager.Get.WaveMng && null != GameStageManager.Get.WaveMng.actorMng)
        {
            GameStageManager.Get.WaveMng.actorMng.OnAllActorDamage(1000.0f, true);
        }
    }

    /// <summary>
    /// Returns false when shooting is blocked or a reload is still running. Otherwise it plays
    /// ATTACK, queues Stand after 0.5 s, turns toward pickPos and returns true.
    /// </summary>
    public virtual bool OnShot(Vector3 pickPos, GameObject pickObj)
    {
        if (true == ShotSkip) return false;

        float remain_time = 0f;
        if (true == IsReload(ref remain_time)) return false;

        SetAni(PlayerActor.State.ATTACK);
        Invoke("Stand", 0.5f);

        Vector3 dir = pickPos - transform.position;
        Quaternion angle = Quaternion.LookRotation(dir);

        Vector3 temp_angle = angle.eulerAngles;

        // Unity reports Euler x in 0..360, where 270..360 is aiming up and 0..90 is aiming down.
        // Pitch is clamped to within 15 degrees: a target 60 degrees above (x = 300) becomes -15,
        // and one 40 below becomes 15.
        if (temp_angle.x < 0f)
        {
            temp_angle.x = 360f + temp_angle.x;
        }

        if (temp_angle.x >= 270f && temp_angle.x < 345f)
        {
            temp_angle.x = -15f;
        }
        else if (temp_angle.x > 15f && temp_angle.x <= 90)
        {
            temp_angle.x = 15f;
        }

        angle.eulerAngles = temp_angle;

        transform.rotation = angle;

        return true;
    }

    /// <summary>
    /// Reload length in seconds is the weapon's Reload_Time plus the artifact ReloadTime value,
    /// divided by 1000. For example, 1500 and -300 give 1.2 s. The sound only plays when that
    /// length is positive.
    /// </summary>
    public void Reload()
    {
        if (null == EquipWeapon)
        {
            Debug.Log("Not Weapon in PlayerActor Reload");
            return;
        }

        float artifact = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.ReloadTime, EquipWeapon.Reload_Time);

        float limit_time = ((EquipWeapon.Reload_Time + artifact) / 1000.0f);
        if (limit_time > 0.0f)
        {
            GameSoundManager.Get.PlayTime(Attribute.Reload_Sound, limit_time, false);
        }

        // Marks the start of the reload window that IsReload checks, then drives the reload UI.
        PreShotTime = Time.time;
        ReloadUI(limit_time);
    }

    /// <summary>
    /// AI actors and the Zyden, Victoria and Eri classes get no reload bar; a missing scene or
    /// UReload component also ends the call quietly.
    /// </summary>
    protected void ReloadUI(float time)
    {
        if (bAI) return;

        Type_Class type = (Type_Class)Attribute.Class;
        if (type == Type_Class.Zyden || type == Type_Class.Victoria || type == Type_Class.Eri) return;

        SceneGame scene_game = Global.GetSceneGame();
        if (null == scene_game) return;

        UReload reload = scene_game.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == reload) return;

        reload.OnReload(time);
    }

    protected void HideReload()
    {
        SceneGame scene_game = Global.GetSceneGame();
        if (null == scene_game) return;

        UReload reload = scene_game.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == reload) return;

        reload.Hide();
    }
    /// <summary>
    /// Shows the fraction of the magazine left. 3 shots of 10 bullets gives 0.3 used and 0.7 passed
    /// on; 12 shots clamps to 1 and passes 0. Magazines of one bullet or fewer get no update, which
    /// also keeps the division away from zero.
    /// </summary>
    protected void ShotCountReload(int shotcount)
    {
        if (bAI) return;

        Type_Class type = (Type_Class)Attribute.Class;
        if (type == Type_Class.Zyden || type == Type_Class.Victoria || type == Type_Class.Eri) return;

        SceneGame scene_game = Global.GetSceneGame();
        if (null == scene_game) return;

        UReload reload = scene_game.CharacterStatePanel.GetComponentInChildren<UReload>();
        if (null == reload) return;

        if (Attribute.BulletCount <= 1) return;


        float sc = (float)shotcount / (float)Attribute.BulletCount;
        sc = Mathf.Min(1.0f, sc);
        sc = 1.0f - sc;

        reload.OnShotReload(sc);
    }

    /// <summary>
    /// Random.Range(1, 100) on ints yields 1..99, so the 1.5x hit happens on 10 of 99 rolls. The
    /// roll comes before the game-over and game-end checks.
    /// </summary>
    public virtual void OnDamage(float dmg)
    {
        int rand = Random.Range(1, 100);
        if(rand <= 10)
        {
            dmg *= 1.5f;
        }

        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver)
        {
            return;
        }

        if (true == GameClearManager.Get.bGameEnd)
        {
            return;
        }

        if (false == imortal)
        {
            // One shield charge absorbs a whole hit, whatever its size, with no animation,
            // vibration or effect.
            if (Shield_Count > 0)
            {
                Shield_Count--;
                return;
            }

            // Damage is truncated to int and subtracted. At zero HP the clear manager is told the
            // player died; otherwise a hit effect is spawned on the camera's "Effect_Position"
            // child.
            Global.AttributeInfo.SetHPPlus(-(int)dmg);

            if (Global.AttributeInfo.HP <= 0)
            {
                GameClearManager.Get.OnPlayerDead();
            }
            else
            {
                GameObject char_effect_gethit = Global.GetChild(Camera.main.gameObject, "Effect_Position");
                if (null != char_effect_gethit)
                {
                    GameObject obj = GameParticleManager.Get.Spawner("Character_Gethit", char_effect_gethit.transform.position);
                    obj.transform.parent = char_effect_gethit.transform;
                }
            }

            if (true == Global.VIBRATION)
            {
                Handheld.Vibrate();
            }

            // The hit reaction and return to Stand follow even when the hit was fatal; SetAni
            // drops HIT while SKILL_READY or VICTORY is active.
            SetAni(State.HIT);

            Invoke("Stand", 0.5f);
        }
    }

    /// <summary>
    /// Takes HP with no crit roll, no shield, no animation and no effect. The death check runs even
    /// when immortality skipped the subtraction.
    /// </summary>
    public virtual void OnNoHitEffectDamage(float dmg)
    {
        if (true == GameClearManager.Get.bGameEnd)
        {
            return;
        }

        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver)
        {
            return;
        }

        if (false == imortal)
        {
            Global.AttributeInfo.SetHPPlus(-(int)dmg);
        }

        if (Global.AttributeInfo.HP <= 0)
        {
            GameClearManager.Get.OnPlayerDead();
        }
    }

    /// <summary>
    /// Restores normal time scale.
    /// </summary>
    private void EndTimeSlow()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Heals by the artifact Blood value, computed from the victim's MaxHP, then reports the kill
    /// for stage clearing and score. Victims without NPC data are ignored entirely.
    /// </summary>
    public virtual void OnKill(GameActor death_actor)
    {
        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver)
        {
            return;
        }

        NPCData attr = death_actor.GetAttributeNpc();
        if (null == attr) return;

        int blood = (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Blood, death_actor.GetAttributeNpc().MaxHP);

        if (0 != blood)
        {
            Global.AttributeInfo.SetHPPlus(blood);
        }

        GameClearManager.Get.OnMonsterKill(death_actor);

        Global.Result.ScoreNPCKill(attr.ID);
    }

    /// <summary>
    /// Projects the hit point through the main camera's viewport into the GUI layer's camera and
    /// flattens z. The class gethit effect therefore appears over the UI at the spot matching the
    /// hit, with the class hit sound played alongside.
    /// </summary>
    public virtual void HitEffect(GameObject victim, Vector3 pos, int hit_type = 0)
    {
        // Gethit effect
        Vector3 vEnd = pos;
        Vector3 vEndScreen = Camera.main.WorldToViewportPoint(vEnd);
        Camera cam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        vEndScreen = cam.ViewportToWorldPoint(vEndScreen);
        vEndScreen.z = 0;

        GameClassParticleManager.Get.Spawner(Attribute.Gethit_Effect, vEndScreen);
        GameSoundManager.Get.Play(Attribute.Gethit_Sound, false);
    }

    /// <summary>
    /// Uses the same reload length as Reload. remain_time is set even when the result is false, and
    /// then it is zero or negative. With a 1.2 s reload started at 10.0 and Time.time 10.5,
    /// remain_time is 0.7 and the result is true. A missing weapon counts as always reloading.
    /// </summary>
    public bool IsReload(ref float remain_time)
    {
        if(null == EquipWeapon)
        {
            Debug.Log("Not Weapon in PlayerActor IsReload");
            return true;
        }

        float artifact = PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.ReloadTime, EquipWeapon.Reload_Time);

        float limit_time = ((EquipWeapon.Reload_Time + artifact) / 1000.0f);
        remain_time = limit_time + PreShotTime - Time.time;

        if (Time.time < limit_time + PreShotTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clears the caller's list, then refills it with every wave actor closer than 5 units to the
    /// given point.
    /// </summary>
    protected virtual void GetTargets(Vector3 start_pos, ref List<GameActor> actor_list)
    {
        actor_list.Clear();

        List<GameActor> actors = GameStageManager.Get.WaveMng.actorMng.GetAllActors();
        foreach(GameActor each_actor in actors)
        {
            float distance = Mathf.Abs(Vector3.Distance(start_pos, each_actor.transform.position));
            if(distance < 5f)
            {
                actor_list.Add(each_actor);
            }
        }
    }

    /// <summary>
    /// Sphere-casts with radius 0.2 up to 50 units from the screen point, against the Ghost,
    /// GhostCrushBullet, Item, RecoveryItem, Default and Wall layers, and returns the first
    /// collider's object or null.
    /// </summary>
    protected virtual GameObject GetPickeGameObject(Vector2 position)
    {
        Ray ray = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;

        LayerMask mask = 0;
        mask = (mask | 1 << LayerMask.NameToLayer("Ghost"));
        mask = (mask | 1 << LayerMask.NameToLayer("GhostCrushBullet"));
        mask = (mask | 1 << LayerMask.NameToLayer("Item"));
        mask = (mask | 1 << LayerMask.NameToLayer("RecoveryItem"));
        mask = (mask | 1 << LayerMask.NameToLayer("Default"));
        mask = (mask | 1 << LayerMask.NameToLayer("Wall"));

        if (Physics.SphereCast(ray, 0.2f, out hit, 50, mask))
        {
            return hit.collider.gameObject;
        }

        return null;
    }


    /// <summary>
    /// Ignores the touch when input is blocked, a move button is held, two fingers are already
    /// tracked, the finger is already known, or the game is over.
    /// </summary>
    protected virtual void TouchStart(Gesture gesture)
    {
        if (true == MoveSkip) return;
        if (IsButtonMove == true) return;

        if (Touch_Infos.Count == 2) return;
        if (Touch_Infos.ContainsKey(gesture.fingerIndex)) return;
        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver) return;

        int fingerIndex = gesture.fingerIndex;
        bool onMove = false;

        // Projects the touch to the plane at the start marker's z, the depth the actor moves in.
        Vector3 touchPos = gesture.GetTouchToWordlPoint(start_pos.z);

        // A touch on MoveCollider becomes a drag only if no other finger is already dragging. The
        // offset keeps the actor from jumping to the finger: touching at x 2.3 with the actor at
        // 2.0 stores 0.3, and dragging to 3.0 places the actor at 2.7.
        if (null != gesture.pickObject && !Joystick_Touch && gesture.pickObject.layer == LayerMask.NameToLayer("MoveCollider"))
        {
            foreach(KeyValuePair<int, bool> pair in Touch_Infos)
            {
                if (true == pair.Value) return;
            }

            Move_OffSet = touchPos.x - this.transform.position.x;
            onMove = true;
            // Starting a drag cancels any scripted SetMove camera move.
            bMove = false;

            SetMoveButton(false);
        }

        // A non-drag touch fires, re-projected at the picked object's depth, or at z 0 when
        // nothing was picked.
        if (!onMove)
        {
            GameObject pickObj = gesture.pickObject;
            touchPos = (null != gesture.pickObject) ? gesture.GetTouchToWordlPoint(gesture.pickObject.transform.position.z) : gesture.GetTouchToWordlPoint(0f);
            Global.AttributeInfo.OnShot(pickObj, touchPos);
        }

        // Fire touches are recorded as well, so they count toward the two-finger cap and TouchUp
        // can release them.
        Touch_Infos.Add(fingerIndex, onMove);
    }

    /// <summary>
    /// Only moves the actor for a finger that TouchStart recorded as a drag.
    /// </summary>
    protected virtual void TouchDown(Gesture gesture)
    {
        if (true == MoveSkip) return;
        if (IsButtonMove == true) return;
        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver) return;

        if (!Touch_Infos.ContainsKey(gesture.fingerIndex)) return;
        if (!Touch_Infos[gesture.fingerIndex]) return;

        Vector3 touchPos = gesture.GetTouchToWordlPoint(start_pos.z);
        Vector3 old_pos = this.transform.position;
        Vector3 temp_pos = transform.position;
        temp_pos.x = touchPos.x - Move_OffSet;

        GameObject player_start = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject player_end = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");

        // Clamps the actor's x between the start and end markers.
        if (temp_pos.x < player_start.transform.position.x)
        {
            temp_pos.x = player_start.transform.position.x;
        }
        else if (temp_pos.x > player_end.transform.position.x)
        {
            temp_pos.x = player_end.transform.position.x;
        }

        transform.position = temp_pos;

        MoveCamera camera_ctrl = Camera.main.gameObject.GetComponent<MoveCamera>();

        // Pans the camera by the actor's actual moved distance divided by move_rate, clamped to
        // the MoveCamera first and last x; a clamped actor therefore pans nothing.
        if (null != camera_ctrl && camera_ctrl.bInit)
        {
            Vector3 camera_pos = Camera.main.transform.position;
            float moveposition = (transform.position.x - old_pos.x) / move_rate;
            camera_pos.x = camera_pos.x + moveposition;

            if (camera_pos.x < camera_ctrl.FirstPosition.x)
            {
                camera_pos.x = camera_ctrl.FirstPosition.x;
            }
            else if (camera_pos.x > camera_ctrl.LastPosition.x)
            {
                camera_pos.x = camera_ctrl.LastPosition.x;
            }

            Camera.main.transform.position = camera_pos;
        }

        if (null == Anim) return;

        // Direction and MOVE are only set for left or right swipes; any other swipe type returns
        // after the position and camera have already been updated.
        switch (gesture.swipe)
        {
            case EasyTouch.SwipeType.Left:
                Anim.SetFloat("Dir", -1f);
                break;
            case EasyTouch.SwipeType.Right:
                Anim.SetFloat("Dir", 1f);
                break;
            default:
                return;
        }

        SetAni(State.MOVE);
    }

    /// <summary>
    /// Shared by lift and cancel. Releasing a drag finger re-enables the move button; every known
    /// finger is removed and the actor stands. While the game is over, fingers are not removed.
    /// </summary>
    protected virtual void TouchUp(Gesture gesture)
    {
        if (null != GameStageManager.Get && true == GameStageManager.Get.gameOver) return;
        if (!Touch_Infos.ContainsKey(gesture.fingerIndex)) return;

        if (Touch_Infos[gesture.fingerIndex])
        {
            SetMoveButton(true);
        }

        Touch_Infos.Remove(gesture.fingerIndex);

        Stand();
    }

    protected virtual void TouchCancel(Gesture gesture)
    {
        Debug.Log("Touch Cancel");
    }
    protected void SetMoveButton(bool enable)
    {
    }

    /// <summary>
    /// Releases the button-move lock that blocks touch drags.
    /// </summary>
    public virtual void BottonMoveUp(string buttonName)
    {
        IsButtonMove = false;

        SetAni(State.STAND_IDLE);
    }


    /// <summary>
    /// Sets the button-move lock before any check, so touch drags stay blocked until BottonMoveUp
    /// even when the press does nothing.
    /// </summary>
    public virtual void BottonMovePress(string buttonName)
    {
        IsButtonMove = true;

        bool isLeftButton = false;

        if (buttonName == "LeftMove")
        {
            isLeftButton = true;
        }

        if (null == GameStageManager.Get) return;

        if (GameStageManager.Get.gameOver)
            return;

        // Moves the actor returned by Global.PlayerActor(), not necessarily this instance. It
        // steps 1.8 units per second times the frame time, so it must be called every frame while
        // held: at 0.02 s that is 0.036 units. Any button name other than "LeftMove" moves right.
        PlayerActor player = Global.PlayerActor();

        if (null == player) return;
        if (player.MoveSkip) return;


        if (buttonName == "LeftMove")
        {
            player.GetAnim().SetFloat("Dir", -1f);
        }
        else
        {
            player.GetAnim().SetFloat("Dir", 1f);
        }

        player.SetAni(PlayerActor.State.MOVE);

        Vector3 oldPos = player.transform.position;

        Vector3 convertMovePosition = player.transform.position;

        convertMovePosition.x = (isLeftButton == true) ? player.transform.position.x - 1.8f * Time.deltaTime :
                                                                    player.transform.position.x + 1.8f * Time.deltaTime;

        GameObject player_start = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject player_end = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");

        if (convertMovePosition.x < player_start.transform.position.x)
        {
            convertMovePosition.x = player_start.transform.position.x;
        }
        else if (convertMovePosition.x > player_end.transform.position.x)
        {
            convertMovePosition.x = player_end.transform.position.x;
        }

        player.transform.position = convertMovePosition;

        MoveCamera camera_ctrl = Camera.main.gameObject.GetComponent<MoveCamera>();

        if (null != camera_ctrl && camera_ctrl.bInit)
        {
            Vector3 camera_pos = Camera.main.transform.position;
            float moveposition = (player.transform.position.x - oldPos.x) / player.GetMoveRate();
            camera_pos.x = camera_pos.x + moveposition;

            if (camera_pos.x < camera_ctrl.FirstPosition.x)
            {
                camera_pos.x = camera_ctrl.FirstPosition.x;
            }
            else if (camera_pos.x > camera_ctrl.LastPosition.x)
            {
                camera_pos.x = camera_ctrl.LastPosition.x;
            }

            Camera.main.transform.position = camera_pos;
        }
    }

    /// <summary>
    /// Marks the joystick as active so TouchStart stops starting drags; JoystickEnd clears it.
    /// </summary>
    protected virtual void JoystickStart(MovingJoystick joystick)
    {
        Joystick_Touch = true;
    }


    /// <summary>
    /// Adds the joystick's raw x value straight to the position with no frame-time scaling, so each
    /// call moves by that value before clamping. A zero x switches to STAND_IDLE.
    /// </summary>
    protected virtual void JoystickMove(MovingJoystick joystick)
    {
        Vector3 old_pos = this.transform.position;

        Vector3 movePosition = this.transform.position;
        GameObject player_start = Global.GetChild(Camera.main.gameObject, "PlayerStartPosition");
        GameObject player_end = Global.GetChild(Camera.main.gameObject, "PlayerEndPostion");

        if (joystick.joystickValue.x > 0.0f)
        {
            movePosition.x += joystick.joystickValue.x;
            Anim.SetFloat("Dir", 1f);
            SetAni(State.MOVE);
        }
        else if (joystick.joystickValue.x < 0f)
        {
            movePosition.x += joystick.joystickValue.x;
            Anim.SetFloat("Dir", -1f);
            SetAni(State.MOVE);
        }
        else
        {
            SetAni(State.STAND_IDLE);
        }

        if (movePosition.x < player_start.transform.position.x)
        {
            movePosition.x = player_start.transform.position.x;
        }
        else if (movePosition.x > player_end.transform.position.x)
        {
            movePosition.x = player_end.transform.position.x;
        }

        transform.position = movePosition;

        MoveCamera camera_ctrl = Camera.main.gameObject.GetComponent<MoveCamera>();

        if (null != camera_ctrl && camera_ctrl.bInit)
        {
            Vector3 camera_pos = Camera.main.transform.position;
            float moveposition = (transform.position.x - old_pos.x) / move_rate;
            camera_pos.x = camera_pos.x + moveposition;

            if (camera_pos.x < camera_ctrl.FirstPosition.x)
            {
                camera_pos.x = camera_ctrl.FirstPosition.x;
            }
            else if (camera_pos.x > camera_ctrl.LastPosition.x)
            {
                camera_pos.x = camera_ctrl.LastPosition.x;
            }

            Camera.main.transform.position = camera_pos;
        }

        if (null == Anim) return;
    }

    protected virtual void JoystickEnd(MovingJoystick joystick)
    {
        Joystick_Touch = false;
    }

    /// <summary>
    /// Animation event handler: plays the sound named by the event's MethodValue.
    /// </summary>
    private void OnSound(AnimEvents e)
    {
        GameSoundManager.Get.Play(e.MethodValue, false);
    }

    /// <summary>
    /// Animation event handler: spawns the class effect named by MethodValue, at the attached
    /// object when there is one, otherwise at the actor.
    /// </summary>
    private void OnEffect(AnimEvents e)
    {
        Vector3 pos = this.transform.position;
        if (null != e.AttachedObject)
        {
            pos = e.AttachedObject.transform.position;
        }

        GameClassParticleManager.Get.Spawner(e.MethodValue, pos);
    }

    /// <summary>
    /// Scripted camera moves start at 20 units per second and gain 20 per second of elapsed time.
    /// </summary>
    private float moveSpeed = 20f;
    private float accelerationSpeed = 20f;

    /// <summary>
    /// Moves the camera toward revision_pos and snaps to it, then stands, once a step would
    /// overshoot. The actor shifts by the camera's x delta times move_rate. Half a second in, speed
    /// is 30; a 0.02 s step moves the camera 0.6, and with move_rate 0.2 the actor moves 0.12.
    /// </summary>
    private void UpdateMove()
    {
        if (false == bMove) return;

        float speed = moveSpeed + (accelerationSpeed * move_elasped);

        Vector3 delta_position = (revision_pos - Camera.main.transform.position).normalized * Time.smoothDeltaTime * speed;

        if (delta_position.magnitude > (revision_pos - Camera.main.transform.position).magnitude)
        {
            Camera.main.transform.position = revision_pos;
            bMove = false;

            Stand();
        }
        else
        {
            Camera.main.transform.position = Camera.main.transform.position + delta_position;
        }

        float different = Camera.main.transform.position.x - pre_x_position;
        pre_x_position = Camera.main.transform.position.x;
        transform.position = transform.position + new Vector3(different * move_rate, 0f, 0f);

        move_elasped += Time.deltaTime;
    }

    protected bool bMove = false;

    /// <summary>
    /// Only the x of Pos is used; the camera keeps its y and z. Dir faces left when the target lies
    /// left of the camera.
    /// </summary>
    public void SetMove(Vector3 Pos)
    {
        Vector3 position = Camera.main.transform.position;
        position.x = Pos.x;

        revision_pos = position;
        move_elasped = 0f;
        pre_x_position = Camera.main.transform.position.x;

        if (Camera.main.transform.position.x > Pos.x)
        {
            Anim.SetFloat("Dir", -1f);
        }
        else
        {
            Anim.SetFloat("Dir", 1f);
        }

        SetAni(State.MOVE);
        bMove = true;
    }

    /// <summary>
    /// Waits 0.2 s of scaled time, then walks toward Victory_Position at Victory_Move_Speed,
    /// snapping when the step would reach or pass it.
    /// </summary>
    protected void UpdateVictoryMove()
    {
        Victory_Elasped += Time.deltaTime;
        if (Victory_Elasped <= 0.2f) return;

        Vector3 delta_position = Victory_Position - transform.position;
        Vector3 real_position = delta_position.normalized * Time.deltaTime * Victory_Move_Speed;
        if (real_position.magnitude >= delta_position.magnitude)
        {
            transform.position = Victory_Position;
        }
        else
        {
            transform.position = transform.position + real_position;
        }
    }

    /// <summary>
    /// After 0.5 s, flies the camera to 1 unit above and 4 units back along -z from the victory
    /// point at the same speed. On arrival it restores normal time scale.
    /// </summary>
    protected void UpdateVictoryZoomin()
    {
        Victory_ZoominTime += Time.smoothDeltaTime;
        if (Victory_ZoominTime <= 0.5f) return;


        Vector3 position = Victory_Position + new Vector3(0f, 1f, -4f);
        Vector3 delta_position = position - Camera.main.transform.position;
        Vector3 real_position = delta_position.normalized * Time.deltaTime * Victory_Move_Speed;

        if (real_position.magnitude >= delta_position.magnitude)
        {
            Camera.main.transform.position = position;
            Time.timeScale = 1f;
        }
        else
        {
            Camera.main.transform.position = Camera.main.transform.position + real_position;
        }
    }

    /// <summary>
    /// The hit position is placed 0.5 units short of the victim's z. ActorPart is checked before
    /// BossPartInfo. A shielded part only takes the part's own damage call and an effect, and
    /// targets already at zero HP take nothing.
    /// </summary>
    public virtual void SendDamage(GameObject victim, Vector3 hit_pos, int hit_type = 0)
    {
        ActorPart part = victim.GetComponent<ActorPart>();
        BossPartInfo boss_part = victim.GetComponent<BossPartInfo>();

        Vector3 pos = hit_pos;
        pos.z = victim.transform.position.z - 0.5f;

        if (null != part)
        {
            if (part.bShield)
            {
                part.OnDamage(this);

                HitEffect(victim, pos, hit_type);

                return;
            }

            GameActor actor = part.parentObject.GetComponent<GameActor>();
            if (null != actor)
            {
                if(actor.CurrentHP <= 0)
                {
                    return;
                }

                NPCData attr = actor.GetAttributeNpc();

                GameSoundManager.Get.PlayDelay(Global.AttributeInfo.Selected_Character_Attribute.Gethit_Sound, 0.2f, false);

                // Actors without NPC data take 1 damage. Otherwise Damage rolls a crit and returns
                // a negative value when it lands, and that sign passes straight to OnDamage.
                int damage = 1;

                if (null != attr)
                {
                    damage = Damage(attr.Entity_Type, part.bHead);
                }

                HitEffect(actor.gameObject, pos, hit_type);

                actor.OnDamage(damage, pos, part.bHead);
            }
        }
        else if (null != boss_part)
        {
            BossActor actor = boss_part.ParentObject.GetComponent<BossActor>();
            if (null != actor)
            {
                if(actor.CurrentHP <= 0f)
                {
                    return;
                }

                int damage = Damage((Type_Entity)actor.Attribute_Boss.Entity_Type, boss_part.bWeakPoint);

                HitEffect(actor.gameObject, pos, hit_type);

                actor.OnDamage(damage, pos, boss_part.bWeakPoint);
            }
        }
    }

    /// <summary>
    /// With an attack buff above zero, the damage is replaced by base times the buff value. The
    /// artifact AttackPlus, computed from the unbuffed base, and the weapon's Basic_Damage are then
    /// added. Base 100 with buff 1.2 gives 120, artifact 10 gives 130, and weapon 25 gives 155.
    /// </summary>
    public int GetBaseDamage()
    {
        int damage = Attribute.Damage;
        int temp_damage = damage;
        int temp_damage2 = damage;

        PlayerSkill skill = GetSkill();

        if (null != skill)
        {
            float percent = skill.buff_info.GetBuffValue(Type_SkillFactor.Attack);
            if (percent > 0f)
            {
                damage = (int)((float)temp_damage * percent);
            }
        }

        damage += (int)PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.AttackPlus, temp_damage2);

        if (null != EquipWeapon)
        {
            damage += EquipWeapon.Basic_Damage;
        }

        return damage;
    }

    /// <summary>
    /// Crit chance is 0.1 plus the artifact Role_CriRate, plus the weapon HeadShot_Bonus in
    /// thousandths, plus the character's bonus on head shots. The roll is 1..99, so a 0.1 chance
    /// crits on 10 of 99 rolls. A crit multiplies by 1.5 plus the artifact Role_Cri and negates:
    /// 155 becomes -232.
    /// </summary>
    public int Damage(Type_Entity e, bool bHeadShot = false)
    {
        int damage = GetBaseDamage();

        int real_damage = damage;

        float critical_rate = 0.1f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Role_CriRate, 1f);

        if (null != EquipWeapon)
        {
            critical_rate += (EquipWeapon.HeadShot_Bonus / 1000f);
        }
        if (bHeadShot) critical_rate += Attribute.HeadShot_Bouns;

        int rate = Random.Range(1, 100);

        if (critical_rate >= (float)rate / 100f)
        {
            float critical = 0.0f;

            critical = 1.5f + PlayerArtifact.GetValue(Type_Entity.None, Type_Artifact_SkillFactor.Role_Cri, 1f);

            real_damage = (int)(critical * (float)real_damage);
            real_damage = -real_damage;
        }

        return real_damage;
    }
    /// <summary>
    /// Skills use the same base damage as shots, with no crit roll.
    /// </summary>
    public int GetSkillBaseDamage()
    {
        return GetBaseDamage();
    }
    /////////////////////////////////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////
    protected virtual void OnVictoriaGauage()
    {
        GameObject ui_game_root = GameObject.Find("UIGameRoot");
        GameObject reload_img = GameObject.Find("Reload_bg");

        if(null != ui_game_root)
        {
            UVictoriaGauage[] gauages = ui_game_root.GetComponentsInChildren<UVictoriaGauage>(true);
            foreach(UVictoriaGauage each in gauages)
            {
                if (null != each)
                {
                    if (  Attribute.Class == 9  || Attribute.Class == 6  )
                    {
                        NGUITools.SetActive(each.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(each.gameObject, false);
                    }
                }
            }
        }
		

        if(Attribute.Class == 5)
        {
            NGUITools.SetActive(reload_img, false);
			Debug.Log(111111);
        }
        else
        {
			Debug.Log(5555555);
			
            NGUITools.SetActive(reload_img, true);
        }
    }

    /// <summary>
    /// While the penalty runs there is no target. A failed rate roll starts a one-second penalty,
    /// and with ShotSkip set a passing roll still yields none.
    /// </summary>
    protected virtual void AutoTargeting()
    {
        if(AutoTargetPenaltyTime > 0f)
        {
            AutoTarget = null;
            return;
        }
        
        int rate = Random.Range(0, 10000);
        if (rate > RateInAutoTargeting * 100)
        {
            AutoTargetPenaltyTime = 1f;
            AutoTarget = null;
            return;
        }
        else
        {
            if(true == ShotSkip)
            {
                AutoTarget = null;
                return;
            }

            AutoTarget = GetTargetInScreen();
        }
    }

    /// <summary>
    /// With rescue actors on screen, 80% of calls pick a random living one. Dead entries are
    /// removed in place from the list the actor manager returned.
    /// </summary>
    protected GameObject GetTargetInScreen()
    {
        if(null == GameStageManager.Get.WaveMng)
        {
            return null;
        }

        if(null == GameStageManager.Get.WaveMng.actorMng)
        {
            return null;
        }

        List<GameActor> rescue_actors = GameStageManager.Get.WaveMng.actorMng.GetRescueActorInScreen();
        if(null != rescue_actors && rescue_actors.Count > 0)
        {
            int rand = Random.Range(0, 1000);
            if(rand < 800)
            {
                for(int i = rescue_actors.Count - 1; i >= 0; --i)
                {
                    if(rescue_actors[i].CurrentHP <= 0)
                    {
                        rescue_actors.RemoveAt(i);
                    }
                }
                
                if(rescue_actors.Count > 0)
                {
                    int rand2 = Random.Range(0, rescue_actors.Count);
                    return rescue_actors[rand2].gameObject;
                }
            }
        }

        // Otherwise it picks uniformly among rendered, visible, living actors that have
        // IsTransparentAttack set and are not spawning or knocked back, plus every visible boss.
        // Bosses get no HP check. An empty pool gives null.
        List<GameActor> actors = GameStageManager.Get.WaveMng.actorMng.GetAllActors();

        List<GameObject> TargetScreens = new List<GameObject>();
        TargetScreens.Clear();

        foreach(GameActor each in actors)
        {
            if (false == each.IsRender())
            {
                continue;
            }

            if (false == IsVisible(each.transform.position))
            {
                continue;
            }
            if(each.CurrentHP <= 0)
            {
                continue;
            }

            if(false == each.IsTransparentAttack)
            {
                continue;
            }

            eState state = each.GetCurrentState();
            if(state == eState.SPAWN || state == eState.KNOCK)
            {
                continue;
            }

            TargetScreens.Add(each.gameObject);
        }

        List<BossActor> boss_actors = GameStageManager.Get.WaveMng.actorMng.Boss_Actors;
        foreach(BossActor actor in boss_actors)
        {
            if(false == IsVisible(actor.transform.position))
            {
                continue;
            }

            TargetScreens.Add(actor.gameObject);
        }

        if (TargetScreens.Count == 0)
            return null;

        int rand1 = Random.Range(0, TargetScreens.Count);
        return TargetScreens[rand1];
    }

    /// <summary>
    /// True only when the point projects strictly inside the screen rectangle and lies in front of
    /// the camera, that is, at positive local z.
    /// </summary>
    protected bool IsVisible(Vector3 pos)
    {
        Vector3 viewVector = Camera.main.transform.InverseTransformPoint(pos);
        Vector3 v =	Camera.main.WorldToScreenPoint(pos);
        if ( v.x > 0 && v.x < Screen.width &&
             v.y > 0 && v.y < Screen.height &&
             viewVector.z > 0 )
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// ActorPart components are searched first: a single part is returned, while with several, 70%
    /// of calls take the first head part and the rest the first non-head part. When no part fits
    /// that preference, the search falls through to BossPartInfo, where bWeakPoint plays the same
    /// role, and finally to null.
    /// </summary>
    protected GameObject GetTargetPart(GameObject obj)
    {

        if(null != obj)
        {
            ActorPart[] actor_part_list = obj.GetComponentsInChildren<ActorPart>();
            if(actor_part_list.Length > 0)
            {
                GameObject select_part = null;

                if(actor_part_list.Length == 1)
                {
                    select_part = actor_part_list[0].gameObject;
                }
                if (actor_part_list.Length > 1)
                {
                    bool rand = (Random.Range(0, 1000) < 700) ? true : false;
                    for (int i = 0; i < actor_part_list.Length; ++i)
                    {
                        if (true == rand && actor_part_list[i].bHead == true)
                        {
                            select_part = actor_part_list[i].gameObject;
                            break;
                        }
                        else if (false == rand && actor_part_list[i].bHead == false)
                        {
                            select_part = actor_part_list[i].gameObject;
                            break;
                        }
                    }
                }

                if (null != select_part) return select_part;
            }

            BossPartInfo[] boss_part_list = obj.GetComponentsInChildren<BossPartInfo>();
            if (boss_part_list.Length > 0)
            {
                GameObject select_part = null;

                if (boss_part_list.Length == 1)
                {
                    select_part = boss_part_list[0].gameObject;
                }
                if (boss_part_list.Length > 1)
                {
                    bool rand = (Random.Range(0, 1000) < 700) ? true : false;
                    for (int i = 0; i < boss_part_list.Length; ++i)
                    {
                        if (true == rand && boss_part_list[i].bWeakPoint == true)
                        {
                            select_part = boss_part_list[i].gameObject;
                            break;
                        }
                        else if (false == rand && boss_part_list[i].bWeakPoint == false)
                        {
                            select_part = boss_part_list[i].gameObject;
                            break;
                        }
                    }
                }

                if (null != select_part) return select_part;
            }

        }
        return null;
    }

    
}
