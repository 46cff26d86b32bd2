/*
 * On Awake, hides its own GameObject and fills the child label named ScreenTouchDescLabel with the
 * UI_TEXT_286 table string.
 */
using CustomLitJson;
using UnityEngine;

public class UTouchScreen : MonoBehaviour
{
    private void Awake()
    {
        Init();
    }

	private void Init()
	{
		NGUITools.SetActive(gameObject, false);

		UILabel[] labelArray = GetComponentsInChildren<UILabel>(true);
		int arraySize = labelArray.Length;

		for(int i = 0; i < arraySize; ++i)
		{
			switch(labelArray[i].name)
			{
			case "ScreenTouchDescLabel":
				labelArray[i].text = Global.GetUITableString(Type_UIText.UI_TEXT_286);
				break;
			}
		}
	}
}
