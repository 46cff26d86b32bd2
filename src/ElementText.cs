/*
 * Writes the damage into a child UILabel, found even if inactive, colours it red when weak, then
 * activates the object.
 */
using UnityEngine;

// 피해 숫자 표시
public class ElementText : MonoBehaviour
{
    public void Init(int damage, bool weak)
    {
        UILabel label = GetComponentInChildren<UILabel>(true);
        if (label != null)
        {
            label.text = damage.ToString();
            label.color = weak ? Color.red : Color.white;
        }
        NGUITools.SetActive(gameObject, true);
    }
}
