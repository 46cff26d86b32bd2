/*
 * Switches the reward popup between a centred confirm button on its own and confirm plus equip
 * side by side, with both button labels set from the text table.
 */
using UnityEngine;

public class URewardBtnMng : MonoBehaviour 
{
    public GameObject Confirm_Btn;

    private Vector3 Confirm_Btn_Orgin_Pos;

    public GameObject Equip_Btn;
    
	void Awake () 
    {
         // The confirm button's starting local position is saved here so OnTwoBtnEnable can
         // restore it after OnOnlyConfirmBtn has moved it; both methods rely on Awake having run.
         Confirm_Btn_Orgin_Pos = Confirm_Btn.transform.localPosition;

        //确定
         UILabel LblConfirm = Confirm_Btn.GetComponentInChildren<UILabel>();
         if (null != LblConfirm)
         {
             LblConfirm.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
         }

         //装备
         UILabel LblEquip= Equip_Btn.GetComponentInChildren<UILabel>();
         if (null != LblEquip)
         {
             LblEquip.text = Global.GetUITableString(Type_UIText.UI_TEXT_300);    // 装备
         }

	}

    //只显示确定按钮
    public void OnOnlyConfirmBtn()
    {
        NGUITools.SetActive(Confirm_Btn, true);
        Vector3 newPos = Confirm_Btn_Orgin_Pos;
        // Only x moves to 0, the parent's centre; y and z keep their saved values.
        newPos.x = 0;
        Confirm_Btn.transform.localPosition = newPos;

        NGUITools.SetActive(Equip_Btn, false);
    }

    //显示确定和装备按钮
    public void OnTwoBtnEnable()
    {
        NGUITools.SetActive(Confirm_Btn, true);
        Confirm_Btn.transform.localPosition = Confirm_Btn_Orgin_Pos;

        NGUITools.SetActive(Equip_Btn, true);
    }

}
