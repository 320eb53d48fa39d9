/*
 * Keeps a navigation history in KHList, where each entry has the form "name_direction_number".
 * Order counts steps back from the newest entry. Undo raises Order and Redo lowers it. Both then
 * parse the selected entry into khClick.CurKRName and TouchControl.KHDirection/KHOtherDir, refresh
 * the tab and re-apply the grid point.
 */
using System.Collections.Generic;
using UnityEngine;


public class TapHistory : MonoBehaviour
{
    public static TapHistory oneThis;

    private void Start()
    {
        // Start publishes this instance through the static oneThis, so with several instances the
        // last one to start wins.
        oneThis = this;
    }

    public List<string> KHList = new List<string>();

    public int Order;


    public void UndoKHpoint()
    {
        if (KHList.Count <= 1)
        {
            return;
        }

        // Stops before the oldest entry would be passed. With Count 3 and Order 1, Order becomes 2
        // and selects index 0. A further undo then returns here.
        if (KHList.Count - Order <= 1)
        {
            return;
        }

        Order = Order + 1;

        // Index Count - 1 - Order maps Order 0 to the newest entry.
        khClick.CurKRName = KHList[KHList.Count - 1 - Order].Split('_')[0];//방향이랑 번호가 합쳐진걸 쪼갬
        TouchControl.KHDirection = KHList[KHList.Count - 1 - Order].Split('_')[1];

        // A direction other than "L" or "R" leaves KHOtherDir at its previous value.
        if (TouchControl.KHDirection == "L")
        {
            TouchControl.KHOtherDir = "R";
        }

        else if (TouchControl.KHDirection == "R")
        {
            TouchControl.KHOtherDir = "L";
        }

        int num = System.Int32.Parse(KHList[KHList.Count - 1 - Order].Split('_')[2]);

        GameObject.Find("TabMenu").transform.FindChild(khClick.CurKRName).GetComponent<btnControl>().CountChildKR();
        // Unlike the search path, the stored number is used directly as a zero-based child index.
        GameObject.Find("KHUIGrid").transform.GetChild(num).GetComponent<khClick>().KHPointSet();
    }

    public void RedoKHpoint()
    {
        // Order 0 means the newest entry is already shown, so there is nothing to redo.
        if (Order <= 0)
        {
            return;
        }
        Order = Order - 1;

        khClick.CurKRName = KHList[KHList.Count - 1 - Order].Split('_')[0];//방향이랑 번호가 합쳐진걸 쪼갬
        TouchControl.KHDirection = KHList[KHList.Count - 1 - Order].Split('_')[1];

        if (TouchControl.KHDirection == "L")
        {
            TouchControl.KHOtherDir = "R";
        }

        else if (TouchControl.KHDirection == "R")
        {
            TouchControl.KHOtherDir = "L";
        }

        int num = System.Int32.Parse(KHList[KHList.Count - 1 - Order].Split('_')[2]);

        GameObject.Find("TabMenu").transform.FindChild(khClick.CurKRName).GetComponent<btnControl>().CountChildKR();
        GameObject.Find("KHUIGrid").transform.GetChild(num).GetComponent<khClick>().KHPointSet();

    }


}
