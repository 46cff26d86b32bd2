using UnityEngine;

public class Frame : MonoBehaviour
{
    // 프레임 자신의 씬
    protected virtual eScene FrameScene { get { return eScene.SCENE_NONE; } }

    // SCENE_NONE: 자신의 씬을 바로 읽는다, SCENE_LOAD: 로딩씬(SceneLoad)이 프레임의 씬을 읽는다
    public virtual void Enter(int loadScene)
    {
        // loadScene is an eScene value passed as an int.
        eScene scene = (eScene)loadScene;
        if (scene == eScene.SCENE_NONE)
            scene = FrameScene;

        // FrameScene is SCENE_NONE by default, so a plain Frame loads nothing.
        if (scene != eScene.SCENE_NONE)
            Application.LoadLevel(SceneData.Scenes[scene]);
    }

    public virtual void Exit()
    {
    }
}

public class FramePromote : Frame
{
    protected override eScene FrameScene { get { return eScene.SCENE_PROMOTE; } }
}

public class FrameLogin : Frame
{
    protected override eScene FrameScene { get { return eScene.SCENE_LOGIN; } }
}

public class FrameLobby : Frame
{
    protected override eScene FrameScene { get { return eScene.SCENE_LOBBY; } }
}

public class FrameGame : Frame
{
    // 스테이지 씬은 SceneLoad 가 고른다
    protected override eScene FrameScene { get { return eScene.SCENE_LOAD; } }
}

public class FrameCG : Frame
{
    protected override eScene FrameScene { get { return eScene.SCENE_CG; } }

    // SceneLoad 에는 CG 처리가 없으므로 항상 CG 씬을 바로 읽는다
    public override void Enter(int loadScene)
    {
        // The argument is ignored.
        base.Enter((int)eScene.SCENE_NONE);
    }
}
