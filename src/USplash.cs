/*
 * Empty MonoBehaviour: its Start method is present but performs no work.
 */
using UnityEngine;

public class USplash : MonoBehaviour
{
    void Start()
    {
    }
}
