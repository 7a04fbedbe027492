/*
 * Checks NumShow directly. After a fresh game has run a moment, it also checks the level costs, a
 * new player's task draw and DayTaskAdd.
 */
using System.Collections.Generic;
using Xunit;

public class FormulaDataTests
{
    [Fact]
    public void NumShowCutsIntoWanAndYi()
    {
        Assert.Equal("200", FormulaData.NumShow(0, 200, 2));
        Assert.Equal("12.34万", FormulaData.NumShow(0, 123456, 2));
        // This is 2 亿 plus half of one more, with one decimal kept.
        Assert.Equal("2.5亿", FormulaData.NumShow(2, 50000000, 1));
    }

    [Fact]
    public void CostsAndRoomGrowWithLevel()
    {
        new Game().Do("wait 0.1");
        Assert.Equal(60 * 3 * 3, FormulaData.UpRoomCost(3));
        Assert.Equal(10, FormulaData.CangNumMax(2));
    }

    [Fact]
    public void NewPlayersTasksLeaveOutFestivalAndPk()
    {
        new Game().Do("wait 0.1");
        // Repeated because the draw is random.
        for (int n = 0; n < 20; n++)
        {
            List<List<string>> tasks = FormulaData.TaskCreate(1);
            Assert.Equal(5, tasks.Count);
            // Five distinct types make a set of five.
            Assert.Equal(5, new HashSet<string>(tasks.ConvertAll(t => t[0])).Count);
            Assert.DoesNotContain(tasks, t => t[0] == "1" || t[0] == "2");
        }
    }

    [Fact]
    public void DayTaskAddCountsOnlyItsType()
    {
        new Game().Do("wait 0.1");
        MainLoad.DayTask_now = new List<List<string>>
        {
            new List<string> { "3", "2", "200", "0", "0" },
            new List<string> { "4", "2", "200", "0", "0" },
        };
        FormulaData.DayTaskAdd("3", 2);
        Assert.Equal("2", MainLoad.DayTask_now[0][3]);
        Assert.Equal("0", MainLoad.DayTask_now[1][3]);
    }
}
