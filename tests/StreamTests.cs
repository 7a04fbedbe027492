/*
 * Runs sales streams and a PK stream, checking the stream screen, the pause, the end panels and
 * the figures written back into MainLoad. The sales end figures come from MainLoad.EndData: the
 * count sold in index 0, sales income in index 3 and a further amount in index 4, which together
 * make the cash gained.
 */
using Xunit;

public class StreamTests
{
    const string Panels = "Canvas/PanelUI/";

    [Fact]
    public void StreamRunsPausesAndEndsWithItsFigures()
    {
        Game game = Game.Stocked();
        string screen = game.Do("click Canvas/MainUI/StartSellBT", "wait 2.5", "show Canvas/GameUI");
        Assert.Contains("Canvas/GameUI/Time: 剩余时间：2", screen);
        Assert.Contains("Canvas/GameUI/LineNum: 在线：", screen);
        // The stocked good sells at 30, and a plain stream shows no PK figure.
        Assert.Contains("Canvas/GameUI/AllGoods/Viewport/Content/0/CashNeed/Num: 30", screen);
        Assert.DoesNotContain("Canvas/GameUI/PKNum", screen);
        Assert.Contains("Canvas/GameUI/AllMessage/AllMess/PerMessage(Clone)/Text: ", screen);

        Assert.Contains("暂停", game.Do("click Canvas/GameUI/PauseBT", "wait 0.1", "show " + Panels + "PausePanel"));
        // GameTimeLast_Now must not move while paused and must grow after resuming.
        int time = MainLoad.GameTimeLast_Now;
        game.Do("wait 1");
        Assert.Equal(time, MainLoad.GameTimeLast_Now);
        game.Do("click " + Panels + "PausePanel/SureBT", "wait 0.5");
        Assert.True(MainLoad.GameTimeLast_Now > time);
        Assert.Contains("调整售价", game.Do("click Canvas/GameUI/GoodsPriceBT", "wait 0.2", "show " + Panels + "GoodsSellPanel"));
        // The 30-second wait lets the stream run to its end panel.
        game.Do("click " + Panels + "GoodsSellPanel/CloseBT", "wait 30");

        screen = game.Do("show " + Panels + "EndPanel");
        Assert.Contains("今日直播结束", screen);
        int sold = int.Parse(MainLoad.EndData[0]);
        // Five were stocked; when all sell, Goods_now is empty, so the remaining count is 0.
        Assert.Equal(5 - sold, MainLoad.Goods_now.Count == 0 ? 0 : int.Parse(MainLoad.Goods_now[0][1]));
        Assert.Equal((sold * 30).ToString(), MainLoad.EndData[3]);
        Assert.Contains("售出货物：" + sold, screen);
        int income = sold * 30 + int.Parse(MainLoad.EndData[4]);
        screen = game.Do("click " + Panels + "EndPanel/CloseBT", "wait 1", "show Canvas/MainUI");
        Assert.Contains("(第2天)", screen);
        // Cash before the stream is taken as 100, so it ends at 100 plus income, and the day count
        // moves to 2.
        Assert.Equal("0|" + (100 + income), MainLoad.Perdata[1]);
        Assert.True(int.Parse(MainLoad.Perdata[0]) > 0);
        Assert.Equal("27", MainLoad.Perdata[6]);
        game.NoErrors();
    }

    [Fact]
    public void SoldOutEndsTheStreamAndTheAdTriplesTheIncome()
    {
        Game game = Game.Stocked();
        // A high SellRandInit is expected to sell all five within six seconds, ending the stream
        // before GameTimeMax.
        MainLoad.SellRandInit = 400;
        MainLoad.Perdata[6] = "0";
        game.Do("click Canvas/MainUI/StartSellBT", "wait 0.5");
        Assert.Equal("20", MainLoad.Perdata[6]);
        Assert.True(MainLoad.isSelling);
        string screen = game.Do("wait 6", "show " + Panels + "EndPanel");
        Assert.Empty(MainLoad.Goods_now);
        Assert.True(MainLoad.GameTimeLast_Now < MainLoad.GameTimeMax);
        Assert.Contains("售出货物：5", screen);
        // Five sold at 30 give 150.
        Assert.Contains("带货收入：150", screen);
        int income = 150 + int.Parse(MainLoad.EndData[4]);
        game.Do("click " + Panels + "EndPanel/DoubleBT", "wait 1");
        // The ad button credits four times the income: with EndData[4] at 0, 100 + 150 × 4 = 700.
        Assert.Equal("0|" + (100 + income * 4), MainLoad.Perdata[1]);
        Assert.False(MainLoad.isSelling);
        game.NoErrors();
    }

    [Fact]
    public void PkWinAddsFansAndCountsTheTask()
    {
        Game game = Game.Returning();
        MainLoad.Perdata[0] = "50000";
        // A task of type 2 at progress 0; the PK win must raise it to 1.
        MainLoad.DayTask_now[0] = new System.Collections.Generic.List<string> { "2", "1", "200", "0", "0" };
        game.Do("click Canvas/MainUI/LinePkBT", "wait 0.5", "click " + Panels + "LinePKPanel/AllPK/Viewport/Content/1/PkBT", "wait 0.5");
        Assert.True(MainLoad.isSelling);
        // A PK stream starts support at 50%, hides the goods list and shows PKScene.
        Assert.Contains("Canvas/GameUI/PKNum/NumA: 支持率：50%", game.Do("show Canvas/GameUI/PKNum"));
        Assert.False(Game.Active("Canvas/GameUI/AllGoods"));
        Assert.True(System.Linq.Enumerable.First(UnityEngine.Engine.Roots, r => r.name == "Scene").transform.Find("PKScene").gameObject.activeSelf);
        game.Do("wait 3");
        Assert.NotEqual(50, MainLoad.PKNum);
        // Forces support to 80 and moves the clock 30 short of its maximum so the PK ends as a win
        // within the next second.
        MainLoad.PKNum = 80;
        MainLoad.GameTimeLast_Now = MainLoad.GameTimeMax - 30;
        string screen = game.Do("wait 1", "show " + Panels + "EndPKPanel");
        Assert.Contains("PK胜利！", screen);
        Assert.Contains("粉丝增加：100", screen);
        int fans = int.Parse(MainLoad.Perdata[0]);
        game.Do("click " + Panels + "EndPKPanel/CloseBT", "wait 1");
        // Closing the end panel adds the 100 fans it showed.
        Assert.Equal(fans + 100, int.Parse(MainLoad.Perdata[0]));
        Assert.Equal("1", MainLoad.DayTask_now[0][3]);
        Assert.False(MainLoad.isSelling);
        game.NoErrors();
    }
}
