/*
 * Handles the two choices of the move dialog for the player piece whose FollowThePath.isDialog is
 * set. button_1_clicked moves the piece to another waypoint index when it stands on 5, 10, 22 or
 * 27, and button_2_clicked steps it one waypoint forward. Both hide the manager's Move_dialog and
 * nudge the piece one frame toward its new waypoint. They then clear isDialog and playerOn5, so
 * the next dialog starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathFindButton : MonoBehaviour
{
    public GameObject playerOn5;
    public GameObject waypoint5;
    GameObject[] players;

    public void button_1_clicked()
    {
        // Players are looked up on each click, and FindGameObjectsWithTag returns only active
        // objects, so a hidden piece cannot be picked.
        players = GameObject.FindGameObjectsWithTag("Player");

        for (int i = 0; i < players.Length; ++i)
        {
            Debug.Log("players : " + players[i]);
            Debug.Log("players isDialog : " + players[i].GetComponent<FollowThePath>().isDialog);
        }
        for (int i = 0; i < players.Length; ++i)
        {
            // If more than one piece has isDialog set, the last one found is used.
            if (players[i].GetComponent<FollowThePath>().isDialog == true)
            {
                playerOn5 = players[i];
            }
        }
        playerOn5.GetComponent<FollowThePath>().manager.Move_dialog.SetActive(false);
        // Index changes: 5 becomes 20, 10 becomes 25, 22 becomes 28 and 27 becomes 23, and any
        // other index is left as it is. startPointIndex moves by the same amount, so the gap
        // between the two indexes is unchanged.
        if (playerOn5.GetComponent<FollowThePath>().wayPointIndex == 5 || playerOn5.GetComponent<FollowThePath>().wayPointIndex == 10)
        {
            playerOn5.GetComponent<FollowThePath>().wayPointIndex += 15;
            playerOn5.GetComponent<FollowThePath>().startPointIndex += 15;
        }
        else if (playerOn5.GetComponent<FollowThePath>().wayPointIndex == 22)
        {
            playerOn5.GetComponent<FollowThePath>().wayPointIndex += 6;
            playerOn5.GetComponent<FollowThePath>().startPointIndex += 6;
        }
        else if (playerOn5.GetComponent<FollowThePath>().wayPointIndex == 27)
        {
            playerOn5.GetComponent<FollowThePath>().wayPointIndex -= 4;
            playerOn5.GetComponent<FollowThePath>().startPointIndex -= 4;
        }
        // MoveTowards moves the piece at most moveSpeed times one frame's deltaTime, so this only
        // starts it toward the new waypoint.
        playerOn5.GetComponent<FollowThePath>().transform.position = Vector2.MoveTowards(playerOn5.GetComponent<FollowThePath>().transform.position, playerOn5.GetComponent<FollowThePath>().waypoints[playerOn5.GetComponent<FollowThePath>().wayPointIndex].transform.position, playerOn5.GetComponent<FollowThePath>().moveSpeed * Time.deltaTime);
        playerOn5.GetComponent<FollowThePath>().isDialog = false;
        playerOn5 = null;
    }

    public void button_2_clicked()
    {
        players = GameObject.FindGameObjectsWithTag("Player");
        for (int i = 0; i < players.Length; ++i)
        {
            if (players[i].GetComponent<FollowThePath>().isDialog == true)
            {
                playerOn5 = players[i];
            }
        }

        playerOn5.GetComponent<FollowThePath>().manager.Move_dialog.SetActive(false);
        // Both indexes advance by one together, keeping their gap unchanged.
        playerOn5.GetComponent<FollowThePath>().wayPointIndex++;
        playerOn5.GetComponent<FollowThePath>().startPointIndex++;
        playerOn5.GetComponent<FollowThePath>().transform.position = Vector2.MoveTowards(playerOn5.GetComponent<FollowThePath>().transform.position, playerOn5.GetComponent<FollowThePath>().waypoints[playerOn5.GetComponent<FollowThePath>().wayPointIndex].transform.position, playerOn5.GetComponent<FollowThePath>().moveSpeed * Time.deltaTime);
        playerOn5.GetComponent<FollowThePath>().isDialog = false;

        playerOn5 = null;
    }
}
