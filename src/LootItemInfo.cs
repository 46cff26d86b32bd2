/*
 * Moves a pooled loot item in two phases: Update first tosses it along a short arc to the landing
 * point given to SetItemAttriubte, then drifts it along a fixed direction until the player comes
 * within the magnet radius, when it flies to the player's head. Touching the player plays the
 * looting sound and effects and returns the item to the pool; items the player leaves behind are
 * despawned too.
 */
using UnityEngine;

public class LootItemInfo : MonoBehaviour 
{
    DBC_Attribute_IngameItem item;

    bool bInit;
    

    /// <summary>
    /// Drift direction set on landing; its z is forced to -1 after normalizing, so it is not unit
    /// length.
    /// </summary>
    Vector3 Dir;
    Vector3 Start_Pos;
    /// <summary>
    /// Landing point of the toss; Vector3.zero marks the toss as finished, so passing zero skips
    /// the toss entirely.
    /// </summary>
    Vector3 Spawn_Pos;

    float Elasped_Time;
    float Travel_Time = 0.3f;
    float Magnet_Dist;

    public DBC_Attribute_IngameItem Item_Attribute {
        get { return item; } 
        set { item = value; } 
    }
    public float Speed { get; set; }

    void Awake()
    {
        Refresh_Shader( gameObject );
    }

