/*
 * Moves a collect effect to a target sprite in Travel_Time seconds, then reveals the sprite, plays
 * a sound and returns itself to the particle pool.
 */
using UnityEngine;

public class UCollectDirect : MonoBehaviour {

    private float Speed;
    private bool bInit = false;
    private float Travel_Time = 0.8f;
    private UISprite Target_Sprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!bInit)
            return;

        Vector3 d = Target_Sprite.transform.position - this.transform.position;
       
        Vector3 add_vec = d.normalized * Speed * Time.smoothDeltaTime;       
        // Snaps onto the target when this frame's step would reach or pass it, so it never
        // overshoots.
        if (add_vec.magnitude >= d.magnitude)
        {
            this.transform.position = Target_Sprite.transform.position;
            GameSoundManager.Get.Play("Get_ClearItem", false);
            OnDespawn();
        }
        else
        {
            this.transform.position += add_vec;
        }
	}

    public void Init(Vector3 start, UISprite target_sprite)
    {
        Target_Sprite = target_sprite;
        // Speed is fixed from the distance at Init: 4 units over 0.8 seconds gives 5 per second.
        Speed = (Target_Sprite.transform.position - this.transform.position).magnitude / Travel_Time;
       
        this.bInit = true;
    }

    void OnDespawn()
    {
        Target_Sprite.enabled = true;
        this.bInit = false;
        GameParticleManager.Get.Despawner(this.gameObject);
    }
}
