/*
 * Moves one piece along the waypoints array and detects what happens where it stops. Move is a
 * coroutine that ticks every 0.05 s. While the piece and its parent TeamControl are allowed to
 * move, it picks the next waypoint index, steps toward it and counts each arrival in the team's
 * howManyMove. It sets isEnd once the count reaches the thrown value. Update then checks the
 * landing square for the penalty block and for pieces of the same or other teams, and opens the
 * matching dialogs. It sets isDialogCheckAll, which GameControl.Update waits for before ending the
 * turn. A mouse click in Update selects which piece moves through CastRay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FollowThePath : MonoBehaviour
{
    public Transform[] waypoints; //말 이동칸
    [SerializeField] public float moveSpeed = 1f; //움직이는 속도
    [HideInInspector]
    public int wayPointIndex; //말의 위치

    /// <summary>
    /// Set by GameControl to wayPointIndex at the end of each turn, so during a turn it holds the
    /// square the piece started from and decides the special moves below.
    /// </summary>
    public int startPointIndex;
    public bool moveAllowed;
    public GameControl manager;
    public bool isDialog;
    public bool isEnd;
    public bool isBackdoMove;
    public GameObject Penalty_block;
    public bool isActive;
    /// <summary>
    /// Number of pieces this object stands for; catches and finishing subtract or return this many.
    /// </summary>
    public int howManyValue = 1;
    public bool isWin;
    public Button roll_btn;

    public GameObject[] all_player;

    /// <summary>
    /// Places the penalty block using the value penaltyBlockIndex has when this Awake runs; nothing
    /// in this class moves the block again afterwards.
    /// </summary>
    private void Awake()
    {
        Penalty_block = GameObject.Find("penalty_block");
        Penalty_block.transform.position = waypoints[GameControl.penaltyBlockIndex].transform.position;
    }

    // Start is called before the first frame update
    void Start()
    {
        roll_btn = GameObject.Find("roll").GetComponent<Button>();
        isEnd = false;
        Debug.Log("isEnd Start : " + isEnd);
        isBackdoMove = false;
    }

    public IEnumerator Move()
    {
        // Never exits on its own; each tick does at most one step decision and one MoveTowards
        // step, then waits 0.05 s.
        while (true)
        {
            if (moveAllowed && transform.parent.GetComponent<TeamControl>().TeamMoveAllowed == true)
            {
                // A throw of -1 moves one square backwards; isBackdoMove stops a second step, and
                // CastRay clears it when a piece is picked again.
                if (isDialog == false && GameControl.yutSideThrown == -1 &&  isBackdoMove == false && transform.position == waypoints[wayPointIndex].transform.position)
                {
                    transform.parent.GetComponent<TeamControl>().isReallyMove = false;
                    // From start squares 1, 20 and 25 the backward step jumps to indices 30, 5 and
                    // 10 instead of simply subtracting one.
                    if (startPointIndex == 1)
                    {
                        wayPointIndex = 30;
                    }
                    else if (startPointIndex == 20)
                    {
                        wayPointIndex = 5;
                    }
                    else if (startPointIndex == 25)
                    {
                        wayPointIndex = 10;
                    }
                    else
                    {
                        wayPointIndex--;
                    }
                    isBackdoMove = true;
                }
                else if (isDialog == false && transform.parent.GetComponent<TeamControl>().howManyMove < GameControl.yutSideThrown && transform.position == waypoints[wayPointIndex].transform.position)
                {
                    transform.parent.GetComponent<TeamControl>().isReallyMove = false;
                    // Starting on square 5, 10, 22 or 27 opens Move_dialog with two arrow labels;
                    // isDialog blocks further stepping and counting until it is cleared.
                    if (startPointIndex == 5)
                    {
                        isDialog = true;
                        manager.button_1_text.text = "↙\uFE0E";
                        manager.button_2_text.text = "←"; //좌
                        manager.Move_dialog.SetActive(true);
                    }
                    else if (startPointIndex == 10)
                    {
                        isDialog = true;
                        manager.button_1_text.text = "↘\uFE0E";
                        manager.button_2_text.text = "↓"; //하
                        manager.Move_dialog.SetActive(true);
                    }
                    else if(startPointIndex == 22)
                    {
                        isDialog = true;
                        manager.button_1_text.text = "↘\uFE0E";
                        manager.button_2_text.text = "↙\uFE0E";
                        manager.Move_dialog.SetActive(true);
                    }
                    else if(startPointIndex == 27)
                    {
                        isDialog = true;
                        manager.button_1_text.text = "↙\uFE0E";
                        manager.button_2_text.text = "↘\uFE0E";
                        manager.Move_dialog.SetActive(true);
                    }
                    else if (wayPointIndex == 24)
                    {
                        // Square 24 continues at 15 (24 - 9) and square 19 continues at 30 (19 +
                        // 11) instead of the next index.
                        wayPointIndex -= 9;
                    }
                    else if (wayPointIndex == 19)
                    {
                        wayPointIndex += 11;
                    }
                    else if(wayPointIndex == 30)
                    {
                        // Reaching index 30 removes howManyValue pieces from the team's remaining
                        // count and updates its label; leftPlayer reaching 0 is what
                        // GameControl.Update reports as a win.
                        transform.parent.GetComponent<TeamControl>().leftPlayer -= howManyValue;
                        transform.parent.GetComponent<TeamControl>().left_player_text.text = transform.parent.GetComponent<TeamControl>().leftPlayer.ToString();
                        if (transform.parent.GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().wayPointIndex == 30)
                        {
                            isWin = true;
                            // Setting howManyMove to 6 together with isDialogCheckAll lets
                            // GameControl's turn-end test on howManyMove pass for any throw whose
                            // absolute value is at most 6.
                            transform.parent.GetComponent<TeamControl>().howManyMove = 6;
                            transform.parent.GetComponent<TeamControl>().isDialogCheckAll = true;
                            Debug.Log("117 isDialogCheckAll : " + transform.parent.GetComponent<TeamControl>().isDialogCheckAll);
                            transform.parent.GetComponent<TeamControl>().nowMovePlayer.SetActive(false);
                            isDialog = false;
                            roll_btn.interactable = true;
                        }
                    }
                    else
                    {
                        wayPointIndex++;
                    }
                }
                // Advances at most moveSpeed * Time.deltaTime per tick, so a square may take
                // several ticks to reach.
                transform.position = Vector2.MoveTowards(transform.position, waypoints[wayPointIndex].transform.position, moveSpeed * Time.deltaTime);

                // An arrival is counted while no dialog is open; since the test passes on every
                // tick spent standing on the target, the count can keep rising but stops at 7
                // because of the <= 6 limit.
                if ((isDialog == false) && (transform.position == waypoints[wayPointIndex].transform.position) && (transform.GetComponentInParent<TeamControl>().isCatchDialog == false) && (transform.GetComponentInParent<TeamControl>().isOverlapDialog == false) && (transform.parent.GetComponent<TeamControl>().howManyMove <= 6))
                {
                    transform.parent.GetComponent<TeamControl>().howManyMove++;
                    Debug.Log("moved!");
                }
                transform.parent.GetComponent<TeamControl>().isReallyMove = true;

                // For a throw of -1 the target count is -(-1) = 1, so the turn step ends after the
                // single backward arrival.
                if ((transform.parent.GetComponent<TeamControl>().howManyMove == -GameControl.yutSideThrown) && transform.parent.GetComponent<TeamControl>().isReallyMove && !transform.GetComponentInParent<TeamControl>().isDialogCheckAll)
                {
                    isEnd = true;
                    
                    Debug.Log("136 isEnd : " + isEnd);
                    // The roll button stays disabled while a catch, overlap or penalty dialog is
                    // open; those dialogs' own buttons re-enable it.
                    if(!transform.GetComponentInParent<TeamControl>().isCatchDialog && !transform.GetComponentInParent<TeamControl>().isOverlapDialog && !transform.GetComponentInParent<TeamControl>().isPenaltyDialog)
                    {
                        roll_btn.interactable = true;
                    }                   
                }
                else if((GameControl.yutSideThrown != -1) && (transform.parent.GetComponent<TeamControl>().howManyMove >= GameControl.yutSideThrown) && transform.parent.GetComponent<TeamControl>().isReallyMove && !transform.GetComponentInParent<TeamControl>().isDialogCheckAll)
                {
                    isEnd = true;
                    Debug.Log("148 isEnd : " + isEnd);
                    if (!transform.GetComponentInParent<TeamControl>().isCatchDialog && !transform.GetComponentInParent<TeamControl>().isOverlapDialog && !transform.GetComponentInParent<TeamControl>().isPenaltyDialog)
                    {
                        roll_btn.interactable = true;
                    }
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Clicking a "Player" piece picks it only if its team may move and isExistButton is still set;
    /// clearing isExistButton afterwards means later clicks on other pieces of that team are
    /// ignored until it is set again.
    /// </summary>
    public void CastRay()
    {
        WhoButton.target = null;
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);
        if (hit.collider != null && hit.collider.gameObject.tag == "Player" &&
            hit.collider.gameObject.GetComponentInParent<TeamControl>().TeamMoveAllowed == true &&
            hit.collider.gameObject.GetComponentInParent<TeamControl>().isExistButton == true)   
        {
            hit.collider.gameObject.GetComponentInParent<TeamControl>().nowMovePlayer = hit.collider.gameObject;
            hit.collider.gameObject.GetComponent<FollowThePath>().moveAllowed = true;
            hit.collider.gameObject.GetComponent<FollowThePath>().isBackdoMove = false;
            hit.collider.gameObject.GetComponentInParent<TeamControl>().isExistButton = false;
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Every FollowThePath instance runs this raycast on the same click, so the selection
            // logic is repeated once per piece.
            CastRay();
        }

        // Runs once per landing: isEnd is cleared and isDialogCheckAll is set at the end, so the
        // scan is not repeated until GameControl resets isDialogCheckAll for the next turn.
        if (isEnd && !transform.GetComponentInParent<TeamControl>().isDialogCheckAll)
        {
            // FindGameObjectsWithTag returns only active objects, so pieces hidden after a catch
            // or on finishing are not counted.
            all_player = GameObject.FindGameObjectsWithTag("Player");
            Debug.Log("돌아!");
            Debug.Log(GameControl.penaltyBlockIndex);
            if (transform.position == waypoints[GameControl.penaltyBlockIndex].transform.position)
            { 
                manager.Penalty_dialog.SetActive(true);
                transform.GetComponentInParent<TeamControl>().isPenaltyDialog = true;
            }

            for (int i = 0; i < all_player.Length; i++)
            {
                float temp_dis = Vector2.Distance(transform.position, all_player[i].transform.position);
                // Only an exact distance of 0 counts. Because MoveTowards snaps onto waypoint
                // positions, pieces standing on the same waypoint compare equal; the parent
                // decides between enemy and teammate.
                if(temp_dis == 0.0f && this.gameObject != all_player[i] && transform.parent != all_player[i].transform.parent)
                {
                    // Contains keeps a piece from being added twice when the list already holds
                    // it.
                    if (!transform.GetComponentInParent<TeamControl>().same_Distance_Enemy.Contains(all_player[i]))
                    {
                        transform.GetComponentInParent<TeamControl>().same_Distance_Enemy.Add(all_player[i]);
                    }
                }
                else if (temp_dis == 0.0f && this.gameObject != all_player[i] && transform.parent == all_player[i].transform.parent)
                {
                    if (!transform.GetComponentInParent<TeamControl>().same_Distance_Team.Contains(all_player[i]))
                    {
                        transform.GetComponentInParent<TeamControl>().same_Distance_Team.Add(all_player[i]);
                    }
                }
            }
            for(int i = 0; i < transform.GetComponentInParent<TeamControl>().same_Distance_Enemy.Count; i++)
            {
                Debug.Log("Enemy : " + transform.GetComponentInParent<TeamControl>().same_Distance_Enemy[i]);
            }
            for (int i = 0; i < transform.GetComponentInParent<TeamControl>().same_Distance_Team.Count; i++)
            {
                Debug.Log("Team : " + transform.GetComponentInParent<TeamControl>().same_Distance_Team[i]);
            }

            // Overlap and catch dialogs are decided independently, so both can open for one
            // landing, together with the penalty dialog.
            if (transform.GetComponentInParent<TeamControl>().same_Distance_Team.Count > 0) 
            { 
                manager.Overlap_dialog.SetActive(true);
                transform.GetComponentInParent<TeamControl>().isOverlapDialog = true;
            }
            if (transform.GetComponentInParent<TeamControl>().same_Distance_Enemy.Count > 0) 
            {
                manager.Catch_diaglog.SetActive(true);
                transform.GetComponentInParent<TeamControl>().isCatchDialog = true;
            }
            isEnd = false;
            Debug.Log("226 isEnd : " + isEnd);
            transform.GetComponentInParent<TeamControl>().isDialogCheckAll = true;
            Debug.Log("227 isDialogCheckAll : " + transform.GetComponentInParent<TeamControl>().isDialogCheckAll);
        }
    }
}
