/*
 * Drives a throw. PushButton launches the four sticks found as uck1 to uck4 and moves the current
 * team four seconds later. The master buttons set GameControl.yutSideThrown directly and move the
 * team after one second. The static whosTurn, coroutineAllowed and oneMoreChance are shared with
 * other scripts. Each push spends one chance and closes the gate, and IfOneMoreMove reopens it,
 * passing the turn when no chances remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class rollButton : MonoBehaviour {
    /// <summary>
    /// Holds the 1-based number of the team whose turn it is.
    /// </summary>
    public static int whosTurn = 1;
    UckMove[] uckMove = new UckMove[4];
    private TextChange yutResultText;
    /// <summary>
    /// Closed by each push, so a second push does nothing until IfOneMoreMove reopens it.
    /// </summary>
    public static bool coroutineAllowed = true;
    /// <summary>
    /// Counts throws left this turn; each push takes one, and a 4 or 5 result gives one back.
    /// </summary>
    public static int oneMoreChance = 1;
    public static bool isStart = true;
    public Button btn;

    void Start() {
        btn = GameObject.Find("roll").GetComponent<Button>();

        uckMove[0] = GameObject.Find("uck1").GetComponent<UckMove>();
        uckMove[1] = GameObject.Find("uck2").GetComponent<UckMove>();
        uckMove[2] = GameObject.Find("uck3").GetComponent<UckMove>();
        uckMove[3] = GameObject.Find("uck4").GetComponent<UckMove>();

        yutResultText = GameObject.Find("yutResult").GetComponent<TextChange>();

    }

    public void PushButton() {
        if (!GameControl.gameOver && coroutineAllowed) {
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            // The sticks fly after 1 s and return about 1.3 to 1.7 s later, so UserMove at 4 s
            // runs after the result is set.
            Invoke("YutMove", 1);
            Invoke("UserMove", 4);
        }
    }

    public void PushMasterButton_0()
    {
        if (!GameControl.gameOver && coroutineAllowed)
        {
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = -1;
            // Adding 4 to End lets ResultTextSet show the name without any stick landing.
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            Invoke("UserMove", 1);
        }
    }

    public void PushMasterButton_1() {
        if (!GameControl.gameOver && coroutineAllowed) {
            Debug.Log("누구 차례 : " + whosTurn);
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = 1;
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            Invoke("UserMove", 1);
        }
    }

    public void PushMasterButton_2() {
        if (!GameControl.gameOver && coroutineAllowed) {
            Debug.Log("누구 차례 : " + whosTurn);
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = 2;
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            Invoke("UserMove", 1);
        }
    }

    public void PushMasterButton_3() {
        if (!GameControl.gameOver && coroutineAllowed) {
            Debug.Log("누구 차례 : " + whosTurn);
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = 3;
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            Invoke("UserMove", 1);
        }
    }

    public void PushMasterButton_4() {
        if (!GameControl.gameOver && coroutineAllowed) {
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = 4;
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            // The extra chance matches what UckMove grants when the four sticks total 4.
            oneMoreChance++;
            Invoke("UserMove", 1);
        }
    }

    public void PushMasterButton_5() {
        if (!GameControl.gameOver && coroutineAllowed) {
            btn.interactable = false;
            coroutineAllowed = false;
            oneMoreChance--;
            YutPostionReset();
            GameControl.yutSideThrown = 5;
            yutResultText.End += 4;
            yutResultText.ResultTextSet();
            // The extra chance matches what UckMove grants when the four sticks give mo (5).
            oneMoreChance++;
            Invoke("UserMove", 1);
        }
    }

    public void UserMove() {
        // Only whosTurn values 1 to 4 move a team. Any other value skips the move, but the sticks
        // are still sent away.
        if (whosTurn == 1) {
            GameControl.MoveTeam(1);
        }
        else if (whosTurn == 2) {
            GameControl.MoveTeam(2);
        }
        else if (whosTurn == 3) {
            GameControl.MoveTeam(3);
        }
        else if (whosTurn == 4) {
            GameControl.MoveTeam(4);
        }
        for (int i = 0; i < 4; i++) {
            // PositionUnder moves each stick to z 3 and clears the result text and End.
            uckMove[i].PositionUnder();
        }
    }

    public void IfOneMoreMove() {
        if (oneMoreChance>0) {
            coroutineAllowed = true;
            Debug.Log("이제 차례 몇번 남음?" + oneMoreChance);
        }
        else if (oneMoreChance == 0) {
            Debug.Log("이제 차례 넘김");
            // Turns cycle from 1 to teamNumber: with 2 teams, 1 becomes 2 and 2 becomes 1.
            whosTurn = (whosTurn % GameControl.teamNumber) + 1;
            coroutineAllowed = true;
            Debug.Log("누구 차례 : " + whosTurn);
            
        }

    }

    public void YutPostionReset() {
        for (int i = 0; i < 4; i++) {
            uckMove[i].PositionReset();
        }       
    }

    public void YutMove() {                      
        for (int i = 0; i < 4; i++) {
            uckMove[i].Move = true;
            uckMove[i].Land = false;            
            // The float ranges include both ends. The int ranges return only 1 or 2, because their
            // upper bound is excluded.
            uckMove[i].moveSpeed = Random.Range(4f, 5f);
            uckMove[i].xDirection = Random.Range(-1f, 1f);
            uckMove[i].yDirection = Random.Range(-1f, 1f);
            uckMove[i].randRotate = Random.Range(-2f, 2f);
            uckMove[i].randResult = UnityEngine.Random.Range(1,3);
            uckMove[i].turnState = Random.Range(1,3);
        }        
    }

}
