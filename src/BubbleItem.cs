/*
 * Drives a pooled bubble item: Init gives it an item attribute and a destination, Update glides it
 * there and then spawns a pooled dummy and, on early maps, a touch indicator, and OnTakeItem
 * applies the item as a GUI-layer looting effect or as a player skill. OnDespawn returns the
 * bubble and its spawned helpers to the item pool.
 */
using UnityEngine;

public class BubbleItem : MonoBehaviour
{
    bool bInit;

    /// <summary>
    /// Spawned at the arrival point and not parented to the bubble, so OnDespawn returns it
    /// separately; its Animator is paused while a boss is spawning.
    /// </summary>
    GameObject Move_Dummy;
    GameObject Indicate_UI;
    /// <summary>
    /// Vector3.zero doubles as the arrived marker, so a destination at the world origin would count
    /// as already reached.
    /// </summary>
    Vector3 Target_Path;
    float Speed = 9.0f;
    
    public DBC_Attribute_IngameItem Item_Attribute { get; set; }
    
    void Awake()
    {
        Refresh_Shader(gameObject);
    }

    /// <summary>
    /// For each renderer, inactive ones included, swaps in the shader of the same name found by
    /// Shader.Find, keeping the old one when none is found; writing sharedMaterial affects every
    /// object using that material.
    /// </summary>
    void Refresh_Shader(GameObject go)
    {
        Renderer[] rds = go.GetComponentsInChildren<Renderer>(true);

        for ( int n = 0; n < rds.Length; ++n )
        {
            Material mat = rds[n].sharedMaterial;

            if ( mat != null && mat.shader != null )
            {
                string shader_name = mat.shader.name;
                Shader newShader = Shader.Find( shader_name );

                if ( newShader != null )
                {
                    rds[n].sharedMaterial.shader = newShader;
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if ( !bInit ) return;

        // --. Boss Lobby State -> Move Stop
        if ( GameStageManager.Get.WaveMng != null && 
             GameStageManager.Get.WaveMng.actorMng != null &&
             null != Move_Dummy )
        {
            Animator anim = Move_Dummy.GetComponent<Animator>();
            if ( null != anim )
            {
                if ( GameStageManager.Get.WaveMng.actorMng.IsBossSpawnState() )
                {
                    anim.speed = 0.0f;
                }
                else
                {
                    anim.speed = 1.0f;
                }
            }
        }

        // The step is Speed times frame time; once it reaches the remaining distance the bubble
        // snaps onto the destination rather than overshoot it. At 9 units per second and a 1/60 s
        // frame the step is 0.15.
        if ( Target_Path != Vector3.zero )
        {
            Vector3 Dist = Target_Path - transform.position;
            Vector3 dir = ( Dist.normalized * Speed * Time.deltaTime );

            if ( dir.magnitude >= Dist.magnitude )
            {
                transform.position = Target_Path;
                // Cleared before the pool check, so a missing pool means the dummy is skipped and
                // never retried.
                Target_Path = Vector3.zero;

                if ( null == GamePoolManager.Get.GameItemPool ) return;

                Transform trans = GamePoolManager.Get.GameItemPool.Spawn( "Dummy" );
                if ( null != trans )
                {
                    Move_Dummy = trans.gameObject;
                    Move_Dummy.transform.position = this.transform.position;

                    // The indicator appears only on maps of level 5 or lower, and is parented so
                    // it follows the bubble.
                    if ( GameClearManager.Get.Stage_Data.Map_Level <= 5 )
                    {
                        Transform touch_trans = GamePoolManager.Get.GameItemPool.Spawn( "TouchIndicate" );
                        if ( null != touch_trans )
                        {
                            Indicate_UI = touch_trans.gameObject;
                            Vector3 pos = transform.position;

                            Indicate_UI.transform.position = pos;
                            Indicate_UI.transform.parent = this.transform;
                        }
                    }
                }
            }
            else
            {
                transform.position += dir;
            }
        }
        else
        {
            // After arrival, the bubble removes itself once its height goes above 2.0.
            if ( transform.position.y > 2.0f )
            {
                OnDespawn();
            }
        }
    }

    /// <summary>
    /// Call after taking the bubble from the pool; Update does nothing until bInit is set here, and
    /// the collider is re-enabled.
    /// </summary>
    public void Init( DBC_Attribute_IngameItem att, Vector3 target_pos )
    {
        Item_Attribute = att;
        Target_Path = target_pos;

        this.collider.enabled = true;
        bInit = true;

        Indicate_UI = null;
    }
    public void DeleteIndicate()
    {
        if ( null != Indicate_UI )
        {
            GamePoolManager.Get.GameItemPool.Despawn( Indicate_UI.transform );
            Indicate_UI = null;
        }
    }

    public void OnTakeItem()
    {        
        GameParticleManager.Get.Spawner( Item_Attribute.Get_Effect, transform.position );
        GameSoundManager.Get.Play( Item_Attribute.Get_Sound );
        
        // Gold, score, score-number, rune and dash-attack-up items take the looting path; any
        // other type fires the item's skill at this spot.
        if ( Item_Attribute.Item_Type == (int)Type_ItemType.Gold
             || Item_Attribute.Item_Type == (int)Type_ItemType.Score
             || Item_Attribute.Item_Type == (int)Type_ItemType.ScoreNumber
             || Item_Attribute.Item_Type == (int)Type_ItemType.Rune
             || Item_Attribute.Item_Type == (int)Type_ItemType.DashAttackUp )
        {
            OnItemLooting();
        }
        else
        {
            // -. 아이템이 먹어진 자리에 이펙트 출력
            Global.PlayerActor().GetSkill().OnSkill( Item_Attribute.SkillID, transform.position, null );
        }
        
        OnDespawn();
    }

    /// <summary>
    /// bInit and the collider go off first so the bubble is neither updated nor taken again once
    /// pooled.
    /// </summary>
    void OnDespawn()
    {
        bInit = false;
        this.collider.enabled = false;
       
        if ( null != Indicate_UI)
        {
            GamePoolManager.Get.GameItemPool.Despawn( Indicate_UI.transform );
            Indicate_UI = null;
        }

        if ( null != Move_Dummy )
        {
            GamePoolManager.Get.GameItemPool.Despawn( Move_Dummy.transform );
            Move_Dummy = null;
        }

        GamePoolManager.Get.GameItemPool.Despawn( this.gameObject.transform );
    }

    void OnItemLooting()
    {
        if ( Item_Attribute != null && Item_Attribute.Get_Sound.Length > 0 )
        {
            GameSoundManager.Get.Play( Item_Attribute.Get_Sound );
        }

        // Places the effect at the same screen spot under the GUI camera: world to viewport with
        // the main camera, then viewport to world with the GUI-layer camera, depth fixed at 2.0.
        Vector3 pos = Camera.main.WorldToViewportPoint( transform.position );
        Camera camera = NGUITools.FindCameraForLayer( LayerMask.NameToLayer( "GUI" ) );
        pos = camera.ViewportToWorldPoint( pos );
        pos.z = 2.0f;

        // Score and ScoreNumber share the score prefab; Rune and any other type use the rune
        // prefab.
        GameObject obj = null;

        // 아이템 타입에 따라서 이펙트 다르게 뿌려주기
        if ( Item_Attribute.Item_Type == (int)Type_ItemType.Gold )
        {
            obj = GameParticleManager.Get.Spawner( "AllGhost_Death_Gold", pos );
        }
        else if ( Item_Attribute.Item_Type == (int)Type_ItemType.ScoreNumber )
        {
            obj = GameParticleManager.Get.Spawner( "AllGhost_Death_Score", pos );
        }
        else if ( Item_Attribute.Item_Type == (int)Type_ItemType.Score )
        {
            obj = GameParticleManager.Get.Spawner( "AllGhost_Death_Score", pos );
        }
        else if ( Item_Attribute.Item_Type == (int)Type_ItemType.Rune )
        {
            obj = GameParticleManager.Get.Spawner( "AllGhost_Death_Rune", pos );
        }
        else
        {
            obj = GameParticleManager.Get.Spawner( "AllGhost_Death_Rune", pos );
        }

        // Without a spawned object carrying UGoldGetEffect the method stops here, so the item's
        // Get_Effect is not shown either.
        if ( null == obj )
        {
            return;
        }

        UGoldGetEffect effect = obj.GetComponent<UGoldGetEffect>();
        if ( null == effect )
        {
            return;
        }

        if ( Item_Attribute.Get_Effect.Length > 0 )
        {
            GameParticleManager.Get.Spawner( Item_Attribute.Get_Effect, transform.position );
        }

        effect.Init( Item_Attribute );
    }
}
