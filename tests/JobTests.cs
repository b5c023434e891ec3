/*
 * Plays whole games, a fresh process per test, and checks the printed screens. Most tests go
 * through Player.Expect, which puts the two-team Settings first and picks the screen after each
 * step's last action. The master_N buttons fix the throw, so a test can trace squares exactly, as
 * in Enter(3) leaving soju_1 on square 3.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Player;

/// <summary>One test a job of the game, played from the start by typed actions.</summary>
public class JobTests
{
    [Fact]
    public void SettingsHideTheTeamsBeyondTheCountAndStartTheTurns()
    {
        // Split keeps the text before the first screen at index 0, so screens[k] follows the k-th
        // line. Index 3 comes after entering a piece with three teams, and indexes 7 and 8 come
        // after the last two settings.
        string[] screens = Play("set teamNum 3", "click master_1", "click who_button_2", "set penaltySpot 13", "set penaltyNum 1", "set overlapNum 1", "set catchNum 1", "set loseNum 1").Split("== screen");
        Assert.Contains("whiskey_left: 3", screens[3]);
        Assert.DoesNotContain("cocktail_left", screens[3]);
        Assert.Contains("piece soju_1: square 1", screens[3]);
        Assert.Contains("whosTurn: 소주 팀 차례!", screens[7]);
        Assert.Contains("whosTurn: 맥주 팀 차례!", screens[8]);
    }

    [Fact]
    public void RollThrowsTheSticksAndOpensThePiecePrompt()
    {
        string output = Play([.. Settings, .. Enter(4), "click roll"]);
        int result = int.Parse(Regex.Match(output, "윳결과 : (-?[0-9]+)").Groups[1].Value);
        Assert.Contains(result, new[] { -1, 1, 2, 3, 4, 5 });
        string screen = output.Substring(output.LastIndexOf("== screen"));
        Assert.Contains("dialog Who_Dialog: who_button_1 on", screen);
        // A throw of 4 or 5 leaves one more throw; anything less leaves none.
        Assert.Contains("남은기회 : " + (result >= 4 ? 1 : 0) + "번", screen);
    }

    [Fact]
    public void DirectMoMovesFiveAndGivesOneMoreThrow() =>
        Expect((Enter(5), "piece soju_1: square 5|whosTurn: 소주 팀 차례!|남은기회 : 1번"));

    [Fact]
    public void NewPieceEntersAndMoves() =>
        Expect((Enter(3), "piece soju_1: square 3, stack 1|!piece soju_2|!Who_Dialog"));

    [Fact]
    public void PieceOnTheBoardMovesWhenTapped() =>
        Expect(([.. Enter(2), .. Enter(1), .. Move(3, "soju_1")], "piece soju_1: square 5|!piece soju_2"));

    [Fact]
    public void BackdoStepsBackOnEveryThrow() =>
        Expect(([.. Enter(3), .. Enter(1), .. Move(0, "soju_1")], "piece soju_1: square 2"),
            ([.. Move(2, "beer_1"), .. Move(0, "soju_1")], "piece soju_1: square 1"));

    [Fact]
    public void CornerOffersTwoRoutes() =>
        Expect(([.. Enter(5), .. Move(3, "soju_1")], "dialog Move_Dialog: button_1 ↙\uFE0E on, button_2 ← on"),
            (["click button_1"], "piece soju_1: square 22|!Move_Dialog"));

    [Fact]
    public void PenaltySquareOpensThePenaltyPrompt() =>
        Expect((["set penaltySpot 7", .. Enter(3)], "penalty_block: square 7|piece soju_1: square 3|!Penalty_Dialog"),
            ([.. Enter(1), .. Move(4, "soju_1")], "dialog Penalty_Dialog: OK on|piece soju_1: square 7"),
            (["click OK"], "!Penalty_Dialog"));

    [Fact]
    public void OwnPiecesStackOrStayApart()
    {
        Expect(([.. Enter(4), .. Enter(4)], "dialog Overlap_Dialog"), (["click overlap"], "piece soju_2: square 4, stack 2|!piece soju_1|!Overlap_Dialog"));
        Expect(([.. Enter(4), .. Enter(4), "click separate"], "piece soju_1: square 4, stack 1|piece soju_2: square 4, stack 1|!Overlap_Dialog"));
    }

    [Fact]
    public void RivalIsCaughtOrLetGo()
    {
        // A catch gives beer another throw, so the turn stays with beer; letting go passes it to
        // soju.
        Expect(([.. Enter(2), .. Enter(2)], "dialog Catch_Dialog"), (["click catch"], "!piece soju_1|piece beer_1: square 2|whosTurn: 맥주 팀 차례!|남은기회 : 1번"));
        Expect(([.. Enter(2), .. Enter(2), "click release"], "piece soju_1: square 2|piece beer_1: square 2|whosTurn: 소주 팀 차례!|!Catch_Dialog"));
    }

    [Fact]
    public void TurnPassesWhenTheThrowsAreUsed() =>
        Expect((Enter(1), "whosTurn: 맥주 팀 차례!|남은기회 : 1번|roll: on"), (Enter(2), "whosTurn: 소주 팀 차례!"));

    [Fact]
    public void StackOfThreeFinishesAndWins() =>
        Expect(([.. Enter(5), .. Enter(5), "click overlap", .. Enter(5), "click overlap", .. Move(3, "soju_1"), "click button_1"], "piece soju_1: square 22, stack 3"),
            ([.. Enter(1), .. Move(4, "soju_1"), "click button_1"], "whoWins: 소주 팀 승리!|soju_left: 0|!piece"));
}
