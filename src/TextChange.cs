/*
 * Shows the throw result and the remaining-chance count in two UI texts. End counts landed sticks,
 * and the result name appears only when End is exactly 4. That happens after four UckMove
 * landings, or at once when a master button adds 4.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextChange : MonoBehaviour
{
    public Text ScriptTxt;
    public Text ChanceTxt;
    public int BackdoResult;
    public int End;
    
    void Start()
    {
        ScriptTxt.text = "";
    }
    void Update()
    {

    }

    public void TextReset()
    {
        ScriptTxt.text = "";
        BackdoResult = 0;
        End = 0;
    }

    public void ResultTextSet()
    {
        // Values -1 to 5 each map to a throw name; any other yutSideThrown leaves the text as it
        // was.
        if (End == 4)
        {
            if (GameControl.yutSideThrown == -1)
            {
                ScriptTxt.text = "빽도";
            }
            else if (GameControl.yutSideThrown == 1)
            {
                ScriptTxt.text = "도";
            }
            else if (GameControl.yutSideThrown == 2)
            {
                ScriptTxt.text = "개";
            }
            else if (GameControl.yutSideThrown == 3)
            {
                ScriptTxt.text = "걸";
            }
            else if (GameControl.yutSideThrown == 4)
            {
                ScriptTxt.text = "윷";
            }
            else if (GameControl.yutSideThrown == 5)
            {
                ScriptTxt.text = "모";
            }
        }
    }

    public void ChanceTextSet()
    {
        ChanceTxt.text = "남은기회 : " + rollButton.oneMoreChance + "번";
    }
}
