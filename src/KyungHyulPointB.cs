using UnityEngine;

/// <summary>
/// One acupuncture point on the model. No is its index in the meridian and its menu entry; the
/// camera views it from eulerAngles, shifted by pOffset, at field of view FOV.
/// </summary>
public class KyungHyulPointB : MonoBehaviour {

    public int No;
    public string KRName;
    public Vector3 eulerAngles;
    public Vector3 pOffset;
    public float FOV;
    public GameObject[] ActiveRulers = new GameObject[0];
}
