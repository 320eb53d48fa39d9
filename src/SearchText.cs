using UnityEngine;

/// <summary>
/// Sits on the search input, so that SearchBtn can clear it.
/// </summary>
public class SearchText : MonoBehaviour {

    public static UIInput uiInputText;

    void Start()
    {
        uiInputText = GetComponent<UIInput>();
    }
}
