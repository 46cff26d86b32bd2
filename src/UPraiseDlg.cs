/*
 * Empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class UPraiseDlg : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
