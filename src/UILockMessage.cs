/*
 * Hides boxpanal while this object is enabled and records in isShow that it did so. On disable,
 * the panel is reactivated only in that case.
 */
using UnityEngine;

public class UILockMessage : MonoBehaviour
{

	public GameObject boxpanal;
	private bool isShow = false;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(boxpanal.activeSelf == true)
		{
			NGUITools.SetActive( boxpanal , false );
			isShow = true;
		}
	}

	void OnEnable()
	{
		isShow = false;
	}

	void OnDisable()
	{
		NGUITools.SetActive( boxpanal , isShow );
		isShow = false;
	}


}
