/*
 * Serializable list-box settings that hand scrolling of the character list to a
 * UCharacterListSelectGridHelper. The helper receives the panel, grid, item object and item-update
 * callback in Init, which must run before Update. Update then ticks the helper every frame and
 * repositions its grid once the panel has moved far enough.
 */
using UnityEngine;

[System.Serializable]
public class UCharacterListSelectListBox : UListBoxInfoBase
{
    public GameObject ListBoxItem;
    public GameObject ScrollRangePanel;
    public GameObject ScrollGrid;
    private Vector3 OldPosition = Vector3.zero;
    private UCharacterListSelectGridHelper HelperGrid = new UCharacterListSelectGridHelper();
   
    public void Init(UCharacterListSelectGridHelper.UpdateItemFunc funcUpdateItem)
    {
        HelperGrid.Init(ScrollRangePanel,ScrollGrid,ListBoxItem,funcUpdateItem);
        OldPosition = ScrollRangePanel.transform.localPosition;
    }
   
    public override void  Update ()
    {
        if (ScrollRangePanel == null) return;
        HelperGrid.Update();

        // The threshold is a squared distance: a move of (2,1) gives 5 and is ignored, while (2,2)
        // gives 8 and repositions.
        if ((ScrollRangePanel.transform.localPosition - OldPosition).sqrMagnitude > 5)
        {
            OldPosition = ScrollRangePanel.transform.localPosition;
            HelperGrid.UpdateGridPosition();
        }
    }
  
    public override void ChangeItemPosition(int nIndex, int nCount)
    {
        HelperGrid.ChangePosition(nIndex, nCount);
        // Recording the position after ChangePosition means the next Update measures movement from
        // here, so a jump made by that call does not trigger UpdateGridPosition.
        OldPosition = ScrollRangePanel.transform.localPosition;
    }

    public UCharacterListSelectGridHelper GetGridHelper()
    {
        return HelperGrid;
    }
}
