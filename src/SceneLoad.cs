/*
 * Picks and loads the scene for the game's current frame. Awake fixes the frame rate and screen
 * settings. On the first Update after each enable, the frame index from GameFrameManager chooses a
 * promote, login, lobby or stage scene. A stage load reads the player's current act and stage from
 * Global.PlayerInfo, loads the map scene and then adds UIScene on top. Replace and additive loads
 * come in blocking and coroutine forms, keyed by eScene through SceneData.Scenes or by scene name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SceneLoad : BaseScene
{
    /// <summary>
    /// Set on each enable and cleared after one dispatch in Update, so the scene switch runs once
    /// per enable.
    /// </summary>
    private bool StartLoad = true;
    /// <summary>
    /// 初始化关卡
    /// </summary>
    void Awake()
    {
        // Unity only honours targetFrameRate with vSync off, so this caps the game at 40 fps.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;
        Init();
        Global.InitResolution();

        // -1 keeps the screen from dimming or sleeping.
        Screen.sleepTimeout = -1;
    }

    void Start()
    {

    }

    void OnEnable()
    {
        StartLoad = true;
    }

    void Update()
    {
        if (StartLoad)
        {

            Debug.Log("GameFrameManager.Get.GetCurrentIndex():" + GameFrameManager.Get.GetCurrentIndex());
            switch (GameFrameManager.Get.GetCurrentIndex())
            {
                case eFrame.FRAME_PROMOTE: //宣传帧  
                    PushScene(eScene.SCENE_PROMOTE);
                    break;
                case eFrame.FRAME_LOGIN: //登录帧
                    // The login scene is added on top of the loaded scenes rather than replacing
                    // them.
                    PushSceneAdditive(eScene.SCENE_LOGIN);
                    break;

                case eFrame.FRAME_LOBBY: //大厅帧
                    PushScene(eScene.SCENE_LOBBY);
                    break;
                case eFrame.FRAME_GAME://进入游戏帧
                    LoadStage();
                    break;
                default:
                    break;
            }
            StartLoad = false;
        }
    }

    //根据服务器下发的关卡信息进行读取当前关卡资源
    private void LoadStage()
    {
        DBC_Attribute_World loadWord = DBC_Attribute_World.GetById(Global.PlayerInfo.CurrentAct);

        // Stage 11000 loads even when the act has no world row, and it then takes the normal-stage
        // branch.
        if (null != loadWord || 11000 == Global.PlayerInfo.CurrentStageID)
        {
            //生成器关卡
            if (null != loadWord && loadWord.SpawnTableType == 5)
            {
                var pCamp = 5;
                var stageList = DBC_Attribute_Stage.Select(d => d.StageTableName == pCamp);
                // Integer Random.Range excludes the upper bound, so with 3 matching stages the
                // index is 0, 1 or 2; the list needs at least one row.
                int pRandomStageID = Random.Range(0, stageList.Count);

                PushScene(stageList[pRandomStageID].Map_Resource);
            }
            //普通关卡
            else
            {
                var stageInfo = DBC_Attribute_Stage.GetById(Global.PlayerInfo.CurrentStageID);
                if (null != stageInfo)
                {
                    // A gold castle run loads its own scene in place of the stage's map.
                    if (Global.PlayerInfo.IsGoldCastle)
                    {
                        PushScene("GameGoldCastleScene");
                    }
                    else
                    {
                        PushScene(stageInfo.Map_Resource);
                    }
                }
            }

            // Runs after both branches, even when no stage row was found and no map was loaded.
            PushSceneAdditive("UIScene");
        }
    }


    public IEnumerator LoadLevel(string strSceneName)
    {
        AsyncOperation async = Application.LoadLevelAsync(strSceneName);

        // Yields once per frame until the load reports done.
        while (!async.isDone)
        {
            yield return true;
        }
    }

    public IEnumerator LoadLevelAdditive(string strSceneName)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(strSceneName);

        while (!async.isDone)
        {
            yield return true;
        }
    }


    //异步加载scene
    public void PushSceneAsync(eScene scene)
    {
        // Started by name, so StopCoroutine("LoadLevel") can stop it; a coroutine started by name
        // takes a single argument.
        StartCoroutine("LoadLevel", SceneData.Scenes[scene]);
    }

    //异步加载scene
    public void PushSceneAsync(string scene)
    {
        StartCoroutine("LoadLevel", scene);
    }


    //异步加载scene
    public void PushSceneAdditiveAsync(eScene scene)
    {
        StartCoroutine("LoadLevelAdditive", SceneData.Scenes[scene]);
    }

    //异步加载scene
    public void PushSceneAdditiveAsync(string scene)
    {
        StartCoroutine("LoadLevelAdditive", scene);
    }

    //加载场景
    public void PushScene(eScene scene)
    {
        Application.LoadLevel(SceneData.Scenes[scene]);
    }

    //加载场景
    public void PushScene(string scene)
    {
        Application.LoadLevel(scene);
    }

    //添加场景
    public void PushSceneAdditive(eScene scene)
    {
        Application.LoadLevelAdditive(SceneData.Scenes[scene]);
    }

    //添加场景
    public void PushSceneAdditive(string scene)
    {
        Application.LoadLevelAdditive(scene);
    }



    //初始化数据
    void Init()
    {
    }
}
