/*
 * Drives the festival panel by host commands on a returning player's save. Such a player is
 * refused a festival. One given 50000 fans runs it to its end, is refused a rerun, refreshes, and
 * can start it again.
 */
using Xunit;

public class FestivalTests
{
    const string Panel = "Canvas/PanelUI/FestivalPanel/";
    const string First = Panel + "AllFestival/Viewport/Content/0/";

    [Fact]
    public void NewPlayerCannotStartAFestival()
    {
        Game game = Game.Returning();
        string screen = game.Do("click Canvas/MainUI/FestivalBT", "wait 0.5", "show " + Panel);
        Assert.Contains("0/Title: 初级主播-带货节", screen);
        Assert.Contains("5/Title: 钻石主播-带货节", screen);
        Assert.Contains("0/Time: <color=#DE2F21ff>(未达到-初级主播)</color>", screen);
        Assert.Contains("您未达到“初级主播”！", game.Do("click " + First + "StartBT", "wait 0.1", "show"));
        Assert.False(MainLoad.isSelling);
        Assert.DoesNotContain("FestivalPanel", game.Do("click " + Panel + "CloseBT", "wait 0.1", "show"));
        game.NoErrors();
    }

    [Fact]
    public void FestivalRunsOnceThenRefreshLetsItStartAgain()
    {
        Game game = Game.Returning();
        // Set before opening the panel so the first row shows as startable.
        MainLoad.Perdata[0] = "50000";
        Assert.Contains("(可以开始带货节了)", game.Do("click Canvas/MainUI/FestivalBT", "wait 0.5", "show " + First));
        game.Do("click " + First + "StartBT", "wait 1");
        Assert.True(MainLoad.isSelling);
        Assert.Equal(1, MainLoad.SellID);
        string screen = game.Do("show Canvas/GameUI/AllGoods");
        Assert.Contains("Content/3/CashNeed/Num: 600", screen);
        // Waits past the session's end so the end panel shows.
        game.Do("wait 31");
        Assert.Contains("带货节直播结束", game.Do("show Canvas/PanelUI/EndPanel"));
        game.Do("click Canvas/PanelUI/EndPanel/CloseBT", "wait 1", "click Canvas/MainUI/FestivalBT", "wait 0.5");
        Assert.Contains("(本轮已直播)", game.Do("show " + First));
        Assert.Contains("请刷新后再次开始！", game.Do("click " + First + "StartBT", "wait 0.1", "show"));
        // The refresh's ADData handshake completes within half a second, raising the count to 1.
        Assert.Contains("今日刷新次数：1/10", game.Do("click " + Panel + "UpDateBT", "wait 0.5", "show " + Panel));
        game.Do("click " + First + "StartBT", "wait 1");
        Assert.True(MainLoad.isSelling);
        game.NoErrors();
    }
}
