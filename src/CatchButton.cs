/*
 * Handles the two buttons of the catch dialog that FollowThePath.Update opens when a moved piece
 * ends exactly on another team's piece. Both handlers find the team whose isCatchDialog flag is
 * set, clear that flag, hide Catch_diaglog and re-enable the roll button. The catch handler also
 * sends every piece in that team's same_Distance_Enemy list back to waypoint 0, while the release
 * handler only empties the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatchButton : MonoBehaviour
{
    public GameControl manager;
    public GameObject NowTeam;
    /// <summary>
    /// Filled once in Start with the objects tagged "Team" that are active at that moment.
    /// </summary>
    GameObject[] teams;
    public Button roll_btn;

    // Start is called before the first frame update
    void Start()
    {
        teams = GameObject.FindGameObjectsWithTag("Team");
        roll_btn = GameObject.Find("roll").GetComponent<Button>();
    }
    public void button_catch_clicked()
    {
        // If several teams have the flag set, the last one in array order wins; if none has it,
        // NowTeam keeps the team chosen on an earlier click.
        for(int i = 0;i < teams.Length;i++)
        {
            if(teams[i].GetComponent<TeamControl>().isCatchDialog == true)
            {
                NowTeam = teams[i];
            }
        }
        NowTeam.GetComponent<TeamControl>().isCatchDialog = false;
        manager.Catch_diaglog.SetActive(false);

        for(int i = 0; i< NowTeam.GetComponent<TeamControl>().same_Distance_Enemy.Count; i++)
        {
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().wayPointIndex = 0;
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().startPointIndex = 0;
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].transform.position = NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().waypoints[0].position;
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().isActive = false;
            // The caught piece's own team, found through its parent, gets howManyValue pieces back
            // as unstarted, and the catching side gains as many extra throws; catching a stack of
            // two adds 2 to each.
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponentInParent<TeamControl>().noStartPlayer += NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().howManyValue;
            rollButton.oneMoreChance += NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().howManyValue;
            // A stacked piece is reset to a single piece with its team's first sprite before it is
            // hidden.
            if(NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().howManyValue > 1)
            {
                NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<FollowThePath>().howManyValue = 1;
                NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponent<SpriteRenderer>().sprite = NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].GetComponentInParent<TeamControl>().playerSprites[0];
            }
            NowTeam.GetComponent<TeamControl>().same_Distance_Enemy[i].SetActive(false);
        }
        // Emptied so the next landing check starts from an empty list.
        NowTeam.GetComponent<TeamControl>().same_Distance_Enemy.Clear();
        roll_btn.interactable = true;
    }

    public void button_release_clicked()
    {
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isCatchDialog == true)
            {
                NowTeam = teams[i];
            }
        }
        NowTeam.GetComponent<TeamControl>().isCatchDialog = false;
        manager.Catch_diaglog.SetActive(false);
        // Releasing leaves the enemy pieces on the board and only drops them from the list.
        NowTeam.GetComponent<TeamControl>().same_Distance_Enemy.Clear();
        Debug.Log("release!");
        roll_btn.interactable = true;
    }
}
