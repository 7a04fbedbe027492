/*
 * Bootstraps the game: on start it caps the frame rate and fills static tables with fixed game
 * data, such as goods, skills, gift rewards, player ranks, chat lines, achievements, festivals and
 * threshold rows. It then seeds player and session state with defaults and overwrites that state
 * from an XML save file if one exists in the persistent data folder. All data lives in public
 * static fields, so other scripts read and write it directly and it outlives the scene change that
 * follows. Start runs the steps in a fixed order because each step indexes into lists the previous
 * one built. The last step runs half a second later and loads the Story scene when no save was
 * found, or MainGame otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Xml;
using System.IO;

/// <summary>
/// Its methods are private and all driven from Start; every field is static, so values stay
/// readable from other scripts after SceneManager replaces this scene.
/// </summary>
public class MainLoad : MonoBehaviour
{
    public static bool isShowAD;//是否展示广告
    /// <summary>
    /// Created in InitData as {-1, 0}; per the note there, slot 0 is a true/false flag and slot 1 a
    /// count.
    /// </summary>
    public static List<int> ADData;//记录广告播放的结果

    public static int AudioID;//记录背景音乐
    public static bool isFullCang_BuyPanel;
    public static bool isFirst;//是否第一次进入
    //引导id
    public static int Guide_ID;
    //PK id
    public static int PKID_now;
    public static int PKNum;//PK上了几盘
    /// <summary>
    /// Set to DateTime.Now (local clock) in InitData, that is when this loader starts; ReadData
    /// never restores it from the save.
    /// </summary>
    public static DateTime Time_StartGame;
    public static int SellID;

    public static int FestivalID_now;//当前进行的节日活动id
    public static bool isSaveData;

    public static bool isSelling;//正在出售
    //paused标识
    public static bool isPause;
    public static float UIScaler;
    public static string LineNum_Now;

    public static int skillID_now;//当前点击技能ID
    public static int skillID_other;//当前战斗对方技能
    public static int skillTime_Last;//执行技能剩余时间
    public static int GameTimeLast_Now;//直播倒计时

    public static bool isOpenUpRoomPanel;//升级直播间面板
    public static bool isOpenUpLooksPanel;//升级形象面板
    public static bool isOpenSkillPanel;//升级技能面板
    public static bool isOpenGoodsBuyPanel;//商品面板
    public static bool isOpenCangPanel;//仓库面板
    public static bool isOpenPausePanel;//暂停面板
    public static bool isOpenEndPanel;//结算面板
    public static bool isOpenEndPKPanel;//PK结算面板
    public static bool isOpenGoodsSellPanel;//出售面板
    public static bool isOpenAchievePanel;//成就面板
    public static bool isOpenFestivalPanel;//节日面板
    public static bool isOpenOutLineAwardPanel;//离线面板
    public static bool isOpenLinePkPanel;//连麦PK面板
    public static bool isOpenDayTaskPanel;//每日任务面板
    public static bool isOpenSetPanel;//设置面板
    /// <summary>
    /// Two counters, fans at index 0 and sales at index 1, both reset to zero by InitData.
    /// </summary>
    public static List<int> FansOrSellNum_now;//本局获得粉丝数，销售额
    public static List<List<string>> TipShow;//记录缓存的消息提示
    public static List<string> EndData;//结算画面数据
    /// <summary>
    /// Three string slots with defaults "1", "1", "0" from InitData; an a8 save element replaces
    /// all three by index, so the list must already hold three entries before ReadData runs.
    /// </summary>
    public static List<string> SetData;
    /// <summary>
    /// Fifteen string slots created by InitData; ReadData assigns them by index from the a1 save
    /// element, so the default list length fixes how many fields can be restored.
    /// </summary>
    public static List<string> Perdata;//角色数据
    /// <summary>
    /// Price factors kept as strings in goods ID order; InitData gives thirty defaults, "1.5" for
    /// ID 0 and "3" for the rest, and an a9 element overwrites them by index.
    /// </summary>
    public static List<string> GoodsPriceInit_now;//当前商品价格
    /// <summary>
    /// One single-value row per skill, defaulting to "1"; row position is the skill ID, so after a
    /// save is read the order of the a2 elements decides which skill each value belongs to.
    /// </summary>
    public static List<List<string>> Skill_now;//当前技能数据
    /// <summary>
    /// Starts empty and is filled only from a3 save elements, three strings per row.
    /// </summary>
    public static List<List<string>> Goods_now;//当前自己仓库数据
    public static List<List<string>> FestivalData_Now;//节日数据
    /*
     *  成就名字                    0
     *  1直播间等级2角色等级3商品总售卖额4粉丝数/仓库等级5直播间&角色等级6自己仓库商品数量
     *                              1
     *  目标                        2
     *  奖励粉丝数                  3
     *  奖励钻石                    4
    */
    public static List<List<string>> Achieve_All;

    public static List<List<string>> Achieve_now;//当前成就数据

    /// <summary>
    /// Sized by PlayerLv_Data rather than by any PK table: InitData adds one "0" row per player
    /// rank, seven in total.
    /// </summary>
    public static List<List<string>> LinePKData_now;//当前玩家连麦PK数据

    public static List<List<string>> DayTask_now;//每日任务数据

    public static int RoomShowInit = 20;//直播间粉丝展示
    public static int LooksShowInit = 20;//形象粉丝展示
    /// <summary>
    /// 2,000,000,000 is an int just under int.MaxValue (2,147,483,647), leaving 147,483,647 of
    /// headroom.
    /// </summary>
    public static int FansMax = 2000000000;
    public static int Line_FansAddInit = 1000;//房间热度增加初始
    public static float BuyFensPrice = 5f;//购买粉丝的推广价格

    /// <summary>
    /// Filled in LoadData; each row is three strings, carry amount, price and name, and the row
    /// index is the goods ID.
    /// </summary>
    public static List<List<string>> Goods_All;//获取全部商品数据
    public static List<List<string>> SkillData_All;//获取技能数据
    public static List<List<string>> Award_All;//获取国民反应数据
    public static List<List<string>> AllMessageText;//获取评论
    public static List<string> PKMessageText;//获取PK评论

    public static List<List<string>> PlayerLv_Data;//获取角色等级的数据
    public static List<List<string>> Festival_All;//节日活动数据
    /// <summary>
    /// Rows of two ints, filled in LoadData with the first value descending from 100000 to 50.
    /// </summary>
    public static List<List<int>> MessageCD_data;//发评论CD区间
    /// <summary>
    /// Filled in LoadData with first-column thresholds descending to a final 0 row.
    /// </summary>
    public static List<List<int>> AwardRange;//奖励范围区间
    public static float RandPKSuccessInit = 20f;
    public static float FansAddForGoodsInit = 5f;//推广商品增加粉丝数初始
    public static int FansAddForPKInit = 100;//PK用的
    public static float lineNumForAllInit = 5f;//粉丝数加成(全局)
    public static float lineNumForTimeInit = 5f;//粉丝数加成(时间)

    public static int updateTaskNum_Max = 10;//任务最大刷新次数
    public static int updatePKNum_Max = 10;//PK最大刷新次数
    public static int updateFestivalNum_Max = 10;//活动奖励最大刷新次数
    public static int OutLineAwardTime_Max = 24;//离线奖励最大时间
    public static int OutLineAwardInit = 5;//离线奖励初始时间(最低时间)
    public static int FestivalMoneyGet = 2;//活动额外奖励钻石数

    /// <summary>
    /// File name only, with no extension; ReadData joins it to Application.persistentDataPath with
    /// a '/' to locate the save.
    /// </summary>
    public static string saveName = "UpKing";
    public static int GameTimeMax = 1800;
    /// <summary>
    /// Two level caps in one list, both 120, read by index.
    /// </summary>
    public static List<int> Room_Looks_Lv_Max = new List<int> { 120, 120 };//直播间最大等级
    public static int SkillLv_Max = 200;//最大技能数
    public static int CangLv_Max = 120;
    public static int RoomUpCost = 60;//直播间每级升级消费
    public static int LooksUpCost = 40;//形象每级升级消费
    public static int CangUpCost = 100;//仓库每级升级消费
    public static int SellRandInit = 80;//销售额加成初始概率
    public static int RoomFansAdd_init = 2;//直播间随机数累积
    public static int RoomFansAdd_Min = 18;//直播间随机数累积
    public static int LooksFansAdd_init = 15;//形象随机数累积
    public static int Cang_init = 5;//仓库初始位置
    // Start is called before the first frame update
    void Start()
    {
        // Order matters: InitData sizes lists from the row counts LoadData produced, ReadData
        // writes by index into lists InitData created, and SwitchScene reads the isFirst flag
        // ReadData sets.
        AppSet();
        LoadData();
        InitData();
        ReadData();
        // Invoke finds the method by its string name, so the string must match SwitchScene
        // exactly; the 0.5 second delay counts scaled game time.
        Invoke("SwitchScene", 0.5f);
    }
    void AppSet()
    {
        // Requests 60 fps; Unity ignores targetFrameRate on platforms where vSync is on.
        Application.targetFrameRate = 60;
    }
    void LoadData()
    {
        // Values are strings, so readers must parse them. Example: row 1 has carry 40, price 4000,
        // name 帽子, while row 0 has price 0 and is marked as the streamer's starting item.
        Goods_All = new List<List<string>>
        {
            //0：携带量 1：价格  2：物品名称
            new List<string> {"20","0","饼干"},//主播初始物品
            new List<string> {"40","4000","帽子"},
            new List<string>{"100","20000","玩具"},
            new List<string>{"200","45000","奶粉"},
            new List<string>{"400","100000","鞋子"},
            new List<string>{"600","200000","电饭煲"},
            new List<string>{"1000","400000","服装"},
            new List<string>{"1500","700000","音箱"},
            new List<string>{"2000","1200000","化妆品"},
            new List<string>{"3000","2000000","打印机"},
            new List<string>{"4000","3000000","手机"},
            new List<string>{"6000","4500000","游戏机"},
            new List<string>{"8000","7000000","电视机"},
            new List<string>{"11000","10000000","电脑"},
            new List<string>{"14000","15000000","名牌包"},
            new List<string>{"18000","25000000","手镯"},
            new List<string>{"22000","40000000","名酒"},
            new List<string>{"27000","60000000","油画"},
            new List<string>{"32000","80000000","手表"},
            new List<string>{"38000","100000000","钻石项链"},
            new List<string>{"45000","150000000","红木家具"},
            new List<string>{"55000","200000000","机器狗"},
            new List<string>{"70000","250000000","摩托机车"},
            new List<string>{"150000","300000000","汽车"},
        };

        // Row index is the skill ID, and the five rows fix how many default Skill_now rows
        // InitData creates. Example: skill 1 costs 10000 to upgrade, runs 80, and has base rate
        // 600 with 240 added per level.
        SkillData_All = new List<List<string>>
        {
            //0 技能名称 1 升级价格 2 执行时间 3 对上一个技能的克制 4 被下一个技能的克制 5 加成倍率基础值 6每级加成倍率基础值 7 是否为连麦pk专用
            new List<string> {"尬聊","0","50","1","2","300","120","0","10"},//主播技能
            new List<string>{"怼人","10000","80","2","2","600","240","0","20"},
            new List<string>{"唱歌","60000","120","3","2","900","360","0","30"},
            new List<string>{"跳舞","600000","160","4","2","1200","480","0","40"},
            new List<string>{"演奏","1500000","200","5","2","1500","600","0","50"}
        };

        // Fifteen gift tiers whose two numeric columns both rise down the list; for example 鲜花 has
        // 200 in the extra-fans column and 10000 in the probability column.
        Award_All = new List<List<string>>
        {
            //0 奖励名称 1 额外奖励粉丝数范围  2 随机数概率区间
            new List<string>{"爱心", "10","50"},//互动
            new List<string>{"小星星", "20","200"},
            new List<string>{"啤酒","40","1000"},
            new List<string>{"棒棒糖","100","2000"},
            new List<string>{"鲜花","200","10000"},
            new List<string>{"仙女棒","300","20000"},
            new List<string>{"气球","400","40000"},
            new List<string>{"云朵","600","100000"},
            new List<string>{"锦鲤","800","200000"},
            new List<string>{"钻戒","1000","400000"},
            new List<string>{"热气球","1200","1000000"},
            new List<string>{"汽车","1600","2000000"},
            new List<string>{"游艇","2000","4000000"},
            new List<string>{"飞机","4000","10000000"},
            new List<string>{"火箭","10000","20000000"},
        };

        // Seven ranks whose second-column values rise from 0; the row count also sets how many
        // LinePKData_now rows InitData creates.
        PlayerLv_Data = new List<List<string>>
        {
            new List<string>{"小白主播","0"},
            new List<string>{"初级主播","50000"},
            new List<string>{"中级主播","200000" },
            new List<string>{ "高级主播", "1000000" },
            new List<string>{ "超级主播", "6000000" },
            new List<string>{ "铂金主播", "20000000" },
            new List<string>{ "钻石主播", "200000000" },
        };
        // Six groups of chat lines. The inline notes tie group 0 to general chatter and groups 1
        // to 5 to the skills in SkillData_All order, so a skill's group index is its skill ID plus
        // one.
        AllMessageText = new List<List<string>>
        {
            new List<string>{//拉踩消息0
                "东西很一般，千万别买！",
                "买的东西什么时间发货呀？",
                "江浙沪几天能到？",
                "我打算买几单试试~",
                "主播好勤奋哦，每天都直播。",
                "上次买的不想要了，能退货吗？",
                "我买了一份，能给我发两份吗？",
                "主播整过容吧！",
                "主播能把美颜关了吗？",
                "你的粉丝长得好快啊",
                "他家东西不行，大家别买！",
                "每天看你直播，就是不买东西！",
                "发货能快点就好了",
                "主播一天能卖出多少呀？",
                "你们家的东西是从哪里发货的？",
                "上次买的感觉不错，我又来了",
                "每天都在直播，感觉好累哦",
                "感觉你要火了",
                "红星而克YYDS",
                "主播，你身上的衣服买吗？",
            },
            new List<string>{//尬聊0口播1
                "这个直播间是干嘛的呀？",
                "这是在买货吗？",
                "全程尬聊，尴尬症都犯了",
                "你家的东西好贵哦！",
                "听上去不错的，我也去买一单",
                "废话少说，下单了",
                "劝你少管闲事，就是野性消费",
                "不用讲解了，我买了",
                "你嗓子都哑了，注意身体哦",
                "我感觉主播在卖惨",
                "永远支持你，加油哦！",
                "听你聊天了，忘了买东西了",
                "你的口音好重啊，听不懂",
                "主播能讲讲你的经历吗？",
                "好无聊啊",
                "你应该去得晕社，不应该带货",
                "别说了，我买还不行吗？",
                "听上去还不错，买一单试试！",
                "全程尬聊，但我还是下单了",
                "主播YYDS",
            },
            new List<string>{//怼人0口播2
                "主播生气了~",
                "主播急了，哈哈哈",
                "真性情，喜欢~~",
                "别跟黑粉一般见识，拉黑吧！",
                "保护我方主播，biubiu~",
                "我是嫩叠~ 哈哈哈哈",
                "我觉得你怼人的时候更可爱！",
                "有个性，兄弟们把货架买空啊！",
                "好久没这么开心了，下一单~",
                "专业Diss二十年，主播我挺你！",
                "别怼了，该买货了！",
                "废话少说，在哪下单？",
                "干啥啥不行，怼人第一名！",
                "哈哈，主播好可爱，路转粉了",
                "这脾气大的，早点发货吧！",
                "有趣的灵魂实属罕见！",
                "感觉直播间要炸了~",
                "买了买了~",
                "下了好几单，早点发货哦",
                "主播真棒~",
            },
            new List<string>{//唱歌0口播3
                "这歌唱的跑掉了吧！",
                "来一首《105度的蒸馏水》",
                "主播唱的好棒啊~",
                "好听，顺手买几单~",
                "带货主播还会唱歌呀，厉害！",
                "好好听，再来一首吧！",
                "唱的不错，加关注了！",
                "主播真的是多才多艺啊！",
                "活久见，带货主播唱歌了~",
                "感觉走错了房间~",
                "啥也不说了，买！买！买！",
                "来一段Freestyle怎么样？",
                "你别说，唱的还真那么回事！",
                "我太喜欢你了~",
                "最牛宝藏带货主播！",
                "人类高质量主播，爱了",
                "真棒，支持你~",
                "我要把你货架买空，你信吗？",
                "下单了，快点发货哦！",
                "兄弟们，下单啦~",
            },
            new List<string>{//跳舞0口播4
                "可以来段街舞吗？",
                "跳的不错啊，是专业的吧！",
                "这律动不错啊",
                "多才多艺的主播，真棒！",
                "厉害厉害~",
                "主播的才艺越来愈多了！",
                "带货主播还能这么玩？",
                "跳的很一般啦",
                "买空你的货架，想跟你学跳舞！",
                "就冲你舞蹈这么好，下单！",
                "下单了，早点发货哦！",
                "买！买！买！",
                "现在的带货门槛都这么高吗？",
                "跳的好厉害！",
                "主播我爱你~",
                "路转粉，爱了爱了~",
                "这主播好可爱呀！",
                "感觉主播没跟上节奏！",
                "不喜欢，但你们家东西还不错！",
                "我下单了，尽快发货啊！",
            },
            new List<string>{//演奏0口播5
                "好厉害啊，乐器也会的吗？",
                "多才多艺的带货主播！",
                "真好听，太棒了！",
                "废话不多说，买了！",
                "主播的才艺已超出我的认知！",
                "最牛带货主播，没有之一！",
                "凭一己之力拔高了带货门槛！",
                "感觉可以自己开演奏会了",
                "节奏有问题，好好练练吧！",
                "你们家东西，多久能发货？",
                "下单了，支持一下主播！",
                "拿出脚底的100块打赏主播！",
                "真不错啊，主播很棒！",
                "这是干啥的，是卖货的吗？",
                "演奏的真好听~",
                "好听啊~",
                "真心不错，好听",
                "买买买~",
                "人气好高，有才艺就是不一样！",
                "太喜欢你了，你家东西也不错！",
            },
        };

        // A single flat list of PK chat lines, not grouped the way AllMessageText is.
        PKMessageText = new List<string> {
                "主播加油啊！干掉对面~",
                "对面有点萌啊，我喜欢对面的主播！",
                "给你加点人气，要赢啊！",
                "对面扛不住了，兄弟们加把劲~",
                "PK好激烈啊，太刺激了",
                "主播悬咯~",
                "今天主播不在状态呀！",
                "对面好烦人，我们压下去",
                "我今天就看戏！",
                "对面的主播是干嘛的？",
                "俩人吵起来的感觉",
                "大家别起哄了，给老大加点人气",
                "想去对面直播间去看看",
                "我是对面的，正式加入你们了！",
                "一开始PK直播间就好热闹！",
                "对面其实还是很厉害的！",
                "我们的主播最棒了！",
                "快点啊，人气爆起来！",
                "我已经尽力了~",
                "对面的实力还是不错的！",
        };
        // Six achievement rows; the row count fixes how many default Achieve_now rows InitData
        // creates. Names carry # and @ markers, as in 粉丝达到(@/#).
        Achieve_All = new List<List<string>>
        {
            //0 名称 1协助成就 2成就系列ID 3粉丝奖励 4奖励钻石数量
            new List<string> {"成为“#”","2","1","30000","6"},
            new List<string> {"粉丝达到(@/#)" ,"5","10000","5000","50"},
            new List<string> {"形象等级达到(@/#)" ,"0","10","50000","12"},
            new List<string> {"直播间等级达到(@/#)" ,"1","10","80000","12"},
            new List<string> {"仓库等级达到(@/#)" ,"3","10","50000","12"},
            new List<string> {"直播天数达到(@/#)" ,"4","10","3000","100"},
        };
        // Six festival rows whose column 1 is a single space; the row count fixes how many default
        // FestivalData_Now rows InitData creates.
        Festival_All = new List<List<string>>
        {
            //0 名称 1细分成就 2级别 3等级 4奖励钻石
            new List<string>{"初级主播-带货节"," ", "1","0","3" },//官方节日
            new List<string>{"中级主播-带货节"," ", "2","3","6" },
            new List<string>{"高级主播-带货节"," ", "3","5","9" },
            new List<string>{"超级主播-带货节"," ",  "4","9","13" },
            new List<string>{"铂金主播-带货节"," ",  "5","15","19" },
            new List<string>{"钻石主播-带货节"," ",  "6","19","23" },
        };

        // Seventeen rows: as the first value falls from 100000 to 50, the second rises in steps of
        // 5 from 20 to 100.
        MessageCD_data = new List<List<int>>
        {
            new List<int >{100000,20},
            new List<int >{80000,25},
            new List<int >{60000,30},
            new List<int >{40000,35},
            new List<int >{20000,40},
            new List<int >{10000,45},
            new List<int >{8000,50},
            new List<int >{6000,55},
            new List<int >{4000,60},
            new List<int >{2000,65},
            new List<int >{1000,70},
            new List<int >{800,75},
            new List<int >{600,80},
            new List<int >{400,85},
            new List<int >{200,90},
            new List<int >{100,95},
            new List<int >{50,100},
        };

        // Fifteen tiers from 100000000 down to a 0 floor row with no bonus. Example: the row
        // {1000000, 3, 8} lists 3 extra diamonds and 8 extra fans for that range.
        AwardRange = new List<List<int>>
        {
            //0 变化后粉丝数范围 1 额外钻石 2 额外粉丝数量
            new List<int >{100000000,9,14},
            new List<int >{50000000,8,13},
            new List<int >{20000000,7,12},
            new List<int >{10000000,6,11},
            new List<int >{5000000,5,10},
            new List<int >{2000000,4,9},
            new List<int >{1000000,3,8},
            new List<int >{500000,2,7},
            new List<int >{200000,1,6},
            new List<int >{100000,0,5},
            new List<int >{50000,0,4},
            new List<int >{10000,0,3},
            new List<int >{5000,0,2},
            new List<int >{1000,0,1},
            new List<int >{0,0,0},
        };
    }
    /// <summary>
    /// Builds the default state a fresh player starts with; ReadData later replaces parts of it, so
    /// every list that ReadData indexes or appends to must be created here first.
    /// </summary>
    void InitData()//临时存储数据集
    {
        ADData = new List<int> { -1, 0 };//T/F,num
        TipShow = new List<List<string>>();
        FansOrSellNum_now = new List<int> { 0, 0 };
        Time_StartGame = DateTime.Now;//直播开始时间
        // 2 is the starting guide step for a new player; ReadData sets it to 20 when a save file
        // exists.
        Guide_ID = 2;//初始引导ID
        //音乐 粉丝提示区域 摇杆使用次数
        SetData= new List<string>() { "1", "1","0" };
        //1名称 2图像ID            3 等级   4 经验   5 持有钻石数量 6 当前位置 
        //7 R长度 8 积分            9 积分上限      10 直播间等级   11 直播间积分 
        //12 直播间积分上限         13 粉丝数     14 角色等级
        Perdata= new List<string>() { "0","0|200","1","1","1","1","28",
            "-1","0","-1","0","-1","0","0","-1"};
        //按商品ID排序
        GoodsPriceInit_now = new List<string>()
        {
            "1.5",
            "3",
            "3","3","3","3","3","3","3","3","3","3","3","3","3",
            "3","3","3","3","3","3","3","3","3","3","3","3","3",
            "3","3"
        };

        // Goods_now and DayTask_now start empty and ReadData does not reset them, so saved rows
        // are appended onto these empty lists.
        DayTask_now = new List<List<string>>();//每日任务数据
        Goods_now = new List<List<string>>();
        Skill_now = new List<List<string>>();
        Achieve_now = new List<List<string>>();
        LinePKData_now = new List<List<string>>();
        FestivalData_Now = new List<List<string>>();
        // Default rows mirror the master tables one for one: five skill rows and six achievement
        // rows at "1", seven PK rows and six festival rows at "0".
        for (int i = 0; i < SkillData_All.Count; i++)
        {
            Skill_now.Add(new List<string>() { "1" });
        }
        for (int i = 0; i < Achieve_All.Count; i++)
        {
            Achieve_now.Add(new List<string>() { "1" });
        }
        for (int i = 0; i < PlayerLv_Data.Count; i++)
        {
            LinePKData_now.Add(new List<string>() { "0" });
        }
        for (int i = 0; i < Festival_All.Count; i++)
        {
            FestivalData_Now.Add(new List<string>() { "0" });
        }

    }
    /// <summary>
    /// Restores saved state over the InitData defaults. With no save file it only sets isFirst to
    /// true and leaves every default in place. With one, it clears the row-based lists and rebuilds
    /// them from the child elements of the data root in document order.
    /// </summary>
    void ReadData()
    {
        isFirst = true;
        XmlDocument xmlDoc = new XmlDocument();
        XmlReaderSettings settings = new XmlReaderSettings();
        // The foreach below casts every child node to XmlElement, so comment nodes are kept out of
        // the document here to avoid a failed cast.
        settings.IgnoreComments = true;//忽略文档里面的注释  
        // The presence of this file alone decides isFirst, and through it which scene SwitchScene
        // loads.
        if (File.Exists(Application.persistentDataPath + "/" + saveName))  //文件流的读取
        {
            isFirst = false;
            Guide_ID = 20;
            // These four lists are emptied so saved rows replace the defaults rather than follow
            // them; a save without a2, a4, a5 or a6 elements leaves the matching list empty.
            Skill_now = new List<List<string>>();
            FestivalData_Now = new List<List<string>>();
            LinePKData_now = new List<List<string>>();
            Achieve_now = new List<List<string>>();
            // The using block disposes the reader, releasing the file once the whole document is
            // in memory.
            using (XmlReader reader = XmlReader.Create(Application.persistentDataPath + "/" + saveName, settings)) xmlDoc.Load(reader);
            //以循环的方式读取父节点下面的相关节点  
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("data").ChildNodes;
            // The file needs a data root, since SelectSingleNode returns null without one.
            // Repeated a2 to a7 elements append rows in document order, while repeated a1, a8 or
            // a9 elements overwrite the same slots, so the last one wins; other names are skipped.
            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "a1")
                {
                    // Attributes a to g are passed through DataCode.ReCodeStr with a second
                    // integer argument, while h to o are copied as stored. GetAttribute returns an
                    // empty string for a missing attribute, and that empty string replaces the
                    // default.
                    Perdata[0] = DataCode.ReCodeStr(xe.GetAttribute("a"), 0);
                    Perdata[1] = DataCode.ReCodeStr(xe.GetAttribute("b"), 1);
                    Perdata[2] = DataCode.ReCodeStr(xe.GetAttribute("c"), 2);
                    Perdata[3] = DataCode.ReCodeStr(xe.GetAttribute("d"), 3);
                    Perdata[4] = DataCode.ReCodeStr(xe.GetAttribute("e"), 4);
                    Perdata[5] = DataCode.ReCodeStr(xe.GetAttribute("f"), 5);
                    Perdata[6] = DataCode.ReCodeStr(xe.GetAttribute("g"), 9);
                    Perdata[7] = xe.GetAttribute("h");
                    Perdata[8] = xe.GetAttribute("i");
                    Perdata[9] = xe.GetAttribute("j");
                    Perdata[10] = xe.GetAttribute("k");
                    Perdata[11] = xe.GetAttribute("l");
                    Perdata[12] = xe.GetAttribute("m");
                    Perdata[13] = xe.GetAttribute("n");
                    Perdata[14] = xe.GetAttribute("o");
                }
                ///1 读取技能列表信息
                if (xe.Name == "a2")
                {
                    // Each a2 element becomes one single-value skill row at the next skill index.
                    Skill_now.Add(new List<string>()
                    {
                        DataCode.ReCodeStr(xe.GetAttribute("a"),6)
                    });
                }
                ///2 读取商品数据
                if (xe.Name == "a3")
                {
                    // The first two values go through DataCode.ReCodeStr; the third is kept as
                    // stored.
                    Goods_now.Add(new List<string>()
                    {
                        DataCode.ReCodeStr(xe.GetAttribute("a"),7),
                        DataCode.ReCodeStr(xe.GetAttribute("b"),8),
                        xe.GetAttribute("c")
                    });
                }
                ///3 读取节日数据
                if (xe.Name == "a4")
                {
                    FestivalData_Now.Add(new List<string>()
                    {
                        xe.GetAttribute("a"),
                    });
                }
                ///4 读取成就列表数据
                if (xe.Name == "a5")
                {
                    Achieve_now.Add(new List<string>()
                    {
                        xe.GetAttribute("a"),
                    });
                }
                ///5 读取连麦Pk的Data
                if (xe.Name == "a6")
                {
                    LinePKData_now.Add(new List<string>()
                    {
                        xe.GetAttribute("a"),
                    });
                }

                // DayTask_now was created empty in InitData, so these five-value rows are the only
                // daily task data.
                if (xe.Name == "a7")
                {
                    ///6 读取每日任务数据
                    DayTask_now.Add(new List<string>()
                    {
                        xe.GetAttribute("a"),
                        xe.GetAttribute("b"),
                        xe.GetAttribute("c"),
                        xe.GetAttribute("d"),
                        xe.GetAttribute("e"),
                    });
                }
                // Overwrites the three SetData defaults by index.
                if (xe.Name == "a8")
                {
                    ///7 读取SetData
                    SetData[0] = xe.GetAttribute("a");
                    SetData[1] = xe.GetAttribute("b");
                    SetData[2] = xe.GetAttribute("c");
                }
                // Thirty attributes, aa to az and then bc to bf, fill slots 0 to 29 in that order;
                // InitData already created thirty entries, so every index is in range.
                if (xe.Name == "a9")
                {
                    /// 8读取GoodsPriceInit_now
                    GoodsPriceInit_now[0] = xe.GetAttribute("aa");
                    GoodsPriceInit_now[1] = xe.GetAttribute("ab");
                    GoodsPriceInit_now[2] = xe.GetAttribute("ac");
                    GoodsPriceInit_now[3] = xe.GetAttribute("ad");
                    GoodsPriceInit_now[4] = xe.GetAttribute("ae");
                    GoodsPriceInit_now[5] = xe.GetAttribute("af");
                    GoodsPriceInit_now[6] = xe.GetAttribute("ag");
                    GoodsPriceInit_now[7] = xe.GetAttribute("ah");
                    GoodsPriceInit_now[8] = xe.GetAttribute("ai");
                    GoodsPriceInit_now[9] = xe.GetAttribute("aj");
                    GoodsPriceInit_now[10] = xe.GetAttribute("ak");
                    GoodsPriceInit_now[11] = xe.GetAttribute("al");
                    GoodsPriceInit_now[12] = xe.GetAttribute("am");
                    GoodsPriceInit_now[13] = xe.GetAttribute("an");
                    GoodsPriceInit_now[14] = xe.GetAttribute("ao");
                    GoodsPriceInit_now[15] = xe.GetAttribute("ap");
                    GoodsPriceInit_now[16] = xe.GetAttribute("aq");
                    GoodsPriceInit_now[17] = xe.GetAttribute("ar");
                    GoodsPriceInit_now[18] = xe.GetAttribute("as");
                    GoodsPriceInit_now[19] = xe.GetAttribute("at");
                    GoodsPriceInit_now[20] = xe.GetAttribute("au");
                    GoodsPriceInit_now[21] = xe.GetAttribute("av");
                    GoodsPriceInit_now[22] = xe.GetAttribute("aw");
                    GoodsPriceInit_now[23] = xe.GetAttribute("ax");
                    GoodsPriceInit_now[24] = xe.GetAttribute("ay");
                    GoodsPriceInit_now[25] = xe.GetAttribute("az");
                    GoodsPriceInit_now[26] = xe.GetAttribute("bc");
                    GoodsPriceInit_now[27] = xe.GetAttribute("bd");
                    GoodsPriceInit_now[28] = xe.GetAttribute("be");
                    GoodsPriceInit_now[29] = xe.GetAttribute("bf");
                }
            }
        }
    }
    /// <summary>
    /// Runs once, via Invoke from Start; isFirst is true only when ReadData found no save file.
    /// </summary>
    void SwitchScene()
    {
        if (isFirst)
        {
            // Both scene names must be included in the build settings for LoadScene by name to
            // succeed.
            SceneManager.LoadScene("Story");
        }
        else
        {
            SceneManager.LoadScene("MainGame");
        }
    }
}
