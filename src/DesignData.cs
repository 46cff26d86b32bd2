/*
 * Inspector fields: a database TextAsset and its password string.
 */
using UnityEngine;

public class DesignData : MonoBehaviour
{
    public TextAsset DatabaseFile;
    public string Password;
}
