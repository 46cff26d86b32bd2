/*
 * Declares the frame and scene enums and a static table that maps each loadable scene to the name
 * of its scene asset.
 */
using System.Collections.Generic;

public enum eFrame
{
    FRAME_NONE,
    FRAME_PROMOTE,
    FRAME_LOGIN,
    FRAME_LOBBY,
    FRAME_GAME,
    FRAME_CG,
}

public enum eScene
{
    SCENE_NONE,
    SCENE_LOAD,
    SCENE_PROMOTE,
    SCENE_LOGIN,
    SCENE_LOBBY,
    SCENE_CG,
}

/// <summary>
/// Scenes has no SCENE_NONE key, so indexing the table with it throws KeyNotFoundException, while
/// TryGetValue returns false.
/// </summary>
public static class SceneData
{
    // 씬 이름 (eScene 순서)
    public static readonly Dictionary<eScene, string> Scenes = new Dictionary<eScene, string>()
    {
        { eScene.SCENE_LOAD, "SceneLoad" },
        { eScene.SCENE_PROMOTE, "ScenePromote" },
        { eScene.SCENE_LOGIN, "SceneLogin" },
        { eScene.SCENE_LOBBY, "SceneLobby" },
        { eScene.SCENE_CG, "SceneCG" },
    };
}
