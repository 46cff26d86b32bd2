using UnityEngine;

/// <summary>
/// Holds no state; every lifecycle hook is empty.
/// </summary>
public class ULoadLevelProgressBar : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Init()
    {
        
    }
}
