using UnityEngine;

public class UContinue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // 이어하기 클릭
    public void Contine()
    {
        NGUITools.SetActive(this.gameObject, false);

        // 캐릭터 삭제, 인스턴스 재생성, HP바 갱신
        Destroy(Global.AttributeInfo.player.gameObject);
        Global.AttributeInfo.Selected_Character_Attribute = DBC_Attribute_Char.GetById(1101);
        Global.AttributeInfo.player = null;
        Global.AttributeInfo.InstanceCharacter(false);

        Global.PlayerActor().CalcRate();

        Global.AttributeInfo.UpdateHP();

        // 타임스케일 원상복구
        Time.timeScale = 1.0f;
    }

    // 컨티뉴 닫기, 게임오버 처리
    public void EndGame()
    {
        GameStageManager.Get.StopBGM();

        if (null != GameStageManager.Get.WaveMng)
        {
            GameStageManager.Get.WaveMng.GameOver();
        }

        GameStageManager.Get.gameOver = true;

        NGUITools.SetActive(this.gameObject, false);

        // Must come before Invoke, which runs on scaled time and would never fire at timeScale 0.
        Time.timeScale = 1.0f;

        Invoke("GameResultUI", 2.0f);
    }

    private void GameResultUI()
    {
    }
}
