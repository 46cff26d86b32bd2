/*
 * Coupon entry dialog. It localizes its captions on wake. On OK it sends the typed code to the
 * server if the code is exactly 17 characters, and otherwise shows an OK-only error box.
 */
using UnityEngine;

public class UCouponEvent : MonoBehaviour {

	private UILabel CouponInputLabel = null;

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void Init()
	{
		UILabel[] labelList = GetComponentsInChildren<UILabel> (true);

		for ( int i = 0 ; i < labelList.Length ; i++ )
		{
			switch ( labelList[ i ].name )
			{
			case "CloseButtonLabel":
			    labelList [ i ].text = Global.GetUITableString ( Type_UIText.NOTICE_EVNET_BUTTON_01 );
				break;
			case "OKButtonLabel":
                labelList[i].text = Global.GetUITableString(Type_UIText.NOTICE_EVNET_BUTTON_02);
				break;
			case "TitleLabel":
                labelList[i].text = Global.GetUITableString(Type_UIText.NOTICE_EVNET_TEXT_01);
				break;
			case "CouponInputLabel":
				// The input label starts out showing a prompt string and is kept for OnOK to read.
				labelList [ i ].text = Global.GetUITableString ( Type_UIText.EVNET_COUPON_TEXT_01 );
				CouponInputLabel = labelList [ i ];
				break;
			}
		}
	}

	public void OnClose()
	{
		NGUITools.SetActive (gameObject, false);
	}

	public void OnOK()
	{
		if ( CouponInputLabel != null )
		{
			// Any other length keeps the dialog open and shows the error with no callback. A valid
			// code is uppercased and sent after the dialog hides.
			if ( CouponInputLabel.text.Length == 17 )
			{
				string couponString = CouponInputLabel.text.ToUpper();
				NGUITools.SetActive (gameObject, false);
				GameNetSendWrapperManager.Get.SendCoupon (couponString);
			}
			else
			{
				UCommonMessageBoxTypeA.Get.SendMsg( Global.GetUITableString(Type_UIText.EVNET_COUPON_TEXT_02), UCommonMessageBoxTypeA.eMessageType.Message_OK, null );
			}
		}
	}
}
