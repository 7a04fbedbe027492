/*
 * Checks the start-up path: a fresh Game shows the loading tip, plays the story, moves to role
 * selection and then to the main game with the guide, the starting fans, cash and title, and
 * writes the save file. A second Game on the first one's save folder must skip the story and the
 * guide while keeping the same figures.
 */
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewPlayerSeesStoryChoosesRoleAndGetsTheGuide()
    {
        Game game = new Game();
        Assert.Contains("Load/Tip: 加载中...", game.Do("wait 0.2", "show"));
        Assert.Contains("scene: Story", game.Do("wait 1"));
        Assert.Contains("scene: SelectRole", game.Do("click Story/SkipBT", "wait 0.1"));
        Assert.Contains("scene: MainGame", game.Do("click SelectRole/roler1", "click SelectRole/SureBT", "wait 1"));
        string screen = game.Do("show");
        Assert.Contains("恭喜你成为带货主播", screen);
        Assert.Contains("Canvas/GuideUI/Start/SureBT/Text: 开始", screen);
        Assert.Contains("Canvas/MainUI/Fans/Num: 0", screen);
        Assert.Contains("Canvas/MainUI/Cash/Num: 200", screen);
        Assert.Contains("Canvas/MainUI/PlayerLv/Title: 小白主播", screen);
        Assert.Contains("(第1天)", screen);
        Assert.Contains("m=\"1\"", File.ReadAllText(Path.Combine(game.Save, "UpKing")));
        game.NoErrors();
    }

    [Fact]
    public void ReturningPlayerGoesStraightToTheMainScreen()
    {
        Game first = Game.NewPlayer();
        first.Do("wait 1");
        // Loading from first.Save stands for a player coming back.
        Game again = new Game(first.Save);
        string loading = again.Do("wait 1");
        Assert.Contains("scene: MainGame", loading);
        Assert.DoesNotContain("Story", loading);
        string screen = again.Do("show");
        Assert.DoesNotContain("GuideUI", screen);
        Assert.Contains("Canvas/MainUI/Fans/Num: 0", screen);
        Assert.Contains("Canvas/MainUI/Cash/Num: 200", screen);
        Assert.Equal("1", MainLoad.Perdata[12]);
        Assert.True(Game.Active("AD/TimeLink"));
        again.NoErrors();
    }
}
