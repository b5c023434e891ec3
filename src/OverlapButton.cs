/*
 * Resolves the overlap dialog for the team whose isOverlapDialog is set. One button stacks the
 * team's same-distance pieces onto the moving piece, and the other leaves them apart. Both clear
 * the flag, hide GameControl's Overlap_dialog, empty same_Distance_Team and re-enable the roll
 * button, so the next throw waits until one of them is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
public class OverlapButton : MonoBehaviour
{
    public GameControl manager;
    public GameObject NowTeam;

    GameObject[] teams;
    public Button roll_btn;
    void Start()
    {
        // Team objects are collected once, here, so neither button scans a team tagged after
        // Start.
        teams = GameObject.FindGameObjectsWithTag("Team");

        roll_btn = GameObject.Find("roll").GetComponent<Button>();
    }

    public void button_overlap_clicked()
    {
        // If several teams have the flag set, the last one in the array becomes NowTeam.
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isOverlapDialog)
            {
                NowTeam = teams[i];
            }
        }

        NowTeam.GetComponent<TeamControl>().isOverlapDialog = false;
        manager.Overlap_dialog.SetActive(false);
        for (int i = 0; i < NowTeam.GetComponent<TeamControl>().same_Distance_Team.Count; i++)
        {
            NowTeam.GetComponent<TeamControl>().same_Distance_Team[i].GetComponent<FollowThePath>().isActive = false;
            // Each stacked piece's count is added to the mover's count. For example, a mover of 1
            // taking a piece of 1 becomes 2 and shows playerSprites[1], so playerSprites needs an
            // entry for every reachable count.
            NowTeam.GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().howManyValue += NowTeam.GetComponent<TeamControl>().same_Distance_Team[i].GetComponent<FollowThePath>().howManyValue;
            NowTeam.GetComponent<TeamControl>().nowMovePlayer.GetComponent<SpriteRenderer>().sprite = NowTeam.GetComponent<TeamControl>().playerSprites[NowTeam.GetComponent<TeamControl>().nowMovePlayer.GetComponent<FollowThePath>().howManyValue - 1];

            // The absorbed piece goes back to waypoint 0 and is hidden, and the mover carries its
            // count.
            NowTeam.GetComponent<TeamControl>().same_Distance_Team[i].GetComponent<FollowThePath>().startPointIndex = 0;
            NowTeam.GetComponent<TeamControl>().same_Distance_Team[i].GetComponent<FollowThePath>().wayPointIndex = 0;
            NowTeam.GetComponent<TeamControl>().same_Distance_Team[i].SetActive(false);
        }
        NowTeam.GetComponent<TeamControl>().same_Distance_Team.Clear();
        roll_btn.interactable = true;
    }
    public void button_seperate_clicked()
    {
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isOverlapDialog)
            {
                NowTeam = teams[i];
            }
        }
        NowTeam.GetComponent<TeamControl>().isOverlapDialog = false;
        manager.Overlap_dialog.SetActive(false);
        NowTeam.GetComponent<TeamControl>().same_Distance_Team.Clear();
        Debug.Log("release!");
        roll_btn.interactable = true;
    }
}
