/*
 * Gauge that follows the player on screen and shows a fill rate. Each frame it projects a point
 * one unit above the player through the main camera into the GUI camera's space. SetRate sets
 * fillAmount on every child sprite except Background, and shows either the Fill sprite or the Use
 * sprite depending on bFill.
 */
using UnityEngine;

public class UVictoriaGauage : MonoBehaviour
{
    UISprite[] Sprites;
    void Start()
    {
        // SetRate and SetEnable iterate this array, so neither may be called before Start has run.
        Sprites = gameObject.GetComponentsInChildren<UISprite>();

    }

    void Update()
    {
        PlayerActor player = Global.PlayerActor();
        if (null == player)
            return;

        Vector3 vPos = player.transform.position;
        vPos.y++;
        Vector3 pos = Camera.main.WorldToViewportPoint(vPos);
        Camera camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("GUI"));
        // The viewport point converts between the two cameras: world to viewport through the main
        // camera, then viewport to world through the GUI camera.
        pos = camera.ViewportToWorldPoint(pos);
        // Setting z to 0 keeps the gauge on the UI plane rather than at the camera's depth.
        pos.z = 0f;
        transform.position = pos;
    }

    public void SetRate(float rate, bool bFill = false)
    {
        SetEnable(bFill);

        foreach (UISprite sprite in Sprites)
        {
            if (sprite.name.Equals("Background"))
                continue;
            sprite.fillAmount = rate;
        }
    }
    void SetEnable(bool bFill)
    {
        foreach (UISprite sprite in Sprites)
        {
            if (sprite.name.Equals("Fill"))
            {
                if(bFill)
                    sprite.enabled = true;
                else
                    sprite.enabled = false;
            }
            if (sprite.name.Equals("Use"))
            {
                if(bFill)
                    sprite.enabled = false;
                else
                    sprite.enabled = true;

            }
        }
    }
        
        
}
