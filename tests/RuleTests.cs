/*
 * Traces longer games through the board's joins and checks which choices the prompts offer. Each
 * test is a single game whose steps follow one another.
 */
using Xunit;
using static Player;

/// <summary>The rules the jobs rest on: routes, 빽도, the piece prompt and catching a stack.</summary>
public class RuleTests
{
    [Fact]
    public void RoutesJoinTheBoardAndFinishOnlyPastTheStart() =>
        Expect(([.. Enter(5), .. Move(5, "soju_1"), "click button_2"], "piece soju_1: square 10"),
            ([.. Move(3, "soju_1")], "dialog Move_Dialog: button_1 ↘\uFE0E on, button_2 ↓ on"),
            (["click button_1"], "piece soju_1: square 27"),
            ([.. Enter(1), .. Move(3, "soju_1")], "dialog Move_Dialog: button_1 ↙\uFE0E on, button_2 ↘\uFE0E on"),
            (["click button_1"], "piece soju_1: square 15"),
            ([.. Move(1, "beer_1"), .. Move(5, "soju_1")], "piece soju_1: square 30|soju_left: 3"),
            (Move(1, "soju_1"), "!piece soju_1|soju_left: 2"));

    [Fact]
    public void BackdoWrapsToTheCornerOrTheStart() =>
        Expect(([.. Enter(5), .. Move(1, "soju_1"), "click button_1", .. Enter(1), .. Move(0, "soju_1")], "piece soju_1: square 5"),
            (Move(0, "beer_1"), "piece beer_1: square 30"),
            ([.. Move(5, "soju_1"), "click button_2", .. Move(1, "soju_1"), "click button_1", .. Enter(1), .. Move(0, "soju_1")], "piece soju_1: square 10"));

    [Fact]
    public void PiecePromptOffersOnlyWhatCanMove() =>
        Expect((["click master_0"], "whosTurn: 맥주 팀 차례!|!Who_Dialog"),
            (["click master_1"], "dialog Who_Dialog: who_button_1 off, who_button_2 on"),
            (["click who_button_2", .. Enter(2), "click master_0"], "dialog Who_Dialog: who_button_1 on, who_button_2 off"));

    [Fact]
    public void CaughtStackGivesAThrowAPieceAndGoesHomeInSingles() =>
        Expect(([.. Enter(2), .. Enter(3), .. Enter(2), "click overlap", .. Move(0, "beer_1"), "click catch"], "남은기회 : 2번|whosTurn: 맥주 팀 차례!|!piece soju"),
            ([.. Move(1, "beer_1"), .. Move(1, "beer_1"), .. Enter(1), .. Move(1, "beer_1"), .. Enter(2)], "piece soju_1: square 1, stack 1|piece soju_2: square 2, stack 1"));
}
