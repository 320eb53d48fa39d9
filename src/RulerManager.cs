using UnityEngine;

/// <summary>
/// The ruler switch that TouchControl.FocusOn reads.
/// </summary>
public class RulerManager : MonoBehaviour {

    public static bool RulerSet;

    /// <summary>
    /// Ruler button: off hides the rulers that show, on shows the rulers of the point in focus.
    /// </summary>
    public void RulerSwitch()
    {
        RulerSet = !RulerSet;
        if (!RulerSet)
        {
            foreach (GameObject ruler in GameObject.FindGameObjectsWithTag("Ruler"))
            {
                ruler.SetActive(false);
            }
            return;
        }
        KyungHyulPointB point = TouchControl.oneThis.tCollider.GetComponent<KyungHyulPointB>();
        if (point == null) return;
        foreach (GameObject ruler in point.ActiveRulers)
        {
            ruler.SetActive(true);
        }
    }
}
