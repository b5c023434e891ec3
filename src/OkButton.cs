/*
 * Handles the OK button of the penalty dialog. It finds the team whose isPenaltyDialog is set,
 * clears that flag, hides Penalty_dialog and re-enables the roll button.
 */
using UnityEngine;
using UnityEngine.UI;

public class OkButton : MonoBehaviour
{
    public GameControl manager;
    public GameObject NowTeam;
    GameObject[] teams;
    public Button roll_btn;


    // Start is called before the first frame update
    void Start()
    {
        teams = GameObject.FindGameObjectsWithTag("Team");
        roll_btn = GameObject.Find("roll").GetComponent<Button>();
    }
    public void penalty_button_clicked()
    {
        // The last team with the flag wins; if none has it, NowTeam keeps its earlier value.
        for (int i = 0; i < teams.Length; i++)
        {
            if (teams[i].GetComponent<TeamControl>().isPenaltyDialog == true)
            {
                NowTeam = teams[i];
            }
        }

        NowTeam.GetComponent<TeamControl>().isPenaltyDialog = false;
        manager.Penalty_dialog.SetActive(false);
        roll_btn.interactable = true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
