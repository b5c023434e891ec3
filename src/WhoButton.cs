/*
 * Answers the who dialog for the team whose isWhoDialog is set. button_exist_clicked sets
 * isExistButton, and button_new_clicked brings the first waiting piece onto the board and starts
 * its Move coroutine. Both then clear isWhoDialog and hide GameControl.Who_dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhoButton : MonoBehaviour
{
    GameObject[] teams;
    public GameObject NowTeam;
    public GameControl manager;
    public static GameObject target;
    void Start()
    {
        teams = GameObject.FindGameObjectsWithTag("Team");
    }

    public void button_exist_clicked()
    {
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isWhoDialog)
            {
                NowTeam = teams[i];
            }
        }

        NowTeam.GetComponent<TeamControl>().isExistButton = true;
        NowTeam.GetComponent<TeamControl>().isWhoDialog = false;
        GameControl.Who_dialog.SetActive(false);
    }
    public void button_new_clicked()
    {
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isWhoDialog)
            {
                NowTeam = teams[i];
            }
        }
        for (int i = 0; i < NowTeam.GetComponent<TeamControl>().players.Length; i++)
        {
            
            GameObject player = NowTeam.GetComponent<TeamControl>().players[i];
            // Scans players in array order and takes the first piece that has neither won nor is
            // active. The break stops a second piece from entering, and if no piece qualifies the
            // dialog still closes.
            if (!player.GetComponent<FollowThePath>().isWin && !player.GetComponent<FollowThePath>().isActive)
            {
                
                player.SetActive(true);
                player.GetComponent<FollowThePath>().isActive = true;
                NowTeam.GetComponent<TeamControl>().nowMovePlayer = player;
                player.GetComponent<FollowThePath>().moveAllowed = true;
                player.transform.position = player.GetComponent<FollowThePath>().waypoints[0].position;
                NowTeam.GetComponent<TeamControl>().noStartPlayer--;
                // The coroutine runs on the piece's own FollowThePath, so it is tied to that
                // piece's object rather than to this button.
                player.GetComponent<FollowThePath>().StartCoroutine(player.GetComponent<FollowThePath>().Move());
                break;
            }
        }
        NowTeam.GetComponent<TeamControl>().isWhoDialog = false;
        GameControl.Who_dialog.SetActive(false);
    }
}