    /// <summary>
    /// For each renderer, inactive ones included, swaps in the shader of the same name from
    /// Shader.Find when one exists; writing sharedMaterial affects every object using it.
    /// </summary>
    void Refresh_Shader( GameObject go )
    {
        Renderer[] rds = go.GetComponentsInChildren<Renderer>( true );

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
    

	// Update is called once per frame
	void Update () 
    {
        if ( !bInit ) return;
      
        if ( Spawn_Pos != Vector3.zero )
        {
            Elasped_Time += Time.smoothDeltaTime;

            // On landing, the drift direction aims at the main camera's PlayerStartPosition child,
            // at the item's own x and half a unit above that point.
            if ( Elasped_Time >= Travel_Time )
            {
                transform.position = Spawn_Pos;
                GameObject camera = Global.GetChild( Camera.main.gameObject, "PlayerStartPosition" );
                Vector3 pos = Vector3.zero;
                pos.x = Spawn_Pos.x;
                pos.y = camera.transform.position.y + 0.5f;
                pos.z = camera.transform.position.z;

                Dir = ( pos - transform.position ).normalized;
                Dir.z = -1;

                Spawn_Pos = Vector3.zero;
            }
            else
            {
                // Straight-line position plus a sine lift; Vector3.up has x of 0, so only y is
                // raised, by sin(t·π)/2. At 0.15 s, t is 0.5 and the lift peaks at 0.5 units; at 0
                // and 0.3 s it is zero.
                Vector3 targetPos = Vector3.Lerp( Start_Pos, Spawn_Pos, ( Elasped_Time / Travel_Time ) );
                targetPos.x = targetPos.x + Vector3.up.x * Mathf.Sin( Mathf.Clamp01( Elasped_Time / Travel_Time ) * Mathf.PI );
                targetPos.y = targetPos.y + Vector3.up.y * Mathf.Sin( Mathf.Clamp01( Elasped_Time / Travel_Time ) * Mathf.PI ) / 2;

                transform.position = targetPos;
            }
        }
        else
        {
            PlayerActor _target = Global.PlayerActor();

            if ( null == _target ) return;

            GameObject target_go = Global.GetChild( _target.gameObject, "HeadDummy" );
            Vector3 target_pos = _target.gameObject.transform.position;

            if ( null != target_go )
            {
                target_pos = target_go.transform.position;
            }

            Vector3 Target = target_pos;
            Vector3 Present = transform.position;

            // Heights are zeroed so the magnet check measures distance on the XZ plane only.
            Target.y = Present.y = 0;

            float gapX = Mathf.Abs( Vector3.Distance( Target, Present ) );

            //플레이어와의 거리가 근접할 경우 적용
            if ( gapX <= Magnet_Dist )
            {
                // Inside the radius the collider is switched on so the trigger can fire, and the
                // item flies at double Speed, snapping onto the target once a step reaches the
                // horizontal gap.
                if ( !this.collider.enabled )
                {
                    this.collider.enabled = true;
                }
    
                Vector3 Dist = target_pos - transform.position;
                Vector3 dir = ( Dist.normalized * ( Speed * 2.0f ) ) * Time.deltaTime;

                if ( dir.magnitude >= gapX )
                {
                    transform.position = target_pos;
                }
                else
                {
                    transform.position += dir;
                }
            }
            else
            {
                // Boss Spawn 이니까 Item 이동 Stop
                if ( GameStageManager.Get.WaveMng != null && GameStageManager.Get.WaveMng.actorMng != null && GameStageManager.Get.WaveMng.actorMng.IsBossSpawnState() )
                {
                    return;
                }

                // Outside the radius the item drifts along Dir at Speed, and stays still while a
                // boss is spawning.
                Vector3 dir = Dir * Speed * Time.deltaTime;
                transform.position += dir;

                if ( null == _target )
                {
                    OnDespawn();
                }
                else
                {
                    // Despawned once it is more than 5 units behind the player on z, for example
                    // player at z 20 and item at z 14.9.
                    float gapZ = _target.transform.position.z - 5.0f;

                    if ( gapZ > transform.position.z )
                    {
                        OnDespawn();
                    }
                }
            }
        }  
	}

    /// <summary>
    /// Call after taking the item from the pool and placing it, since the current position becomes
    /// the toss start. The magnet radius is the Magnet buff value, or 1.5 when that is 0, plus what
    /// PlayerArtifact.GetValue returns for it; a return of 0.5 makes 1.5 into 2.0.
    /// </summary>
    public void SetItemAttriubte( DBC_Attribute_IngameItem item, Vector3 target_pos )
    {
        Item_Attribute = item;
        Spawn_Pos = target_pos;
        Start_Pos = transform.position;

        this.collider.enabled = true;

        Magnet_Dist = Global.PlayerActor().GetSkill().buff_info.GetBuffValue( Type_SkillFactor.Magnet );

        if ( Magnet_Dist == 0 ) 
        {
            Magnet_Dist = 1.5f;
        }

        float dist = PlayerArtifact.GetValue( Type_Entity.None,
                                              Type_Artifact_SkillFactor.Magnet, 
                                              Magnet_Dist );

        Magnet_Dist += dist;          

        Elasped_Time = 0.0f;
        bInit = true;
    }


    /// <summary>
    /// With no item pool the item is only disabled, not returned.
    /// </summary>
    public void OnDespawn()
    {
        bInit = false;
        this.collider.enabled = false;

        if ( null == GamePoolManager.Get.GameItemPool ) return;

        GamePoolManager.Get.GameItemPool.Despawn( this.gameObject.transform );
    }
    

   /// <summary>
   /// Only a PlayerActor collects the item, and not one of the Dual class while in its special
   /// mode.
   /// </summary>
   void OnTriggerEnter( Collider other )
    {
        if ( null == other.gameObject ) return;

        PlayerActor actor = other.gameObject.GetComponent<PlayerActor>();

        if ( null == actor ) return;
        if ( ( actor.Attribute.Class == (int)Type_Class.Dual ) && ( actor.IsSpecialMode() ) ) return;

        OnItemLooting();
        OnDespawn();
    }

    void OnItemLooting()
    {
        if ( Item_Attribute != null && Item_Attribute.Get_Sound.Length > 0 )
        {
            GameSoundManager.Get.Play( Item_Attribute.Get_Sound );
        }

        // Converts the item's screen position to a point under the GUI-layer camera, depth 2.0, so
        // the collect effect appears where the item was seen.
        Vector3 pos = Camera.main.WorldToViewportPoint( transform.position );
        Camera camera = NGUITools.FindCameraForLayer( LayerMask.NameToLayer( "GUI" ) );
        pos = camera.ViewportToWorldPoint( pos );
        pos.z = 2.0f;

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
            // -. Score는 타입 별로 다르게 부르지만, 연출은 다르게 하지 않기로함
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

        if ( null == obj )
        {
            return;
        }

        UGoldGetEffect effect = obj.GetComponent<UGoldGetEffect>();
        if ( null == effect )
        {
            return;
        }

        // The item's own effect is throttled through the player's Pre_LootEffect_Time, shared by
        // all loot: 0 means none shown yet, otherwise 0.5 s must have passed. Example: shown at
        // 10.0, skipped at 10.3, shown at 10.6.
        if ( Item_Attribute.Get_Effect.Length > 0 )
        {
            float lastCheck = Global.PlayerActor().Pre_LootEffect_Time;

            if ( lastCheck == 0 )
            {
                GameParticleManager.Get.Spawner( Item_Attribute.Get_Effect, transform.position );
                Global.PlayerActor().Pre_LootEffect_Time = Time.time;
            }
            else if ( Time.time - lastCheck >= 0.5f )
            {
                GameParticleManager.Get.Spawner( Item_Attribute.Get_Effect, transform.position );
                Global.PlayerActor().Pre_LootEffect_Time = Time.time;
            }
        }

        effect.Init( Item_Attribute );
    }
}
