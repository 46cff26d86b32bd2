/*
 * A boss clone that spawns hidden, facing 180 degrees on y, and enters the SPAWN state, then
 * passes each damage hit on to the boss that summoned it. Every HP write is clamped at zero and
 * re-checks the attack pattern from the remaining HP fraction. Init reads Attribute_Boss for max
 * HP and scale, so Attribute_Boss and ParentBoss must be set before it runs, as StateBossAttack's
 * clone skill does. Damage is ignored while spawning or dying, and either actor whose HP reaches
 * zero goes to DIE.
 */
using UnityEngine;

public class BossOtherSelfActor : BossActor
{
    public BossActor ParentBoss { get; set; }

    public override float CurrentHP {
        get {
            return base.CurrentHP;
        }
        set {
            // The clamp keeps HP from going negative. The rate is the remaining fraction, so 250
            // of 1000 passes 0.25 to CheckPattern.
            HP = Mathf.Max(0f, value);

            float Rate = CurrentHP / Attribute_Boss.MaxHP;
            CheckPattern(Rate);
        }
    }

    protected override void InitializeFSM()
    {
        base.InitializeFSM();

        FSM.SetOwner(this);

        // Maps each eState the clone uses to its state object. SPAWN, DIE and DISAPPEAR use the
        // summon variants of those states.
        FSM.Configure(new StateBossNone(), eState.NONE);
        FSM.Configure(new StateBossSummonSpawn(), eState.SPAWN);
        FSM.Configure(new StateBossAttack(), eState.ATTACK);
        FSM.Configure(new StateBossAttackReady(), eState.ATTACK_READY);
        FSM.Configure(new StateBossMove(), eState.MOVE);
        FSM.Configure(new StateBossSummonDeath(), eState.DIE);
        FSM.Configure(new StateBossSummonDisappear(), eState.DISAPPEAR);
        FSM.Configure(new StateBossStun(), eState.STUN);

        FSM.Configure(new StateBossTemptation(), eState.TEMPTATION);
    }

    public override void Init()
    {
        Anim = gameObject.GetComponent<Animator>();

        // Resets HP, step and pattern on every Init, so each spawn from the pool starts from full
        // health and the first step.
        HP = Attribute_Boss.MaxHP;

        eStep = STEP_INFO.FIRST_STEP;
        Curretn_Pattern = 0;

        Quaternion rotate = Quaternion.identity;
        rotate.eulerAngles = new Vector3(0, 180, 0);
        transform.rotation = rotate;

        transform.localScale = new Vector3(Attribute_Boss.prefab_Scale, Attribute_Boss.prefab_Scale,Attribute_Boss.prefab_Scale);

        BossPartInfo[] PartList = GetComponentsInChildren<BossPartInfo>();
        foreach (BossPartInfo part in PartList)
        {
            // Each child part records this object as its parent.
            part.ParentObject = gameObject;
        }

        IsTransparentAttack = true;
        IsEnd = false;
        // The table and the FSM are set up before ChangeState below, which needs the configured
        // states.
        MappingTable();
        InitializeFSM();

        // The clone stays hidden and starts in SPAWN with arg 0.
        SetMeshRenderEnable(false);


        ChangeState(eState.SPAWN, 0);
    }

    public override void OnDamage(float Dmg, Vector3 dmgPos, bool bWeak = false)
    {
        // Hits during DIE or SPAWN are dropped completely: no shake, no HP loss, no popup and no
        // damage to the parent.
        if (GetCurrentState() == eState.DIE)
            return;
        if (GetCurrentState() == eState.SPAWN)
            return;

        MoveCamera move = Camera.main.GetComponent<MoveCamera>();
        if (null != move)
            move.DoShake();

        CurrentHP -= Dmg;

        if( null != ParentBoss )
        {
            // 분신 체력을 깍으면 원본 보스도 체력이 깍인다.
            ParentBoss.CurrentHP -= Dmg;

            // When the shared hit empties the parent, the parent is destroyed and sent to DIE
            // using its own death animation time. The clone dies below only if its own HP is zero.
            if( ParentBoss.CurrentHP <= 0f ) {
                ParentBoss.DestroyActor();
                ParentBoss.ChangeState(eState.DIE, ParentBoss.Attribute_Boss.Death_Anitime);
            }
        }

        Vector3 enemyPos = dmgPos;
        // The damage popup is placed 3 units lower on z than the hit point.
        enemyPos.z -= 3;

        Transform Pool = GamePoolManager.Get.GameItemPool.Spawn("ElementText", enemyPos, Quaternion.identity);
        if(null != Pool)
        {
            ElementText item = Pool.GetComponent<ElementText>();
            if(null != item)
            {
                // Dmg is truncated for display, so 12.8 shows as 12.
                item.Init((int)Dmg, bWeak);
            }
        }

        if (CurrentHP <= 0)
        {
            ChangeState(eState.DIE, Attribute_Boss.Death_Anitime);
        }
    }
}
