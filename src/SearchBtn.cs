/*
 * Handles clicks and searches on a button. Click, drag and hover set TouchControl's shared
 * timestamps a short time past Time.time. MatchKHpoint looks up the object's name in a
 * comma-separated resource file and hands each match to GoSelectKHP, which then clicks the
 * matching entry in the grid.
 */
using UnityEngine;


public class SearchBtn : MonoBehaviour
{
    TextAsset KeyWordsfile;

    public string[] KRname;

    void OnClick()
    {
        TouchControl.nextDragTime = Time.time + 0.25f;
        TouchControl.nextTapTime = Time.time + 0.25f;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }
    void OnDrag()
    {
        TouchControl.nextDragTime = Time.time + 0.25f;
        TouchControl.nextTapTime = Time.time + 0.25f;
        TouchControl.nextTwoFingerDrag = Time.time + 0.25f;
    }
    void OnHover()
    {
        TouchControl.PinchTime = Time.time + 0.5f;
    }

    public void MatchKHpoint()
    {
        KeyWordsfile = Resources.Load("Keywords") as TextAsset;
        // Each line is one record. Its first comma field is the target passed to GoSelectKHP, and
        // any field in the line can match.
        string[] keywords = KeyWordsfile.text.Split('\n');

        string gameobjname = gameObject.name;

        for (int i = 0; i < KRname.Length; i++) //KR이름으로 작동되는걸 막기위한 조건문
        {
            // Substring(0, 2) throws if the object's name is shorter than two characters.
            if (gameobjname.Substring(0, 2) == KRname[i])
            {
                gameobjname = gameObject.name.Substring(0, 2);
                // Parsing the digits and printing them again drops leading zeros, so "XY007"
                // becomes "XY7". A non-numeric tail throws here.
                int GONum = System.Int32.Parse(gameObject.name.Substring(2));
                gameobjname += GONum.ToString();
            }
        }
            for (int i = 0; i < keywords.Length; i++)
            {
                for (int j = 0; j < keywords[i].Split(',').Length; j++)
                {
                    if (gameobjname == keywords[i].Split(',')[j])
                    {
                        // The loop does not stop at a match, so each matching field on any line
                        // triggers another selection.
                        GoSelectKHP(keywords[i].Split(',')[0]);

                    }
                }
            }

        SearchText.uiInputText.value = string.Empty;
    }
    void GoSelectKHP(string KHPname)
    {
        // The first two characters of the target name the tab whose CountChildKR runs before the
        // grid is used.
        GameObject.Find("TabMenu").transform.FindChild(KHPname.Substring(0, 2)).GetComponent<btnControl>().CountChildKR();

        int Num = System.Int32.Parse(KHPname.Substring(2));

        // The number in the name is treated as 1-based, so "XY3" clicks grid child index 2.
        GameObject.Find("KHUIGrid").transform.GetChild(Num - 1).GetComponent<khClick>().Click();

    }
}
