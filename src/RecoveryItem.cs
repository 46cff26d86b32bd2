/*
 * Pooled recovery item that falls straight down once Init runs, pausing while a boss is spawning;
 * hitting the ground plays a crash particle and removes it, while OnTakeItem plays its effect and
 * sound and fires its skill on the player before removing it.
 */
using UnityEngine;

public class RecoveryItem : MonoBehaviour 
{
    DBC_Attribute_IngameItem Item_Data;

    bool bInit;
    public float Speed = 2.0f;
    GameObject Indicate_UI;
    Vector3 Dir = new Vector3( 0, -1.0f, 0 );
	
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ( !bInit ) return;
        if ( GameStageManager.Get.WaveMng != null && GameStageManager.Get.WaveMng.actorMng != null && GameStageManager.Get.WaveMng.actorMng.IsBossSpawnState() )
        {
            return;
        }
       
        // Falls at Speed along Dir; with Speed 2 and a 0.02 s smoothed frame it drops 0.04 units.
        Vector3 dir = Speed * Dir * Time.smoothDeltaTime;

      
        transform.position += dir;

        float Targetground = Global.GetGround( transform.position );

        // Counts as landed once within 0.3 units above the ground height at its position.
        if ( transform.position.y < Targetground + 0.3f )
        {
            OnGround();
        }
	}

    public void Init( DBC_Attribute_IngameItem data )
    {
        Item_Data = data;
        bInit = true;
        this.collider.enabled = true;

        if ( GameClearManager.Get.Stage_Data.Map_Level <= 5 )
        {
            Transform trans = GamePoolManager.Get.GameItemPool.Spawn( "TouchIndicate" );
            if ( null != trans )
            {
                Indicate_UI = trans.gameObject;
                Vector3 pos = transform.position;

                // On maps of level 5 or lower a touch indicator is parented to the item, offset
                // 0.5 left and 0.2 down.
                pos.x -= 0.5f;
                pos.y -= 0.2f;

                Indicate_UI.transform.position = pos;
                Indicate_UI.transform.parent = this.transform;
            }
        }
    }
    public void DeleteIndicate()
    {
        if ( null != Indicate_UI )
        {
            GamePoolManager.Get.GameItemPool.Despawn( Indicate_UI.transform );
            Indicate_UI = null;
        }
    }

    // 바닥과 닿았을 시
    void OnGround()
    {
        // -.Z 만큼 회전
        Quaternion _quaternion = Quaternion.identity;
        // The crash particle is rotated -90 degrees about X.
        _quaternion.eulerAngles = new Vector3(  -90, 0, 0 );

        GameParticleManager.Get.Spawner( "Item_bubble_Crash", transform.position, _quaternion );

        OnDespawn();
    }

    public void OnTakeItem()
    {
        GameParticleManager.Get.Spawner( Item_Data.Get_Effect, transform.position );
        GameSoundManager.Get.Play( Item_Data.Get_Sound );

        Global.PlayerActor().GetSkill().OnSkill( Item_Data.SkillID, transform.position, null );
        
        OnDespawn();
    }

    
    void OnDespawn()
    {
        // The bInit guard makes the removal run once even if ground contact and a take happen
        // together; with no pool the item is only disabled.
        if ( !bInit ) return;
        bInit = false;
        this.collider.enabled = false;

        if ( null == GamePoolManager.Get.GameItemPool ) return;

        DeleteIndicate();

        GamePoolManager.Get.GameItemPool.Despawn( this.gameObject.transform );
    }
}
