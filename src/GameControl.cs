/*
 * Central controller for the board. It hides the dialogs in Awake and looks up the four team
 * objects and their boxes by name in Start. Every frame it ends the turn of a team whose moving
 * piece has finished its steps and whose landing checks are done, then tests each team for a win.
 * Game settings arrive as strings through the set_* methods. Update does nothing until all six of
 * them have been set. Team state lives on each team's TeamControl and is written here, in
 * FollowThePath and in the dialog button handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Latest throw value shared by all pieces; -1 selects the backward move in FollowThePath, and
    /// the turn-end test below compares against its absolute value.
    /// </summary>
    public static int yutSideThrown = -2;

    /// <summary>
    /// Waypoint index of the penalty square, read by FollowThePath both to place the block and to
    /// detect landing on it.
    /// </summary>
    public static int penaltyBlockIndex = 3;

    public Text whoWinsText;

    public Text whosTurnText;

    public GameObject Move_dialog;

    public GameObject Penalty_dialog;

    public GameObject Overlap_dialog;

    public GameObject Catch_diaglog;
    public static GameObject Who_dialog;

    public static GameObject soju_team;
    public static GameObject beer_team;
    public static GameObject whiskey_team;
    public static GameObject cocktail_team;

    /// <summary>
    /// Indexed in the same order as teamList, so the label for team i is teamNameList[i].
    /// </summary>
    public string[] teamNameList = { "소주", "맥주", "양주", "칵테일" };

    public Text button_1_text;
    public Text button_2_text;
    public static GameObject[] teamList;
    public static GameObject[] teamBoxList;
    public Button roll_btn;

    public Text Catch_dialog_who;

    private TextChange plusChanceText;

    public static int yut_count = 0;
    public static int temp_result = 0;

    private int i;

    public static bool gameOver = false;

    /// <summary>
    /// These six settings start at -1, which Update treats as "not set yet".
    /// </summary>
    public static int teamNumber = -1;
    public static int penaltySpot = -1;
    public static int penaltyNum = -1;
    public static int overlapNum = -1;
    public static int catchNum = -1;
    public static int loseNum = -1;

    private void Awake()
    {
        Debug.Log("Awake 시작했음 아 제발!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        // GameObject.Find only finds active objects, so Who_Dialog must be active in the scene
        // when Awake runs; it is hidden right after being found.
        Who_dialog = GameObject.Find("Who_Dialog");
        Move_dialog.SetActive(false);
        Penalty_dialog.SetActive(false);
        Overlap_dialog.SetActive(false);
        Who_dialog.SetActive(false);
        Catch_diaglog.SetActive(false);
    }
    /// <summary>
    /// int.Parse throws on text that is not a whole number. With "2", the loop runs for j = 0 and 1
    /// and hides teams 2 and 3 with their boxes, leaving only the first teamNumber teams.
    /// </summary>
    private void set_teamNum(string num)
    {
        teamNumber = int.Parse(num);
        for (int j = 0; j < 4 - teamNumber; j++)
        {
            teamList[teamNumber + j].SetActive(false);
            teamBoxList[teamNumber + j].SetActive(false);
        }
       
        Debug.Log("team 수: " + teamNumber);
    }
    private void set_penaltySpot(string num)
    {
        penaltySpot = int.Parse(num);
        // Updates the static index FollowThePath reads, so later landing checks use the new
        // penalty square.
        penaltyBlockIndex = penaltySpot;
        Debug.Log("벌칙칸: " + penaltySpot);
    }
    private void set_penaltyNum(string num)
    {
        penaltyNum = int.Parse(num);
        Debug.Log("벌칙칸에 걸렸을 때: " + penaltyNum);
    }
    private void set_overlapNum(string num)
    {
        overlapNum = int.Parse(num);
        Debug.Log("업을 때: " + overlapNum);
    }
    private void set_catchNum(string num)
    {
        catchNum = int.Parse(num);
        Debug.Log("잡을 때: " + catchNum);
    }
    private void set_loseNum(string num)
    {
        loseNum = int.Parse(num);
        Debug.Log("졌을 때: " + loseNum);
    }
    // Start is called before the first frame update
    void Start()
    {
        
        Debug.Log("Start 시작했음 아 제발!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        // Array order fixes team numbering: index 0 to 3 here matches teamNameList and MoveTeam's
        // 1-based number minus one.
        teamList = new GameObject[4];
        teamBoxList = new GameObject[4];
        soju_team = GameObject.Find("Soju_team");
        beer_team = GameObject.Find("Beer_team");
        whiskey_team = GameObject.Find("Whiskey_team");
        cocktail_team = GameObject.Find("Cocktail_team");
        teamList[0] = soju_team;
        teamList[1] = beer_team;
        teamList[2] = whiskey_team;
        teamList[3] = cocktail_team;
        teamBoxList[0] = GameObject.Find("soju_left");
        teamBoxList[1] = GameObject.Find("beer_left");
        teamBoxList[2] = GameObject.Find("whiskey_left");
        teamBoxList[3] = GameObject.Find("cocktail_left");

        roll_btn = GameObject.Find("roll").GetComponent<Button>();
        whoWinsText.text = "";
        
        plusChanceText = GameObject.Find("plusChance").GetComponent<TextChange>();

        whosTurnText.text = teamNameList[0] + " 팀 차례!";
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing below runs, not even the win checks, until every setting has been given.
        if (teamNumber != -1 && penaltySpot != -1 && penaltyNum != -1 && overlapNum != -1 && catchNum != -1 && loseNum != -1)
        {
            plusChanceText.ChanceTextSet();
            // A team's turn ends only when its moves reach the throw, the step is real, no catch,
            // overlap or penalty dialog is open and the landing scan has finished; being an
            // else-if chain, at most one team is handled per frame, in order 0 to 3.
            if ((teamList[0].GetComponent<TeamControl>().howManyMove >= abs(yutSideThrown)) && teamList[0].GetComponent<TeamControl>().isReallyMove && !teamList[0].GetComponent<TeamControl>().isCatchDialog && !teamList[0].GetComponent<TeamControl>().isOverlapDialog && !teamList[0].GetComponent<TeamControl>().isPenaltyDialog && teamList[0].GetComponent<TeamControl>().isDialogCheckAll)
            {
                // IfOneMoreMove is called before oneMoreChance is read, so its result decides
                // whether the same team throws again.
                roll_btn.GetComponent<rollButton>().IfOneMoreMove();
                if (rollButton.oneMoreChance > 0)
                {
                    whosTurnText.text = teamNameList[0] + " 팀 차례!";
                }
                else
                {
                    // The next team's label is (index + 1) % teamNumber; with two teams, team 1
                    // gives 2 % 2 = 0, back to the first team. Only the label and this team's
                    // TeamMoveAllowed change here; MoveTeam grants movement to a team.
                    whosTurnText.text = teamNameList[1 % teamNumber] + " 팀 차례!";
                    rollButton.oneMoreChance = 1;
                    teamList[0].GetComponent<TeamControl>().TeamMoveAllowed = false;
                }
                // Resetting the counter and copying each piece's square into startPointIndex
                // prepares the special-square checks in FollowThePath.Move for the next move.
                teamList[0].GetComponent<TeamControl>().howManyMove = 0;

                // Walks exactly three pieces, so each team's players list must hold at least three
                // entries.
                for (int i = 0; i < 3; i++)
                {
                    GameObject playerTemp = teamList[0].GetComponent<TeamControl>().players[i];
                    playerTemp.GetComponent<FollowThePath>().startPointIndex = playerTemp.GetComponent<FollowThePath>().wayPointIndex;
                }
                if(teamList[0].GetComponent<TeamControl>().nowMovePlayer != null)
                {
                    // Stops the piece that just moved so the coroutine ignores it until it is
                    // picked again.
                    teamList[0].GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().moveAllowed = false;
                }
                // Clearing this flag keeps the branch from firing again until the next landing
                // scan sets it.
                teamList[0].GetComponent<TeamControl>().isDialogCheckAll = false;
                Debug.Log("GC soju isDialogCheckAll : " + teamList[0].GetComponent<TeamControl>().isDialogCheckAll);
            }
            else if ((teamList[1].GetComponent<TeamControl>().howManyMove >= abs(yutSideThrown)) && teamList[1].GetComponent<TeamControl>().isReallyMove && !teamList[1].GetComponent<TeamControl>().isCatchDialog && !teamList[1].GetComponent<TeamControl>().isOverlapDialog && !teamList[1].GetComponent<TeamControl>().isPenaltyDialog && teamList[1].GetComponent<TeamControl>().isDialogCheckAll)
            {
                roll_btn.GetComponent<rollButton>().IfOneMoreMove();
                if (rollButton.oneMoreChance > 0)
                {
                    whosTurnText.text = teamNameList[1] + " 팀 차례!";
                }
                else
                {
                    whosTurnText.text = teamNameList[2 % teamNumber] + " 팀 차례!";
                    rollButton.oneMoreChance = 1;
                    teamList[1].GetComponent<TeamControl>().TeamMoveAllowed = false;
                }
                teamList[1].GetComponent<TeamControl>().howManyMove = 0;
                
                for (int i = 0; i < 3; i++)
                {
                    GameObject playerTemp = teamList[1].GetComponent<TeamControl>().players[i];
                    playerTemp.GetComponent<FollowThePath>().startPointIndex = playerTemp.GetComponent<FollowThePath>().wayPointIndex;
                }
                if (teamList[1].GetComponent<TeamControl>().nowMovePlayer != null)
                {
                    teamList[1].GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().moveAllowed = false;
                }
                teamList[1].GetComponent<TeamControl>().isDialogCheckAll = false;
                Debug.Log("GC beer isDialogCheckAll : " + teamList[1].GetComponent<TeamControl>().isDialogCheckAll);
            }
            else if ((teamNumber >= 3) && (teamList[2].GetComponent<TeamControl>().howManyMove >= abs(yutSideThrown)) && teamList[2].GetComponent<TeamControl>().isReallyMove && !teamList[2].GetComponent<TeamControl>().isCatchDialog && !teamList[2].GetComponent<TeamControl>().isOverlapDialog && !teamList[2].GetComponent<TeamControl>().isPenaltyDialog && teamList[2].GetComponent<TeamControl>().isDialogCheckAll)
            {
                roll_btn.GetComponent<rollButton>().IfOneMoreMove();
                if (rollButton.oneMoreChance > 0)
                {
                    whosTurnText.text = teamNameList[2] + " 팀 차례!";
                }
                else
                {
                    // With three teams this is 3 % 3 = 0, so the turn label wraps to the first
                    // team.
                    whosTurnText.text = teamNameList[3 % teamNumber] + " 팀 차례!";
                    rollButton.oneMoreChance = 1;
                    teamList[2].GetComponent<TeamControl>().TeamMoveAllowed = false;
                }
                teamList[2].GetComponent<TeamControl>().howManyMove = 0;
                for (int i = 0; i < 3; i++)
                {
                    GameObject playerTemp = teamList[2].GetComponent<TeamControl>().players[i];
                    playerTemp.GetComponent<FollowThePath>().startPointIndex = playerTemp.GetComponent<FollowThePath>().wayPointIndex;
                }
                if (teamList[2].GetComponent<TeamControl>().nowMovePlayer != null)
                {
                    teamList[2].GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().moveAllowed = false;
                }
                teamList[2].GetComponent<TeamControl>().isDialogCheckAll = false;
                Debug.Log("GC whiskey isDialogCheckAll : " + teamList[2].GetComponent<TeamControl>().isDialogCheckAll);
            }
            else if ((teamNumber >= 4) && (teamList[3].GetComponent<TeamControl>().howManyMove >= abs(yutSideThrown)) && teamList[3].GetComponent<TeamControl>().isReallyMove && !teamList[3].GetComponent<TeamControl>().isCatchDialog && !teamList[3].GetComponent<TeamControl>().isOverlapDialog && !teamList[3].GetComponent<TeamControl>().isPenaltyDialog && teamList[3].GetComponent<TeamControl>().isDialogCheckAll)
            {
                roll_btn.GetComponent<rollButton>().IfOneMoreMove();
                if (rollButton.oneMoreChance > 0)
                {
                    whosTurnText.text = teamNameList[3] + " 팀 차례!";
                }
                else
                {
                    // 0 % teamNumber is always 0, so the turn label after the fourth team names
                    // the first team.
                    whosTurnText.text = teamNameList[0 % teamNumber] + " 팀 차례!";
                    rollButton.oneMoreChance = 1;
                    teamList[3].GetComponent<TeamControl>().TeamMoveAllowed = false;
                }
                teamList[3].GetComponent<TeamControl>().howManyMove = 0;
                for (int i = 0; i < 3; i++)
                {
                    GameObject playerTemp = teamList[3].GetComponent<TeamControl>().players[i];
                    playerTemp.GetComponent<FollowThePath>().startPointIndex = playerTemp.GetComponent<FollowThePath>().wayPointIndex;
                }
                if (teamList[3].GetComponent<TeamControl>().nowMovePlayer != null)
                {
                    teamList[3].GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().moveAllowed = false;
                }
                teamList[3].GetComponent<TeamControl>().isDialogCheckAll = false;
                Debug.Log("GC cocktail isDialogCheckAll : " + teamList[3].GetComponent<TeamControl>().isDialogCheckAll);
            }


            // All teams are tested every frame without else, so if several reach 0 together the
            // last label written stays shown.
            if (teamList[0].GetComponent<TeamControl>().leftPlayer==0)
            {
                whoWinsText.gameObject.SetActive(true);
                whoWinsText.text = "소주 팀 승리!";
                gameOver = true;
            }
            if (teamList[1].GetComponent<TeamControl>().leftPlayer == 0)
            {
                whoWinsText.gameObject.SetActive(true);
                whoWinsText.text = "맥주 팀 승리!";
                gameOver = true;
            }
            if (teamNumber >= 3)
            {
                
                if (teamList[2].GetComponent<TeamControl>().leftPlayer == 0)
                {
                    whoWinsText.gameObject.SetActive(true);
                    whoWinsText.text = "양주 팀 승리!";
                    gameOver = true;
                }
            }
            if (teamNumber >= 4)
            {
                
                if (teamList[3].GetComponent<TeamControl>().leftPlayer == 0)
                {
                    whoWinsText.gameObject.SetActive(true);
                    whoWinsText.text = "칵테일 팀 승리!";
                    gameOver = true;
                }
            }
            if (gameOver)
            {
                // Only the first teamNumber teams are hidden. Application.Quit has no effect when
                // running inside the Unity editor.
                for (int i = 0; i < teamNumber; ++i)
                {
                    teamList[i].SetActive(false);
                }
                Application.Quit();
            }
        }
    }
    /// <summary>
    /// TeamToMove is 1-based, so 1 selects teamList[0]. It grants movement, shows Who_dialog, then
    /// calls the TeamControl button methods in order: reset first, then the three setup calls.
    /// </summary>
    public static void MoveTeam(int TeamToMove)
    {
        teamList[TeamToMove-1].GetComponent<TeamControl>().TeamMoveAllowed = true;
        Who_dialog.SetActive(true);
        teamList[TeamToMove - 1].GetComponent<TeamControl>().isWhoDialog = true;
        teamList[TeamToMove - 1].GetComponent<TeamControl>().button_interactable_reset();
        teamList[TeamToMove - 1].GetComponent<TeamControl>().button_exist_interactable();
        teamList[TeamToMove - 1].GetComponent<TeamControl>().button_new_interactable();
        teamList[TeamToMove - 1].GetComponent<TeamControl>().button_not_interactable();
    }
    /// <summary>
    /// Returns -n for negative input and n otherwise, so abs(-1) is 1 and abs(3) is 3.
    /// </summary>
    public int abs(int n)
    {
        if (n < 0)
        {
            return (-1) * n;
        }
        else
        {
            return n;
        }
    }

}
