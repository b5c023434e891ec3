/*
 * Holds one team's piece state and the rules for the who dialog's buttons, which are found by name
 * as who_button_1 and who_button_2. Awake parks the first three pieces on waypoint 0 and hides
 * them. The interactable checks switch off a button that cannot apply, and button_not_interactable
 * closes the dialog and re-enables roll when both buttons are off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamControl : MonoBehaviour
{
    public bool TeamMoveAllowed;
    public GameObject[] players;
    public GameControl manager;
    public int howManyMove;
    public bool isReallyMove;
    public int leftPlayer = 3;
    /// <summary>
    /// Counts pieces not yet on the board; WhoButton lowers it by one each time a new piece enters.
    /// </summary>
    public int noStartPlayer = 3;
    public bool isWhoDialog;
    public GameObject nowMovePlayer;
    public bool isExistButton;
    public bool isCatchDialog;

    public bool isOverlapDialog;

    public bool isPenaltyDialog;

    public List<GameObject> same_Distance_Enemy = new List<GameObject>();
    /// <summary>
    /// Holds pieces that OverlapButton either merges into nowMovePlayer or drops; the list is
    /// emptied in both cases.
    /// </summary>
    public List<GameObject> same_Distance_Team = new List<GameObject>();
    public Text left_player_text;
    public int leftTurn;

    public Sprite[] playerSprites;
    public bool isDialogCheckAll;

    public Button exist_btn;
    public Button new_btn;

    public Button roll_btn;
    private void Awake()
    {
        // Awake needs players to hold at least three entries, each with a FollowThePath that has a
        // waypoint 0.
        for (int i = 0; i < 3; i++)
        {
            players[i].transform.position = players[i].GetComponent<FollowThePath>().waypoints[0].position;
            players[i].SetActive(false);
        }
        nowMovePlayer = null;
    }
    void Start()
    {
        howManyMove = 0;
        isReallyMove = false;
        roll_btn = GameObject.Find("roll").GetComponent<Button>();
    }

    public void button_exist_interactable()
    {
        exist_btn = GameObject.Find("who_button_1").GetComponent<Button>();
        // Equal counts mean no remaining piece has started, for example 3 left and 3 not started,
        // so there is nothing on the board to move.
        if (noStartPlayer == leftPlayer)
        {
            exist_btn.interactable = false;
        }
    }

    public void button_new_interactable()
    {
        new_btn = GameObject.Find("who_button_2").GetComponent<Button>();

        // A backdo throw (-1) disables entering a new piece, and this is checked before the count
        // of unstarted pieces.
        if (GameControl.yutSideThrown == -1)
        {
            new_btn.interactable = false;
            return;
        }

        if (noStartPlayer == 0)
        {
            new_btn.interactable = false;
        }
    }

    public void button_not_interactable()
    {
        exist_btn = GameObject.Find("who_button_1").GetComponent<Button>();
        new_btn = GameObject.Find("who_button_2").GetComponent<Button>();
        // Reads the button states left by the two checks above. With both buttons off, the team
        // skips the dialog: howManyMove is set to 6, the flags are set, and the roll button comes
        // back.
        if (!new_btn.interactable && !exist_btn.interactable)
        {
            howManyMove = 6;
            isReallyMove = true;
            isDialogCheckAll = true;
            isWhoDialog = false;
            GameControl.Who_dialog.SetActive(false);
            roll_btn.interactable = true;
        }
    }

    public void button_interactable_reset()
    {
        exist_btn = GameObject.Find("who_button_1").GetComponent<Button>();
        new_btn = GameObject.Find("who_button_2").GetComponent<Button>();
        // The shared buttons stay disabled until this reset turns them back on.
        exist_btn.interactable = true;
        new_btn.interactable = true;
    }

}
