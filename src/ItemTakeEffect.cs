/*
 * Pooled particle that, once Init names a skill, flies toward the player at 20 units per second
 * and on arrival fires that skill at its position and returns itself to the particle manager.
 */
using UnityEngine;

public class ItemTakeEffect : MonoBehaviour
{
    int skill_ID;
    GameObject target = null;
    float speed = 20.0f;

    void Start()
    {
        
    }

    void Update()
    {
        if ( target != null )
        {
            //타겟을 향해서 이동
            Vector3 target_pos = Global.PlayerActor().gameObject.transform.position;
            Vector3 Dist = target_pos - transform.position;
			Vector3 dir = ( Dist.normalized * speed ) * Time.deltaTime;

			// A step longer than the remaining distance means arrival; target is cleared before
			// despawning so Update stops moving it.
			if ( dir.magnitude > Dist.magnitude )
			{
                transform.position = target_pos;

                TakeItem();

                target = null;

                GameParticleManager.Get.Despawner( gameObject );
			}
			else
			{
				transform.position += dir;
			}
        }
    }

    void TakeItem()
    {
        PlayerSkill _skill = Global.PlayerActor().GetSkill();

        if ( null != _skill )
        {
            // -. 아이템이 먹어진 자리에 이펙트 출력
            _skill.OnSkill( skill_ID, transform.position, null );
        }
    }

    public void Init( Type_SkillFactor t, int ID )
    {
        skill_ID = ID;
        target = Global.PlayerActor().gameObject;
    }
}
