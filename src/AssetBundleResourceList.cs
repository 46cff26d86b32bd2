/*
 * Holds two lists of bundle names set on the scene object and exposes this component through a
 * lazily found singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetBundleResourceList : MonoBehaviour
{
    public List<string> BeginBuldleList = new List<string>();
    public List<string> AssetBuldleList = new List<string>();

    #region - singleton -

    private static  AssetBundleResourceList        _instance       = null;
    public  static  AssetBundleResourceList        Get
    {
        get
        {
            // The scene object named "AssetBundleResourceList" is looked up on each access until
            // it is found, and Get returns null while it is missing. After that, the cached
            // component is returned.
            if (null == _instance) // unity의 null.
            {
                GameObject container = GameObject.Find("AssetBundleResourceList");
                if (null != container) // unity의 null.
                {
                    _instance = container.GetComponent<AssetBundleResourceList>();
                }
            }
            return _instance;
        }
    }

    #endregion
}
