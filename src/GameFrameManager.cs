/*
 * Owns the game's top-level frames as one persistent component. The first access to Get creates a
 * GameObject, runs InitFrame, and marks the object to survive scene loads. InitFrame makes one
 * child object for each frame (promote, login, lobby, game, CG) and registers it with the
 * FrameFactory under its eFrame value. After that, the public methods pass change and query calls
 * straight to the factory. OnApplicationQuit unregisters the frames and clears the instance.
 */
using UnityEngine;

public class GameFrameManager : MonoBehaviour
{
    protected FrameFactory<GameFrameManager> Frame = new FrameFactory<GameFrameManager>();

    static GameFrameManager _instance = null;
    public static GameFrameManager Get
    {
        get
        {
            if (null == _instance)
            {
                GameObject obj = new GameObject("GameFrameManager");
                _instance = obj.AddComponent<GameFrameManager>();
                // InitFrame runs before the instance is returned, so no caller sees an
                // unconfigured factory.
                _instance.InitFrame();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    void Awake()
    {
    }

    void InitFrame()
    {
        // Clears any earlier registrations before the frames are configured again. The owner is
        // set before any Configure call.
        Frame.Unregister();
        GameObject obj = null;
             Frame.SetOwner(this);

        obj = new GameObject("FramePromote");
        // Frame objects are parented under this object, so DontDestroyOnLoad on the root also
        // keeps them alive across scene changes.
        obj.transform.parent = transform;
        Frame.Configure(obj.AddComponent<FramePromote>(), eFrame.FRAME_PROMOTE);

        obj = new GameObject("FrameLogin");
        obj.transform.parent = transform;
        Frame.Configure(obj.AddComponent<FrameLogin>(), eFrame.FRAME_LOGIN);

        obj = new GameObject("FrameLobby");
        obj.transform.parent = transform;
        Frame.Configure(obj.AddComponent<FrameLobby>(), eFrame.FRAME_LOBBY);

        obj = new GameObject("FrameGame");
        obj.transform.parent = transform;
        Frame.Configure(obj.AddComponent<FrameGame>(), eFrame.FRAME_GAME);

        obj = new GameObject("FRAME_CG");
        obj.transform.parent = transform;
        Frame.Configure(obj.AddComponent<FrameCG>(), eFrame.FRAME_CG);

        // Once all frames are registered, the previous-frame index is reset to FRAME_NONE.
        Frame.SetForcePrevIndex(eFrame.FRAME_NONE);
    }

    public void OnApplicationQuit()
    {
        Frame.Unregister();
        _instance = null;
    }

    void Update()
    {
    }

    public void ChangeFrame(eFrame frame, eScene loadScene = eScene.SCENE_NONE)
    {
        // The scene to load travels to the factory as an int. It defaults to SCENE_NONE when only
        // a frame change is wanted.
        Frame.ChangeFrame(frame, (int)loadScene);
    }

    public eFrame GetCurrentIndex()
    {
        return Frame.GetFrameIndex();
    }

    public Frame GetCurrentFrame()
    {
        return Frame.GetCurrentFrame();
    }

    public eFrame GetPrevIndex()
    {
        return Frame.GetPrevIndex();
    }

    public void SetForcePrevIndex(eFrame frame)
    {
        Frame.SetForcePrevIndex(frame);
    }
}
