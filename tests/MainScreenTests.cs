/*
 * Drives the main screen through Game.Do command scripts of clicks, waits and shows, then checks
 * both the returned screen text and the static MainLoad state the screens read and write. Tests
 * change MainLoad fields directly between commands to set up a case, such as cash in Perdata[1] or
 * a daily task row, and the next command sees the change. The Upgrades table feeds the two upgrade
 * tests, whose cost and top-level arrays must stay in the same row order as its rows. Each test
 * ends with NoErrors after its script.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class MainScreenTests
{
    const string Panels = "Canvas/PanelUI/";
    // main button, panel, upgrade button in the panel, Perdata index of the level, daily task type, success tip, top-level tip
    static readonly string[][] Upgrades =
    {
        new[] { "RoomBT", "UpRoomPanel", "UpBT", "2", "4", "直播间升级成功！", "直播间等级已达到最高！" },
        new[] { "LooksBT", "UpLooksPanel", "UpBT", "3", "3", "主播形象升级成功！", "主播形象等级已达到最高！" },
        new[] { "CangBT", "CangPanel", "UpBT", "4", "6", "仓库升级成功！", "仓库等级已达到上限！" },
        new[] { "SkillBT", "SkillPanel", "AllSkill/Viewport/Content/0/UpBT", "", "5", "技能升级成功！", "技能等级已达上限！" },
    };

    /// <summary>
    /// Reads a row's current level: an empty Perdata index marks the skill row, whose level sits in
    /// Skill_now[0][0]; otherwise index 3 is parsed, so the RoomBT row reads Perdata[2].
    /// </summary>
    static string Level(string[] u) { return u[3] == "" ? MainLoad.Skill_now[0][0] : MainLoad.Perdata[int.Parse(u[3])]; }

    /// <summary>
    /// Writes the same slot Level reads, so a row can be lifted to its cap before its button is
    /// clicked.
    /// </summary>
    static void SetLevel(string[] u, string lv) { if (u[3] == "") MainLoad.Skill_now[0][0] = lv; else MainLoad.Perdata[int.Parse(u[3])] = lv; }

    [Fact]
    public void UpgradesPayLevelUpAndCountTheirTask()
    {
        Game game = Game.Returning();
        // Costs of leaving level 1, in Upgrades row order; the skill cost takes skill 0, matching
        // the skill row's path to content item 0.
        int[] costs = { FormulaData.UpRoomCost(1), FormulaData.UpLooksCost(1), FormulaData.UpCangCost(1), FormulaData.UpSkillCost(0, 1) };
        for (int i = 0; i < Upgrades.Length; i++)
        {
            string[] u = Upgrades[i];
            // Cash is reset on each pass, so every row pays from the same 200 and the remainder is
            // 200 minus that row's own cost.
            MainLoad.Perdata[1] = "0|200";
            // A daily task of the row's type with progress 0 in index 3; a successful upgrade must
            // raise it to 1.
            MainLoad.DayTask_now[0] = new List<string> { u[4], "2", "200", "0", "0" };
            // Opens the panel from its main button, clicks its upgrade button and returns the
            // panel text, which must carry the row's success tip.
            string screen = game.Do("click Canvas/MainUI/" + u[0], "wait 0.5", "click " + Panels + u[1] + "/" + u[2], "wait 0.1", "show " + Panels);
            Assert.Contains(u[5], screen);
            Assert.Equal("2", Level(u));
            Assert.Equal("0|" + (200 - costs[i]), MainLoad.Perdata[1]);
            Assert.Equal("1", MainLoad.DayTask_now[0][3]);
            // Closes the panel before the next row's main button is clicked.
            game.Do("click " + Panels + u[1] + "/CloseBT", "wait 2");
        }
        game.NoErrors();
    }

    [Fact]
    public void UpgradesRefuseShortCashAndTheTopLevel()
    {
        Game game = Game.Returning();
        // Level caps in Upgrades row order; the room and looks rows share one array.
        int[] top = { MainLoad.Room_Looks_Lv_Max[0], MainLoad.Room_Looks_Lv_Max[1], MainLoad.CangLv_Max, MainLoad.SkillLv_Max };
        for (int i = 0; i < Upgrades.Length; i++)
        {
            string[] u = Upgrades[i];
            // Cash of 5 is expected to fall short of every first upgrade, so level and cash must
            // stay as they are.
            MainLoad.Perdata[1] = "0|5";
            game.Do("click Canvas/MainUI/" + u[0], "wait 0.5");
            Assert.Contains("现金不足！", game.Do("click " + Panels + u[1] + "/" + u[2], "wait 0.1", "show " + Panels));
            Assert.Equal("1", Level(u));
            Assert.Equal("0|5", MainLoad.Perdata[1]);
            // Lifts the level to its cap; with Perdata[1] at "9|0" the expected refusal is the
            // row's top-level tip, and cash must not change.
            SetLevel(u, top[i].ToString());
            MainLoad.Perdata[1] = "9|0";
            Assert.Contains(u[6], game.Do("wait 2", "click " + Panels + u[1] + "/" + u[2], "wait 0.1", "show " + Panels));
            Assert.Equal("9|0", MainLoad.Perdata[1]);
            game.Do("click " + Panels + u[1] + "/CloseBT", "wait 2");
        }
        game.NoErrors();
    }

    [Fact]
    public void WarehousePricesMoveByHalfThePurchasePriceWithinLimits()
    {
        Game game = Game.Stocked();
        // Row 0 of the warehouse goods; one add shows 40 against a purchase price of 20, so the
        // price starts at 30 and each step is 10, half of 20.
        const string Row = Panels + "CangPanel/AllGoods/Viewport/Content/0/";
        game.Do("click Canvas/MainUI/CangBT", "wait 0.5");
        // Green marks a price above the purchase price.
        Assert.Contains("Price: 20 / <color=#00ff00ff>40</color>", game.Do("click " + Row + "AddBT", "show " + Row));
        // Three more adds give 50, 60 and then a refusal, so the price stops at 60 with the factor
        // at 3.
        Assert.Contains("售价最高不能超过进价2倍！", game.Do("click " + Row + "AddBT", "click " + Row + "AddBT", "click " + Row + "AddBT", "wait 0.1", "show"));
        Assert.Equal("60", MainLoad.Goods_now[0][2]);
        Assert.Equal("3", MainLoad.GoodsPriceInit_now[0]);
        // Four reduces take 60 down to 20, equal to the purchase price, which is shown with no
        // color.
        for (int i = 0; i < 4; i++) game.Do("click " + Row + "ReduceBT");
        Assert.Contains("Price: 20 / 20", game.Do("show " + Row));
        // Two more reduces reach 0 in red; the next one is refused and the factor ends at 0.
        Assert.Contains("Price: 20 / <color=#ff0000ff>0</color>", game.Do("click " + Row + "ReduceBT", "click " + Row + "ReduceBT", "show " + Row));
        Assert.Contains("不能再低了，已经免费送了！", game.Do("click " + Row + "ReduceBT", "wait 0.1", "show"));
        Assert.Equal("0", MainLoad.GoodsPriceInit_now[0]);
        // an odd purchase price: the price follows the factor down to 0 and stops there
        MainLoad.Goods_All[0][0] = "5";
        MainLoad.Goods_now[0][2] = "5";
        MainLoad.GoodsPriceInit_now[0] = "1";
        // Three reduces from 5 must leave both price and factor at 0, not below it.
        for (int i = 0; i < 3; i++) game.Do("click " + Row + "ReduceBT");
        Assert.Equal(new[] { "0", "0" }, new[] { MainLoad.Goods_now[0][2], MainLoad.GoodsPriceInit_now[0] });
        game.NoErrors();
    }

    [Fact]
    public void DailyTasksPayOnceAndRefreshByTheAd()
    {
        Game game = Game.Returning();
        // Task 0 is of the room-upgrade type with progress 1 of goal 1, so it can be claimed; task
        // 1 is at 0 and must be refused.
        MainLoad.DayTask_now[0] = new List<string> { "4", "1", "200", "1", "0" };
        MainLoad.DayTask_now[1] = new List<string> { "3", "1", "200", "0", "0" };
        const string Tasks = Panels + "DayTaskPanel/AllTask/Viewport/Content/";
        Assert.Contains("0/Info: 完成直播间升级 <color=#00ff00ff>(1/1)</color>", game.Do("click Canvas/MainUI/DayTaskBT", "wait 0.5", "show " + Tasks));
        // Claiming pays the 200 in index 2, lifting cash to 400.
        game.Do("click " + Tasks + "0/GetBT", "wait 0.1");
        Assert.Equal("0|400", MainLoad.Perdata[1]);
        // After one claim the button is inactive, so a second click cannot pay again.
        Assert.Contains("not active", game.Do("click " + Tasks + "0/GetBT"));
        Assert.Contains("任务未完成！", game.Do("click " + Tasks + "1/GetBT", "wait 0.1", "show"));
        // The ad refresh raises the count to 1 of 10 and resets every task's progress.
        Assert.Contains("今日刷新次数：1/10", game.Do("click " + Panels + "DayTaskPanel/UpDateBT", "wait 0.5", "show " + Panels));
        Assert.All(MainLoad.DayTask_now, t => Assert.Equal("0", t[3]));
        // Putting the count at the cap makes the next refresh be refused.
        MainLoad.Perdata[10] = "10";
        Assert.Contains("今日刷新次数已达上限！", game.Do("click " + Panels + "DayTaskPanel/UpDateBT", "wait 0.1", "show"));
        game.NoErrors();
    }

    [Fact]
    public void AchievementPaysAndMovesToTheNextGoal()
    {
        Game game = Game.Returning();
        const string Row = Panels + "AchievePanel/AllAchieve/Viewport/Content/5/";
        Assert.Contains("成就未完成！", game.Do("click Canvas/MainUI/AchieveBT", "wait 0.5", "click " + Row + "GetBT", "wait 0.1", "show"));
        MainLoad.Perdata[5] = "10";
        // Closes and reopens the panel so the row is shown again after Perdata[5] is raised to 10.
        game.Do("click " + Panels + "AchievePanel/CloseBT", "wait 0.5", "click Canvas/MainUI/AchieveBT", "wait 0.5");
        string screen = game.Do("click " + Row + "GetBT", "wait 0.1", "show");
        Assert.Contains(Row + "Tip: 直播天数达到(10/20)", screen);
        // The trailing newline keeps a larger number that starts with 3000 from matching; cash
        // goes from 200 to 3200.
        Assert.Contains("CashNum/Num: +3000\n", screen);
        Assert.Equal("0|3200", MainLoad.Perdata[1]);
        game.NoErrors();
    }

    [Fact]
    public void OfflineRewardPaysOnceOrThreeTimes()
    {
        Game game = Game.NewPlayer();
        foreach (string bt in new[] { "GetBT", "DoubleBT" })
        {
            // Stamps the offline time five hours back, then saves and loads a new Game from the
            // same save folder so the reward panel opens at load.
            MainLoad.Perdata[7] = DateTime.Now.AddHours(-5).ToString();
            MainLoad.Perdata[1] = "0|200";
            MainLoad.isSaveData = true;
            game.Do("wait 0.1");
            // game is replaced, so the second pass saves from the reloaded game.
            game = new Game(game.Save);
            string screen = game.Do("wait 1", "show " + Panels + "OutLineAwardPanel");
            Assert.Contains("Cash/Num: 375", screen);
            game.Do("click " + Panels + "OutLineAwardPanel/" + bt, "wait 0.5");
            // Five hours give 375; GetBT pays it once and DoubleBT three times, 1125.
            Assert.Equal("0|" + (200 + (bt == "GetBT" ? 375 : 1125)), MainLoad.Perdata[1]);
            Assert.False(MainLoad.isOpenOutLineAwardPanel);
            game.NoErrors();
        }
    }

    [Fact]
    public void SettingsSwitchMusicAndSound()
    {
        Game game = Game.Returning();
        Assert.True(Game.Active("Audio/BGM"));
        // Music off deactivates the BGM object and sound off sets AudioID to 1.
        game.Do("click Canvas/MainUI/SetBT", "wait 0.5", "click " + Panels + "SetPanel/MusicBT", "click " + Panels + "SetPanel/AudioBT", "wait 0.1");
        Assert.False(Game.Active("Audio/BGM"));
        Assert.Equal(1, MainLoad.AudioID);
        game.Do("click " + Panels + "SetPanel/CloseBT", "wait 0.1");
        // Closing the panel writes the save file, whose a8 element must carry both switches as 0.
        Assert.Contains("<a8 a=\"0\" b=\"0\"", System.IO.File.ReadAllText(game.Save + "/UpKing"));
        game.Do("click Canvas/MainUI/SetBT", "wait 0.5", "click " + Panels + "SetPanel/MusicBT", "click " + Panels + "SetPanel/AudioBT", "wait 0.1");
        Assert.True(Game.Active("Audio/BGM"));
        Assert.Equal(0, MainLoad.AudioID);
        game.NoErrors();
    }

    [Fact]
    public void AutoSkillUsesAnUnlockedSkill()
    {
        Game game = Game.Stocked();
        game.Do("click Canvas/MainUI/StartSellBT", "wait 0.5");
        Assert.Contains("AutoBT/Text: 自动", game.Do("show Canvas/GameUI/AutoBT"));
        // No skill is chosen until the auto button is pressed; then skill 0 is used and the label
        // changes.
        Assert.Equal(-1, MainLoad.skillID_now);
        Assert.Contains("AutoBT/Text: 手动", game.Do("click Canvas/GameUI/AutoBT", "wait 0.2", "show Canvas/GameUI/AutoBT"));
        Assert.Equal(0, MainLoad.skillID_now);
        game.NoErrors();
    }

    [Fact]
    public void RedDotsShowWhatCanBeAfforded()
    {
        Game game = Game.Returning();
        game.Do("wait 0.5");
        Assert.True(Game.Active("Canvas/MainUI/RoomBT/Tip"));
        Assert.False(Game.Active("Canvas/MainUI/DayTaskBT/Tip"));
        MainLoad.Perdata[1] = "0|0";
        // Completes task 0 by setting its progress to its goal; with no cash the room tip must go
        // off and the task tip on after the next wait.
        MainLoad.DayTask_now[0][3] = MainLoad.DayTask_now[0][1];
        game.Do("wait 0.5");
        Assert.False(Game.Active("Canvas/MainUI/RoomBT/Tip"));
        Assert.True(Game.Active("Canvas/MainUI/DayTaskBT/Tip"));
        game.NoErrors();
    }

    [Fact]
    public void LinePkRefreshAndANewDayResetTheCounts()
    {
        Game game = Game.Returning();
        MainLoad.Perdata[0] = "50000";
        // Rival 1 is marked as already challenged, so its button must read as done.
        MainLoad.LinePKData_now[1][0] = "1";
        // seven rivals: the seventh starts a third row, which the scroll area must hold
        MainLoad.PlayerLv_Data.Add(new List<string> { "王牌主播", "1000000000" });
        MainLoad.LinePKData_now.Add(new List<string> { "0" });
        const string Pk = Panels + "LinePKPanel/";
        Assert.Contains("1/PkBT/Text: 已挑战", game.Do("click Canvas/MainUI/LinePkBT", "wait 0.5", "show " + Pk));
        UnityEngine.Transform content = System.Linq.Enumerable.First(UnityEngine.Engine.Roots, r => r.name == "Canvas").transform.Find("PanelUI/LinePKPanel/AllPK/Viewport/Content");
        // Rows sit at negative y, so the content's height must exceed the depth of row 7 for it to
        // be scrolled into view.
        Assert.True(content.GetComponent<UnityEngine.RectTransform>().size[1] > -content.Find("7").localPosition.y);
        // Refresh clears the challenged mark and counts 1 of 10.
        string screen = game.Do("click " + Pk + "UpDateBT", "wait 0.5", "show " + Pk);
        Assert.Contains("1/PkBT/Text: 挑战", screen);
        Assert.Contains("updateNum: 今日刷新次数：1/10", screen);
        // The same cap is put on Perdata[8], [10] and [13], so whichever holds this count, the
        // next refresh is refused.
        MainLoad.Perdata[8] = MainLoad.Perdata[10] = MainLoad.Perdata[13] = "10";
        Assert.Contains("今日刷新次数已达上限！", game.Do("click " + Pk + "UpDateBT", "wait 0.1", "show"));
        // Sets the three slots that pair with those counts, then saves and loads a new game from
        // the save; that load is expected to zero all three counts.
        MainLoad.Perdata[9] = MainLoad.Perdata[11] = MainLoad.Perdata[14] = "2000|1|1";
        MainLoad.isSaveData = true;
        game.Do("wait 0.1");
        new Game(game.Save).Do("wait 1");
        Assert.Equal(new[] { "0", "0", "0" }, new[] { MainLoad.Perdata[8], MainLoad.Perdata[10], MainLoad.Perdata[13] });
        game.NoErrors();
    }
}
