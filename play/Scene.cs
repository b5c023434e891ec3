/*
 * Creates every object the game scripts expect before Engine.Load runs, wiring their fields by
 * hand. It records them in the static collections that Program uses to act and to print. Creation
 * order matters, because Load awakens objects in that order and PrintScreen lists texts, dialogs
 * and pieces in the order they were added. A dialog's buttons are found later by their transform's
 * parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the Unity editor scene holds: the objects, their names, tags and components, the
/// wired fields and the button listeners.
/// </summary>
public static class Scene
{
    public static GameControl manager;
    /// <summary>
    /// Squares 0 to 30; 0 and 30 share the start position, as Square shows.
    /// </summary>
    public static readonly Transform[] waypoints = new Transform[31];
    public static GameObject penaltyBlock;
    public static Button roll;
    public static readonly List<Text> texts = new List<Text>();
    public static readonly List<GameObject> dialogs = new List<GameObject>();
    public static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    public static readonly Dictionary<Button, Text> labels = new Dictionary<Button, Text>();
    public static readonly Dictionary<string, GameObject> pieces = new Dictionary<string, GameObject>();

    public static void Build()
    {
        // The MainCamera tag is how Camera.main finds this object.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        for (int i = 0; i < waypoints.Length; i++)
        {
            waypoints[i] = new GameObject("waypoint_" + i).transform;
            waypoints[i].position = Square(i);
        }
        penaltyBlock = new GameObject("penalty_block");
        // (-1,-1) matches no square, so the block counts as off the board until something moves
        // it.
        penaltyBlock.transform.position = new Vector2(-1f, -1f);

        manager = new GameObject("GameManager").AddComponent<GameControl>();
        manager.whosTurnText = Label("whosTurn", null);
        manager.whoWinsText = Label("whoWins", null);
        // Hidden at the start, so PrintScreen leaves the win text out until it is shown.
        manager.whoWinsText.gameObject.SetActive(false);

        string[] teamNames = { "soju", "beer", "whiskey", "cocktail" };
        foreach (string teamName in teamNames)
        {
            GameObject team = new GameObject(char.ToUpper(teamName[0]) + teamName.Substring(1) + "_team") { tag = "Team" };
            TeamControl control = team.AddComponent<TeamControl>();
            control.manager = manager;
            control.left_player_text = Label(teamName + "_left", null);
            control.left_player_text.text = "3";
            control.playerSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
            control.players = new GameObject[3];
            for (int j = 0; j < 3; j++)
            {
                GameObject piece = new GameObject(teamName + "_" + (j + 1)) { tag = "Player" };
                piece.transform.parent = team.transform;
                FollowThePath path = piece.AddComponent<FollowThePath>();
                path.waypoints = waypoints;
                path.manager = manager;
                path.moveSpeed = 30f;
                piece.AddComponent<SpriteRenderer>().sprite = control.playerSprites[0];
                // Radius 0.4 keeps neighbouring squares apart: ring squares are 1 apart and
                // diagonal ones about 0.83, more than two radii. Pieces on one square still
                // overlap.
                piece.AddComponent<CircleCollider2D>().radius = 0.4f;
                control.players[j] = piece;
                pieces[piece.name] = piece;
            }
        }

        WhoButton who = Dialog<WhoButton>("Who_Dialog");
        who.manager = manager;
        Button(who.gameObject, "who_button_1", who.button_exist_clicked);
        Button(who.gameObject, "who_button_2", who.button_new_clicked);

        PathFindButton route = Dialog<PathFindButton>("Move_Dialog");
        manager.Move_dialog = route.gameObject;
        // Each label is parented to its button, so PrintScreen shows its text beside the button in
        // the Move_Dialog line.
        manager.button_1_text = Label("button_1_text", Button(route.gameObject, "button_1", route.button_1_clicked));
        manager.button_2_text = Label("button_2_text", Button(route.gameObject, "button_2", route.button_2_clicked));

        OkButton penalty = Dialog<OkButton>("Penalty_Dialog");
        penalty.manager = manager;
        manager.Penalty_dialog = penalty.gameObject;
        Button(penalty.gameObject, "OK", penalty.penalty_button_clicked);

        OverlapButton overlap = Dialog<OverlapButton>("Overlap_Dialog");
        overlap.manager = manager;
        manager.Overlap_dialog = overlap.gameObject;
        Button(overlap.gameObject, "overlap", overlap.button_overlap_clicked);
        Button(overlap.gameObject, "separate", overlap.button_seperate_clicked);

        CatchButton catching = Dialog<CatchButton>("Catch_Dialog");
        catching.manager = manager;
        manager.Catch_diaglog = catching.gameObject;
        Button(catching.gameObject, "catch", catching.button_catch_clicked);
        Button(catching.gameObject, "release", catching.button_release_clicked);

        // Built by hand rather than with Button so that the Button and rollButton share one
        // object. Its parent stays null, so it appears only on the roll line of the screen.
        GameObject rollObject = new GameObject("roll");
        rollButton throws = rollObject.AddComponent<rollButton>();
        roll = rollObject.AddComponent<Button>();
        roll.onClick.AddListener(throws.PushButton);
        buttons["roll"] = roll;
        Action[] masters = { throws.PushMasterButton_0, throws.PushMasterButton_1, throws.PushMasterButton_2, throws.PushMasterButton_3, throws.PushMasterButton_4, throws.PushMasterButton_5 };
        for (int k = 0; k < masters.Length; k++)
        {
            // A null dialog leaves these buttons without a parent, so no dialog hides them and
            // PrintScreen never lists them, yet click can still reach them by name.
            Button(null, "master_" + k, masters[k]);
        }
        manager.roll_btn = roll;

        for (int k = 1; k <= 4; k++)
        {
            GameObject uck = new GameObject("uck" + k);
            uck.transform.position = new Vector3(0f, 0f, -3f);
            uck.AddComponent<UckMove>().Land = true;
            uck.AddComponent<Animator>();
        }
        TextChange result = Label("yutResult", null).gameObject.AddComponent<TextChange>();
        result.ScriptTxt = result.GetComponent<Text>();
        TextChange chance = Label("plusChance", null).gameObject.AddComponent<TextChange>();
        // One Text serves both fields of this TextChange, while the yutResult one sets only
        // ScriptTxt.
        chance.ScriptTxt = chance.ChanceTxt = chance.GetComponent<Text>();
    }

    /// <summary>
    /// The board, one unit a square: the outer ring anticlockwise from the start at (5,0), then the
    /// two diagonals through the centre in thirds.
    /// </summary>
    static Vector2 Square(int i)
    {
        // 0 and 30 both give the start (5,0). The ring then runs up to corner (5,5) at 5, left to
        // (0,5) at 10, down to (0,0) at 15, and right to (4,0) at 19.
        if (i == 0 || i == 30) return new Vector2(5f, 0f);
        if (i <= 5) return new Vector2(5f, i);
        if (i <= 10) return new Vector2(10 - i, 5f);
        if (i <= 15) return new Vector2(0f, 15 - i);
        if (i <= 19) return new Vector2(i - 15, 0f);
        // Squares 20 to 24 run from corner (5,5) toward (0,0) in steps of 2.5/3: 20 is about
        // (4.17,4.17) and 22 is the centre (2.5,2.5).
        if (i <= 24) return new Vector2(5f - 2.5f * ((i - 19) / 3f), 5f - 2.5f * ((i - 19) / 3f));
        // Squares 25 to 29 run from (0,5) toward (5,0): 25 is about (0.83,4.17) and 27 is the
        // centre again, so 22 and 27 share one position.
        return new Vector2(2.5f * ((i - 24) / 3f), 5f - 2.5f * ((i - 24) / 3f));
    }

    /// <summary>A Text on its own object: a button's label, or one that the screen lists.</summary>
    static Text Label(string name, Button button)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        if (button != null)
        {
            text.transform.parent = button.transform;
            // Button labels go into labels only, never texts, so PrintScreen shows them inside
            // their dialog's line rather than as text lines.
            labels[button] = text;
        }
        else
        {
            texts.Add(text);
        }
        return text;
    }

    static T Dialog<T>(string name) where T : Component, new()
    {
        GameObject dialog = new GameObject(name);
        dialogs.Add(dialog);
        return dialog.AddComponent<T>();
    }

    static Button Button(GameObject dialog, string name, Action onClick)
    {
        GameObject go = new GameObject(name);
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        // A later button with the same name would replace this entry in buttons; the listener
        // fires through Engine.Click.
        buttons[name] = button;
        go.transform.parent = dialog?.transform;
        return button;
    }
}
