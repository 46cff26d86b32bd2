/*
 * Keeps one pooled edge indicator per off-screen actor and slides it up or down to follow the
 * actor's depth. InvisibleActor registers an actor once and spawns a left or right indicator.
 * VisibleActor despawns it, and so does Update once the actor is dead, asleep, disappearing or at
 * zero HP. Init must run first to set the spawn and road positions that bound the depth mapping,
 * and each indicator turns red during a moving attack.
 */
using UnityEngine;
using System.Collections.Generic;

public class UActorVisibleUI : MonoBehaviour {

    /// <summary>
    /// One tracked actor with its indicator; bLeft picks the screen edge.
    /// </summary>
    public class Visible_Info
    { 
        public GameObject obj;
        public GameObject Indicate;
        public bool bLeft;

        private UISprite Indicate_Sprite;

        /// <summary>
        /// Caches the child sprite named "Indicate" and resets it to white; if several children
        /// have that name, the last one wins.
        /// </summary>
        public void Init()
        { 
            UISprite[] sp = this.Indicate.GetComponentsInChildren<UISprite>();
            foreach (UISprite e in sp)
            { 
                if (e.name == "Indicate")
                {
                    this.Indicate_Sprite = e;
                    e.color = Color.white;
                }
            }
        }

        /// <summary>
        /// Returns false when the entry should be dropped, which makes Update despawn it; an object
        /// without a GameActor is always kept.
        /// </summary>
        public bool Update()
        {
            GameActor actor = obj.GetComponent<GameActor>();
            if (null != actor)
            {
                if (actor.CurrentHP <= 0 || 
                    actor.GetCurrentState() == eState.SLEEP || 
                    actor.GetCurrentState() == eState.DIE || 
                    actor.GetCurrentState() == eState.DISAPPEAR)
                    return false;

                // Turns red only for a moving attack; a plain attack keeps whatever tint it had.
                if (actor.GetCurrentState() == eState.ATTACK)
                {
                    FSMState<GameActor> state = actor.GetState(eState.ATTACK);
                    if ( null != state && state.bMoveAttack)
                    {
                        if (null != Indicate_Sprite)
                        {
                            Indicate_Sprite.color = Color.red;
                        }
                    }
                }
                else
                {
                    if (null != Indicate_Sprite)
                    {
                        Indicate_Sprite.color = Color.white;
                    }
                }
            }

            return true;
        }

        public void Despawn()
        {
            GamePoolManager.Get.GameItemPool.Despawn(this.Indicate.transform);
            // Clearing the reference keeps the entry from pointing at a pooled object.
            this.Indicate = null;
        }
    }

    private Vector3 Start_Pos;
    private Vector3 End_Pos;

    public GameObject LeftTop;
    public GameObject LeftBottom;
    public GameObject RightTop;
    public GameObject RightBottom;

    List<Visible_Info> Invisible_List = new List<Visible_Info>();

	// Use this for initialization
	void Start () {
	
	}

    public void Init()
    {     
        GameObject start_obj = GameStageManager.Get.RoomMng.GetSpawnPosition(1);
        if (null != start_obj)
            this.Start_Pos = start_obj.transform.position;

        End_Pos = GameStageManager.Get.RoomMng.GetRoadPosition(1);

        Invisible_List.Clear();
    }
	
	// Update is called once per frame
	void Update () {
        // Walks backwards so RemoveAt does not shift entries still to be visited.
        for (int i = Invisible_List.Count - 1; i >= 0; i--)
        {
            if (Invisible_List[i].Update() == false)
            {
                Invisible_List[i].Despawn();
                Invisible_List.RemoveAt(i);
                continue;
            }

            Vector3 pos = GetPosition(Invisible_List[i]);           
            Invisible_List[i].Indicate.transform.localPosition = pos;
        }
	}

    public void InvisibleActor(GameObject obj, bool bLeft)
    {
        Visible_Info v = this.Invisible_List.Find(delegate(Visible_Info d) {
            return (d.obj == obj);
        });

        // 이미 등록된 경우;
        if (null != v)
            return;

        v = new Visible_Info();
        v.obj = obj;

        v.bLeft = bLeft;
        if (bLeft)
        {   
            Transform t = GamePoolManager.Get.GameItemPool.Spawn("LeftVisible");
            if (null != t)
            {
                v.Indicate = t.gameObject;
                v.Indicate.transform.position = Vector3.zero;
            }
        }
        else
        {
            Transform t = GamePoolManager.Get.GameItemPool.Spawn("RightVisible");
            if (null != t)
            {
                v.Indicate = t.gameObject;
                v.Indicate.transform.position = Vector3.zero;
            }
        }

        // Parents the indicator under this object so GetPosition's local coordinates apply, and
        // resets its position and scale.
        if (null != v.Indicate)
        {
            v.Indicate.transform.parent = this.gameObject.transform;
            v.Indicate.transform.position = Vector3.zero;
            v.Indicate.transform.localScale = Vector3.one;
        }

        v.Init();
        this.Invisible_List.Add(v);
    }

    public void VisibleActor(GameObject obj)
    {
        Visible_Info v = this.Invisible_List.Find(delegate(Visible_Info d) {
            return (d.obj == obj);
        });

        if (null == v)
            return;

        v.Despawn();
        this.Invisible_List.Remove(v);
    }

    Vector3 GetPosition(Visible_Info info)
    {
        Vector3 origin = info.obj.transform.position;

        // Maps depth to height linearly: End_Pos z gives LeftBottom's y and Start_Pos z gives
        // LeftTop's y. With the tops at 200, the bottom at -200, Start z 50 and End z 10, the rate
        // is 10 and an actor at z 30 sits at y 0.
        float height_rate = (this.LeftTop.transform.localPosition.y - this.LeftBottom.transform.localPosition.y) // height
            / (this.Start_Pos.z - this.End_Pos.z);

        float height_pos = (origin.z - this.End_Pos.z) * height_rate + this.LeftBottom.transform.localPosition.y;

        Vector3 ret = Vector3.zero;
        // x comes from the chosen top corner, which pins the indicator to that edge; only y
        // follows the actor.
        if (info.bLeft)
            ret = LeftTop.transform.localPosition;
        else
            ret = RightTop.transform.localPosition;

        ret.y = height_pos;
        return ret;
    }
}
