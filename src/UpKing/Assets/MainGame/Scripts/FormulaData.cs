/*
 * Holds MainLoad-based formulas for costs, bonuses, display and daily tasks. TaskCreate draws the
 * day's five tasks as string rows of type, target, reward, progress and claimed flag, and
 * DayTaskAdd advances the progress field of rows by type.
 */
using System.Collections.Generic;

public static class FormulaData
{
    //每日任务目标 按任务类型排序
    //0直播次数 1带货节 2连麦PK胜利 3形象升级 4直播间升级 5技能升级 6仓库升级 7新增粉丝 8商品售出 9带货收入 10直播打赏
    static List<int> TaskTarget = new List<int> { 1, 1, 1, 2, 2, 2, 1, 500, 10, 300, 100 };
    static int TaskCashInit = 200;//每日任务奖励现金(每个角色等级)

    //数字显示 亿 万
    public static string NumShow(int yi, int num, int digits)
    {
        // yi counts hundred-millions: (2, 50000000) is 250000000.
        long all = yi * 100000000L + num;
        long unit = 1;
        string unitName = "";
        if (all >= 100000000L)
        {
            unit = 100000000L;
            unitName = "亿";
        }
        else if (all >= 10000)
        {
            unit = 10000;
            unitName = "万";
        }
        if (unit == 1)
        {
            // Below 10000 the number prints whole and digits has no effect.
            return all.ToString();
        }
        long pow = 1;
        for (int i = 0; i < digits; i++)
        {
            pow *= 10;
        }
        // Scaling by 10^digits before dividing keeps that many decimals: 123456 with 2 gives 1234,
        // shown as 12.34万, and 10050 gives 100, padded to 1.00万.
        long cut = all * pow / unit;//截断不四舍五入
        string show = (cut / pow).ToString();
        if (digits > 0)
        {
            show += "." + (cut % pow).ToString().PadLeft(digits, '0');
        }
        return show + unitName;
    }

    public static int UpRoomCost(int lv)//直播间升级价格
    {
        // Costs grow with the square of the level: base 60 at level 3 is 540.
        return MainLoad.RoomUpCost * lv * lv;
    }
    public static int UpLooksCost(int lv)//形象升级价格
    {
        return MainLoad.LooksUpCost * lv * lv;
    }
    public static int UpCangCost(int lv)//仓库升级价格
    {
        return MainLoad.CangUpCost * lv * lv;
    }
    public static int UpSkillCost(int id, int lv)//技能升级价格
    {
        return int.Parse(MainLoad.SkillData_All[id][8]) * lv * lv;
    }
    public static int CangNumMax(int lv)//仓库容量
    {
        return MainLoad.Cang_init * lv;
    }
    public static int RoomFansAdd(int lv)//直播间吸粉加成 百分比
    {
        return MainLoad.RoomFansAdd_init * (lv - 1);
    }
    public static int LooksFansAdd(int lv)//形象吸粉 每秒
    {
        return MainLoad.LooksFansAdd_init * lv;
    }
    public static int[] FansOrSellAdd_Skill(int id, int lv)//技能 0吸粉每秒 1带货加成百分比
    {
        // Integer division applies: column 2 of 15 at level 3 gives 45 / 10 = 4 fans.
        return new int[] { int.Parse(MainLoad.SkillData_All[id][2]) * lv / 10, int.Parse(MainLoad.SkillData_All[id][8]) + lv - 1 };
    }
    public static int MessageCD(int lineNum)//评论CD
    {
        for (int i = 0; i < MainLoad.MessageCD_data.Count; i++)
        {
            // The first row in list order whose threshold is at most lineNum wins; with no such
            // row the result is 120.
            if (MainLoad.MessageCD_data[i][0] <= lineNum)
            {
                return MainLoad.MessageCD_data[i][1];
            }
        }
        return 120;
    }
    public static int RandGetAWard(int id)//礼物掉落概率 百分比
    {
        // Long math keeps 10 * online from overflowing int; 500 online with column 2 of 200 gives
        // 25, capped at 100.
        long rand = 10L * int.Parse(MainLoad.LineNum_Now) / int.Parse(MainLoad.Award_All[id][2]);
        if (rand > 100)
        {
            rand = 100;
        }
        return (int)rand;
    }
    public static int CashGetOutLine(int hours)//离线奖励
    {
        return hours * LooksFansAdd(int.Parse(MainLoad.Perdata[3])) * MainLoad.OutLineAwardInit;
    }
    public static void DayTaskAdd(string type, int num)//每日任务进度
    {
        for (int i = 0; i < MainLoad.DayTask_now.Count; i++)
        {
            // Every row of the type advances; an unknown type changes nothing.
            if (MainLoad.DayTask_now[i][0] == type)
            {
                MainLoad.DayTask_now[i][3] = (int.Parse(MainLoad.DayTask_now[i][3]) + num).ToString();
            }
        }
    }
    public static List<List<string>> TaskCreate(int first)//生成每日任务 0类型 1目标 2奖励 3进度 4是否领取
    {
        int playerLv = 0;
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++)
        {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1]))
            {
                playerLv = i;
            }
        }
        List<int> allType = new List<int>();
        for (int i = 0; i < TaskTarget.Count; i++)
        {
            // A first value of 1 leaves 9 of the 11 types in the pool.
            if (first != 1 || (i != 1 && i != 2))//新玩家没有带货节和连麦PK任务
            {
                allType.Add(i);
            }
        }
        List<List<string>> tasks = new List<List<string>>();
        for (int i = 0; i < 5; i++)
        {
            int type = allType[TrueRandom.GetRandom(allType.Count)];
            // Removing each pick keeps the five types distinct.
            allType.Remove(type);
            // Reward is 200 per level plus one: level 2 gives 600.
            tasks.Add(new List<string> { type.ToString(), TaskTarget[type].ToString(), (TaskCashInit * (playerLv + 1)).ToString(), "0", "0" });
        }
        return tasks;
    }
}
