/*
 * Declares the state and constant tables of a Unity UI component, along with two small methods
 * that animate an owl sprite. The constants cover purchase types, store product strings and their
 * save strings, panel and confirm-dialog codes, and save-data keys. The rest are per-panel fields.
 * BUY_PRODUCT_ID and SAVE_BUY_PRODUCT_ID are parallel arrays indexed by the BUY_TYPE constants.
 * judgeOwl schedules a random owl change every three to seven seconds, and showOwl moves the owl
 * between two x positions. Static fields are shared across instances, while public instance fields
 * are serialized by Unity, so Inspector values can replace their initializers.
 */
using UnityEngine;
using System.Collections;

public partial class HT_UI_MAIN : MonoBehaviour {

#region 写死的数值 
    //写死的数值区域========================================================================

    //买的类型
    public const int BUY_TYPE_DIAMOND_1 = 0;//几块钱买1个钻石
    /// <summary>
    /// BUY_TYPE values run from 0 to 14 without gaps and are used as indexes into BUY_PRODUCT_ID
    /// and SAVE_BUY_PRODUCT_ID. A new type must take the next free number and be appended to both
    /// arrays at that same position.
    /// </summary>
    public const int BUY_TYPE_DIAMOND_5 = 1;//几块钱买5个钻石
    public const int BUY_TYPE_DIAMOND_10 = 2;//几块钱买10个钻石
    public const int BUY_TYPE_DIAMOND_20 = 3;//几块钱买20个钻石
    public const int BUY_TYPE_UNLOCK_LUZI = 4;//几块钱解锁鹿子
    public const int BUY_TYPE_UNLOCK_XIONGMAO = 5;//几块钱解锁熊猫
    public const int BUY_TYPE_FIRST_CHARGE = 6;//首冲
    public const int BUY_TYPE_STAR_NOT_ENOUGH = 7;//星星不够
    public const int BUY_TYPE_JIAOLANG = 8;//交给道具，礼包
    public const int BUY_TYPE_HUIMIE = 9;//灰灭宝珠，礼包
    public const int BUY_TYPE_SHUAXIN = 10;//刷新，礼包
    public const int BUY_TYPE_CHUIZI = 11;//锤子，礼包
    public const int BUY_TYPE_STAR_PACK = 12;//星星礼包
    public const int BUY_TYPE_SUN_PACK = 13;//月亮礼包
    public const int BUY_VERY_WORTH = 14;//超值礼包
    //购买的产品名称
    private const string product_diamand_1 = "5172524";//几块钱买1个钻石的产品ID
    /// <summary>
    /// The declaration order of these product strings does not decide anything. Only their position
    /// in BUY_PRODUCT_ID ties each one to a BUY_TYPE value.
    /// </summary>
    private const string product_diamand_5 = "5172525";//几块钱买5个钻石的产品ID
    private const string product_diamand_10 = "5172526";//几块钱买10个钻石的产品ID
    private const string product_diamand_20 = "5172527";//几块钱买20个钻石的产品ID
    private const string product_unlock = "5172531";//几块钱解锁的
    private const string product_tool_refresh = "5172534";//几块钱获得的道具，刷新
    private const string product_pack_star = "5172536";//几块钱获得的星星礼包
    private const string product_pack_moon = "5172537";//几块钱获得的月亮礼包
    private const string product_tool_hammer = "5172535";//几块钱获得的道具，锤子
    private const string product_luzi = "5172528";//几块钱鹿子
    private const string product_tool_destory = "5172533";//几块钱获得的道具，灰灭宝珠
    private const string product_xiongmao = "5172529";//几块钱熊猫
    private const string product_tool_jiaolang = "5172532";//几块钱获得的道具，交给道具
    private const string product_pack_firstCharge = "5172530";//几块钱首冲礼包
    private const string product_SuperGift = "5172538";//超值大礼包！！
    //保存的产品名称
    private const string save_product_diamand_1 = "stone_1";//保存的几块钱买1个钻石的产品ID
    /// <summary>
    /// Each save string pairs with the product string of matching name. SAVE_BUY_PRODUCT_ID lists
    /// them in the same order as BUY_PRODUCT_ID so that one index reaches both.
    /// </summary>
    private const string save_product_diamand_5 = "stone_2";//保存的几块钱买5个钻石的产品ID
    private const string save_product_diamand_10 = "stone_3";//保存的几块钱买10个钻石的产品ID
    private const string save_product_diamand_20 = "stone_4";//保存的几块钱买20个钻石的产品ID
    private const string save_product_unlock = "unlock_1";//保存的几块钱买解锁的
    private const string save_product_tool_refresh = "refresh";//几块钱获得的道具，刷新
    private const string save_product_pack_star = "starPack";//几块钱获得的星星礼包
    private const string save_product_pack_moon = "moonPack";//几块钱获得的月亮礼包
    private const string save_product_tool_hammer = "muchui";//几块钱获得的道具，锤子
    private const string save_product_luzi = "luzi_1";//保存的几块钱买解锁的鹿子
    private const string save_product_tool_destory = "huimiebaozhu";//几块钱获得的道具，灰灭宝珠
    private const string save_product_xiongmao = "xiongmao_1";//保存的几块钱买解锁的熊猫
    private const string save_product_tool_jiaolang = "jiaolang";//几块钱获得的道具，交给
    private const string save_product_pack_firstCharge = "shouchong";//几块钱买的首冲礼包
    private const string save_product_SuperGift = "SuperGift";//超级大礼包

    //面板类型
    public const int WITCHPANEL_CLEAR_PET_INFO = -2;
    /// <summary>
    /// The two negative codes sit beside the panel codes. No constant has the value 3, so the
    /// numbering jumps from WITCHPANEL_PET (2) to WITCHPANEL_PET_INFO (4).
    /// </summary>
    public const int WITCHPANEL_CLEAR = -1;
    public const int WITCHPANEL_UI_MAIN = 0;
    public const int WITCHPANEL_SHOP = 1;
    public const int WITCHPANEL_PET = 2;
    public const int WITCHPANEL_PET_INFO = 4;
    public const int WITCHPANEL_EGG_OUT = 5;
    public const int WITCHPANEL_FIGHT_BEFORE = 6;
    public const int WITCHPANEL_SET = 7;
    public const int WITCHPANEL_PET_SURE = 8;
    public const int WITCHPANEL_BY_GOLD = 9;
    public const int WITCHPANEL_BY_VALITY = 10;
    public const int WITCHPANEL_BY_STAR = 11;
    public const int WITCHPANEL_BY_GIVE = 12;
    public const int WITCHPANEL_BY_DIAMOND = 13;
    public const int WITCHPANEL_BY_MAKESURE = 14;
    /// <summary>
    /// Each CLEAR_MAKESURE code is its BY_MAKESURE partner plus one: 14/15, 16/17, 18/19 and 20/21.
    /// </summary>
    public const int WITCHPANEL_CLEAR_MAKESURE = 15;
    public const int WITCHPANEL_BY_MAKESURE_TOOL = 16;
    public const int WITCHPANEL_CLEAR_MAKESURE_TOOL = 17;
    public const int WITCHPANEL_BY_MAKESURE_DIAMAND = 18;
    public const int WITCHPANEL_CLEAR_MAKESURE_DIAMAND = 19;
    public const int WITCHPANEL_BY_MAKESURE_LEVEL = 20;
    public const int WITCHPANEL_CLEAR_MAKESURE_LEVEL = 21;
    public const int WITCHPANEL_HELP = 22;
    public const int WITCHPANEL_STAR_NOT_ENOUGH = 23;
    public const int WITCHPANEL_FIRST_CHARGE = 24;
    public const int WITCHPANEL_INPUT_NUMBER = 25;
    public const int WITCHPANEL_SUPER_GIFT = 26;
    public const int WITCHPANEL_OPEN_URL = 27;
    public const int WITCHPANEL_OPEN_MIANZE = 28;
    //确认购买类型
    public const int MAKESURE_BY_GOLD = 0;
    /// <summary>
    /// MAKESURE codes form their own 0 to 10 range and overlap numerically with the panel codes. An
    /// int holding one of them has to be read against the right constant set.
    /// </summary>
    public const int MAKESURE_BY_DIAMOND = 1;
    public const int MAKESURE_BY_VALITY = 2;
    public const int MAKESURE_LEVEL_UP = 3;
    public const int MAKESURE_SKILL_UP = 4;
    public const int MAKESURE_BY_GIVE_1 = 5;
    public const int MAKESURE_BY_GIVE_2 = 6;
    public const int MAKESURE_BY_HUIMIE = 7;
    public const int MAKESURE_BY_CHUIZI = 8;
    public const int MAKESURE_BY_SHUAXIN = 9;
    public const int MAKESURE_BY_JIANGLANG = 10;
    //超值礼包中的物品
    public const int VERY_WORTH_JIANGLANG_4 = 0;
    /// <summary>
    /// VERY_WORTH values 0 to 5 line up with number_superGift. For example, index 1 (STONE_120)
    /// reads 120 and index 5 (TILI_30) reads 30, so each entry equals the count in the constant's
    /// name.
    /// </summary>
    public const int VERY_WORTH_STONE_120 = 1;
    public const int VERY_WORTH_SHUAXIN_12 = 2;
    public const int VERY_WORTH_CHUIZI_24 = 3;
    public const int VERY_WORTH_HUIMIE_8 = 4;
    public const int VERY_WORTH_TILI_30 = 5;

    
    /// <summary>
    /// Being static, this value and nowBuyThingNumber are shared by every HT_UI_MAIN instance and
    /// are not reset when a new instance is created.
    /// </summary>
    public static string nowBuyThingId = "";//当前买的产品名称
    public static int nowBuyThingNumber = 0;//当前买的产品个数（针对那五个消耗类道具）
    /// <summary>
    /// Indexed by BUY_TYPE: position 4 holds product_luzi, position 7 (BUY_TYPE_STAR_NOT_ENOUGH)
    /// holds product_unlock, and position 14 holds product_SuperGift. The array has 15 entries, one
    /// for each BUY_TYPE value.
    /// </summary>
    public static string[] BUY_PRODUCT_ID = 
    {
        product_diamand_1,
        product_diamand_5,
        product_diamand_10,
        product_diamand_20,
        product_luzi,
        product_xiongmao,
        product_pack_firstCharge,
        product_unlock,
        product_tool_jiaolang,
        product_tool_destory,
        product_tool_refresh,
        product_tool_hammer,
        product_pack_star,
        product_pack_moon,
        product_SuperGift,
    };//购买的产品名称
    /// <summary>
    /// Must keep the same length and order as BUY_PRODUCT_ID so that SAVE_BUY_PRODUCT_ID[i] is the
    /// save string for BUY_PRODUCT_ID[i]. For example, index 0 pairs product_diamand_1 with
    /// save_product_diamand_1.
    /// </summary>
    public static string[] SAVE_BUY_PRODUCT_ID =
    {
        save_product_diamand_1,
        save_product_diamand_5,
        save_product_diamand_10,
        save_product_diamand_20,
        save_product_luzi,
        save_product_xiongmao,
        save_product_pack_firstCharge,
        save_product_unlock,
        save_product_tool_jiaolang,
        save_product_tool_destory,
        save_product_tool_refresh,
        save_product_tool_hammer,
        save_product_pack_star,
        save_product_pack_moon,
        save_product_SuperGift,
    };//保存的购买的产品名称

    /// <summary>
    /// Unity serializes public instance fields, so a value stored in the scene or prefab replaces
    /// this initializer.
    /// </summary>
    public bool isWindows = false;//是否是winodws
    /// <summary>
    /// Six counts in VERY_WORTH order. Because the field is public and serialized, the Inspector
    /// can change these amounts while the constants' names stay the same.
    /// </summary>
    public int[] number_superGift = { 4, 120, 12, 24, 8, 30 };//超值礼包中各物品的数量
    /// <summary>
    /// Static, so the flag survives beyond any single instance and is shared by all of them.
    /// </summary>
    public static bool isStart = true;
    /// <summary>
    /// Four entries, the same count as userToolNumber, getToolKeyToType and getToolShowKeyTo.
    /// </summary>
    public static int[] toolPrice_RMB = { 200, 100, 100, 300 };
    static MyAuido myButton = null;
    static MyAuido myBack = null;
    static bool isMoveTree = false;
    /// <summary>
    /// A single static slot. If more than one HT_UI_MAIN exists, only the instance last assigned
    /// here can be reached through it.
    /// </summary>
    public static HT_UI_MAIN nowHT_UI = null;
    /// <summary>
    /// The three lengths keep a fixed ratio to the number in their names: 24 × 1.375 = 33, 16 ×
    /// 1.375 = 22 and 8 × 1.375 = 11.
    /// </summary>
    public static int wordLength_24 = 33;
    public static int wordLength_16 = 22;
    public static int wordLength_8 = 11;
    /// <summary>
    /// Public static fields are not serialized by Unity, so these values come only from the
    /// initializers or from code that assigns them.
    /// </summary>
    public static float wordLengthPix = 1.2f;
    public static float wordPix_x = 0.5f;
    public static float wordPix_y = 0.5f;
    AndroidJavaClass cls;//初始化binding打电话类
    AndroidJavaObject ddd;//初始化binding打电话类   

    //如下属于 自定义的二十个用户要保存的信息=======================================================================

    #region 用户属性宏

    public const string KEY_USER_INFO = "USER_INFO";//用户基本信息（等级、金钱、体力等等等）
    /// <summary>
    /// Some save keys are private and others public. Only the public ones can be read from other
    /// classes as HT_UI_MAIN.KEY_...
    /// </summary>
    private const string KEY_USER_PET = "USER_PET";//用户所有宠物池记录
    private const string KEY_FIGHT_PET = "FIGHT_PET";//战斗宠物组
    private const string KEY_LAST_POWER = "LAST_GET_POWER";//上次领体力时间
    private const string KEY_LAST_WEEK = "LAST_GET_WEEK";//上次领周时间
    public const string KEY_PET_LEVEL = "PET_LEVEL";//获得每个宠物的等级数据
    public const string KEY_PET_SKILL_LEVEL = "PET_SKILL_LEVEL";//获得每个宠物的技能等级数据
    public const string KEY_PET_LEVEL_COST = "PET_LEVEL_COST";//等级花费
    public const string KEY_PET_SKILL_LEVEL_COST = "PET_SKILL_LEVEL_COST";//技能等级花费
    /// <summary>
    /// The constant name and its string value differ ("USER_TOOL_NUMBER"), so saved data has to be
    /// traced by the string rather than the name.
    /// </summary>
    public const string KEY_PET_TOOL_NUMBER = "USER_TOOL_NUMBER";//用户5个消耗类道具的数量
    public const string KEY_USER_LEVEL_STAR = "USER_LEVEL_STAR";//用户获得的关卡星星数
    public const string KEY_LEVEL_STAR_NEED = "LEVEL_STAR_NEED";//每个关卡的星星需要数
    public const string KEY_MY_STAR_REWARD = "USER_STAR_REWARD";//星星礼包领取状况
    public const string KEY_MY_WEEK_REWARD = "USER_WEEK_REWARD";//周礼包领取状况
    private const string KEY_PET_TEMP_DATA = "PET_TEMP_DATA";//限时购买宠物的限时数据（以确定目前月亮宝宝保质期）
    private const string KEY_PET_TEMP_DATA_GROW = "PET_TEMP_DATA_GROW";//限时购买宠物的限时数据（以确定七夕鹿子保质期）
    public const string KEY_PET_UNLOCK = "PET_UNLOCK";//宠物池解锁信息
    private const string KEY_PET_LAST_USE = "PET_LAST_USE";//显示宠物池上次选择的按钮状态
    #endregion
    #region 写死的参数

    /// <summary>
    /// MOST_POWER and HOW_SECOND_GET_POWER together give 10 steps of 1200 seconds, which is 12000
    /// seconds or 200 minutes from 0 to 10.
    /// </summary>
    public const int MOST_POWER = 10;//最大体力数量
    public const int HOW_SECOND_GET_POWER = 1200;//多少秒能长体力
    /// <summary>
    /// Equal to the length of levelStar, so the valid indexes into that array stop at canNotGoLevel
    /// - 1, which is 400.
    /// </summary>
    public const int canNotGoLevel = 401;
    public const int canNotPushLevel = 121;

    #endregion

    //自定义存储数据
    //字符串定义
    #region 自定义存储数据
    //自定义存储数据定义
    int[] userStr = new int[20];//用户属性数组
    /// <summary>
    /// userStr, just above, holds 20 ints that all start at 0.
    /// </summary>
    string userHavePet = "";//用户拥有的宠物池
    ArrayList petLists = new ArrayList();//用户拥有的宠物链
    int[] petTypeKeyToUIShowType = new int[30];//宠物按钮实际显示的外观
    int[] petTypeKeyToName = new int[30];//宠物按钮实际显示的名称
    /// <summary>
    /// levelStar covers indexes 0 to 400. levelStarNeed has 421 slots, twenty more than levelStar.
    /// </summary>
    int[] levelStar = new int[401];//用户每个关卡获得的星星数
    int[] levelStarNeed = new int[421];//每个关卡需要的星星数
    /// <summary>
    /// Seven entries, the same count as petHeadShowKeyTo, petNameShowKeyTo, petYScaleKeyTo and
    /// canUserPet_fightBefore.
    /// </summary>
    int[] petUnlock = new int[7];//宠物解锁状况
    /// <summary>
    /// Both petTempData and petTempDataGrow hold 24 ints, and each starts at 0.
    /// </summary>
    int[] petTempData = new int[24];//临时数据（存储当时宠物获得时候的休眠时间）
    int[] petTempDataGrow = new int[24];//临时数据（存储当时宠物获得时候的休眠时间）
    /// <summary>
    /// The level and cost arrays hold nine entries each, while the pet display tables further down
    /// hold seven.
    /// </summary>
    int[] petLevels = new int[9];//1-9号宠物的等级
    int[] petSkillLevels = new int[9];//1-9号宠物的技能等级
    int[] petLevelsCost = new int[9];//1-9号宠物的等级的花费
    int[] petSkillLevelsCost = new int[9];//1-9号宠物的技能等级的花费
    /// <summary>
    /// Four entries, matching getToolKeyToType, getToolShowKeyTo and toolPrice_RMB.
    /// </summary>
    int[] userToolNumber = new int[4];//用户的5个消耗类道具的数量
    int[] userStarReward = new int[80];//星星礼包领取状况
    int[] userWeekReward = new int[35];//周礼包领取状况
    /// <summary>
    /// The second threshold (40) is lower than the dark one (76).
    /// </summary>
    int changeToSecondTree = 40;//解锁二号树的要求
    int changeToDarkTree = 76;//解锁三号树（暗夜）的要求
    //自定义存储数据
    #endregion

    ArrayList noUseTrimEffectLists = new ArrayList();//显示完成后自动移除的effect 的宠链

    int nextStarGetNeed = 30;//获得下一个星星礼包要求
    bool isTeach = true;//是否需要教学
    /// <summary>
    /// getToolKeyToType and getToolShowKeyTo are parallel: position 0 pairs type 3 with 288,
    /// position 1 pairs 0 with 287, position 2 pairs 1 with 286, and position 3 pairs 2 with 289.
    /// </summary>
    int[] getToolKeyToType = { 3, 0, 1, 2 };//获得3、0、1、2个工具
    int[] getToolShowKeyTo = { 288, 287, 286, 289 };//获得3、0、1、2个工具的显示
    /// <summary>
    /// Sixteen entries. Positions 8 to 11 and 14 to 15 hold 0.
    /// </summary>
    int[] toolOnePrice = { 30, 15, 5, 10, 45, 80, 9, 16, 0, 0, 0, 0, 5, 10,0,0 };//15个价钱数据
    #endregion

    #region 控制主面板显示或消失

    public GameObject audioPrefab = null;//音乐prefab
    public GameObject backMask = null;//背景遮罩
    public GameObject uiShowPrefab = null;//需要显示出来的ui的prefab
    public GameObject wordMoneyPrefab = null;//需要显示出来的ui的prefab字体形式可以改变的Mask层级
    public GameObject uiMainShowPrefab = null;//需要显示出来的ui的prefab（包含一个mask层）
    public GameObject trimEffectPrefab = null;//动态的trimEffect
    public GameObject textPrefab = null;//textMesh物体
    /// <summary>
    /// Public and serialized, so a saved non-zero value replaces the 0 start.
    /// </summary>
    public float lastOpenPanelTime = 0;//记录上次打开页面的时间，搞定暗按倒退键返回等一些意外模点击
    /// <summary>
    /// Holds one of the WITCHPANEL codes. It starts at 0, which is WITCHPANEL_UI_MAIN.
    /// </summary>
    int witchPanel = 0;//现在是哪一个面板
    /// <summary>
    /// Stores the witchPanel code that was active before the pet info panel opened, so closing that
    /// panel has a code to return to.
    /// </summary>
    int petInfoOldPanel = 0;//打开宠物信息之前的面板
    ArrayList mainUIButtonLists = new ArrayList();//存储主界面按钮
    ArrayList levelShowLists = new ArrayList();//存储主关卡显示按钮
    ArrayList levelNumberShowLists = new ArrayList();//存储主关卡数字显示按钮
    ArrayList levelStarShowLists = new ArrayList();//存储主关卡数字星星按钮
    /// <summary>
    /// The three position tables hold 12, 48 and 16 floats, and each starts at 0.
    /// </summary>
    float[] levelButtonPosition_bottom = new float[12];//每个关卡能飞到的几个终点
    float[] levelButtonPosition = new float[48];//主按钮关卡位置信息
    float[] waterTreePosition = new float[16];//水滴树位置信息
    UIShow mainUIBackground = null;//主界面上的树和云天空
    UIShow mainUISky = null;//主界面上的透明背景上得山
    UIShow mainUIMainShow = null;//主界面小不点们（在山里）
    ArrayList waterTreeLists = new ArrayList();//水滴树链
    /// <summary>
    /// Starts at 10000 rather than 0. repeatShowCount_main, below, starts at -1, outside any count
    /// reached by counting up from 0.
    /// </summary>
    float relativeMoveBackgroundX_main = 10000;//背景展示不停重复要求背景
    int repeatShowCount_main = -1;//重复展示x变量，用来控制云层显示数量，减少锯齿	
    UIShow moveBackgroud_main = null;//背景展示不停重复要求背景
    UIShow darkBackground_main = null;//黑白展示背后
    UIShow starBackground_main = null;//背景留星展示需要
    UIShow repeatShow_main_1 = null;//背景重复可变即将被替代物体1
    UIShow repeatShow_main_2 = null;//背景重复可变即将被替代物体2
    UIShow repeatShow_main_3 = null;//背景重复可变即将被替代物体3
    ArrayList showCheckBoxLists = new ArrayList();//云层板块集
    UIShow gameCenterButton_mainUI = null;//游戏中心，谷歌+
    bool gameCenterButtonIsPush = false;//游戏中心，谷歌+需要按下5次才会消失
    UIShow diamondButton_mainUI = null;//钻石，需要进去购买或者兑换道具
    UIShow goldButton_mainUI = null;//金币，需要进去购买
    /// <summary>
    /// Public and serialized, so its stored value can differ from the 0 given here.
    /// </summary>
    public int makeSureType = 0;//购买用线
    UIShow valityButton_mainUI = null;//体力，需要进去购买或者倒计时
    UIShow valityShow_mainUI = null;//体力值
    TrimEffectTran starGet_mainUI = null;//星星获得效果
    UIShow starButton_mainUI = null;//星星，能领体力
    UIShow starShow_mainUI = null;//星星值
    UIShow giveButton_mainUI = null;//额外赠送，礼物按钮
    UIShow setButton_mainUI = null;//设置，问号、图景、声音等
    UIShow shopButton_mainUI = null;//购物，能够兑换钻石，购买和购买道具
    UIShow petButton_mainUI = null;//宠物，里面能获得魔兽信息

    UIShow firstChargeButton_mainUI = null;//首冲

    NumberShowContain moneyNsc = null;//金币数字
    NumberShowContain powerNsc = null;//体力数字
    NumberShowContain starNsc = null;//星星数字
    NumberShowContain starAll = null;//星星总数
    NumberShowContain diamondNsc = null;//钻石数字

    #endregion

    #region 商店购买面板显示

    float firstTouchX = 0;//获得第一次touch点x
    float firstTouchY = 0;//获得第一次touch点y
    float oldTouchx = 0;//上一次获得touch点x
    float oldTouchy = 0;//上一次获得touch点y
    bool oldTouchOk = false;//表示过了一次touch
    bool lastIsTouch = false;//上一次touch是否点中屏
    bool isTouch = false;//是否点中屏
    /// <summary>
    /// The field's own comment gives a threshold of 40. Once this flag is set, a press counts as a
    /// drag and not as a tap.
    /// </summary>
    bool isMoved = false;//是否移动超过40，超过40的话，就算点中了也无效
    /// <summary>
    /// Guards against a second button acting during the same press.
    /// </summary>
    bool isPushButton = false;//确保只能按一个按钮
    float touchStartTime = 0;//touch一个页面的开始时间
    float touchStartPositionY = 0;//touch一个页面y轴位置
    /// <summary>
    /// oldTouchVe3 and oldOldTouchVe3 hold the last two touch samples. moveSpeed is taken from the
    /// difference between them, and timeDeital is the time step used while the motion coasts after
    /// release.
    /// </summary>
    Vector3 oldTouchVe3 = new Vector3();//旧坐标系坐标
    Vector3 oldOldTouchVe3 = new Vector3();//更久之前坐标系坐标
    bool needMove = false;//是否需要移动的标识
    float moveSpeed = 0;//速度的标识，通过两个old坐标点得到移动速度
    float timeDeital = 0;//惯性移动过程中时间的改变量，作为move时差距

    //自定义存储数据
    //相应的一些自定义数据
    ArrayList cloudLists = new ArrayList();//存储云彩b班快
    ArrayList noShowLevelCloud = new ArrayList();//存储已经开启的可获得某个魔兽的关卡云

    ArrayList shopUIButtonLists = new ArrayList();//存储商店ui按钮
    UIShow background_shop = null;//背景颜色,蓝色色
    ArrayList shopGiftButtonLists = new ArrayList();//存储商店礼品按钮
    ArrayList shopToolButtonLists = new ArrayList();//存储商店道具兑换按钮
    ArrayList shopDiamondButtonLists = new ArrayList();//存储商店钻石购买按钮
    UIShow pageLeftButton_shop = null;//第一页button
    UIShow pageCenterButton_shop = null;//第二页button
    UIShow pageRightButton_shop = null;//第三页button
    /// <summary>
    /// Page index for the shop. It starts at 0, the first page.
    /// </summary>
    int nowPageChoose_shop = 0;//现在选择的是哪一个页面
    UIShow giftShopBack_shop = null;//礼包底光
    UIShow toolShopBack_shop = null;//道具兑换底光
    UIShow diamondShopBack_shop = null;//钻石底光
    UIShow addMoney_shop = null;//添加钱币
    UIShow closeButton_shop = null;//关闭购买面板
    //自定义存储数据
    //相应的一些自定义数据
    int[] shopDiamondkeyTo = { 
                                 10,50,100,200,
                                 1, 5, 10, 20,
                                 0, 5, 20, 40,
                             };//钻石购买按钮键值对应置换表

    #endregion

    #region 宠物面板选择

    /// <summary>
    /// Pet panel fields. petShowKeyTo, just above, stores its seven values as pairs of equal
    /// numbers, for example 763 and 763, then 739 and 739.
    /// </summary>
    UIShow background_pet = null;//黑色背景消除（选择按钮面板）
    UIShow pictureBack_pet = null;//背景
    UIShow cover_pet = null;//背景gezi
    ArrayList petUIButtonLists = new ArrayList();//存储ui按钮
    UIShow closeButton_pet = null;//关闭宠物面板
    UIShow petShowBackMove_pet = null;//宠物展示移动背景

    //自定义存储数据
    //相应的一些自定义数据
    int[] petShowKeyTo = {                                   
                            763,         763,         739,         739,
                            747,         747,         755,         755, 832,        832,
                            731,         731,
                            701,         701,
    };//宠物显示的y轴位置
    /// <summary>
    /// A field initializer can call only static members, so getH is static. These four calls run
    /// when the object is constructed, before any Unity callback.
    /// </summary>
    float[] petYScaleKeyTo = {
                                 getH(174f),getH(174f),getH(174f),getH(154f),
                                 getH(174f),getH(154f),getH(174f),
                            };//宠物y轴伸缩长度
    /// <summary>
    /// Seven entries, the same count as petYScaleKeyTo and petNameShowKeyTo.
    /// </summary>
    int[] petHeadShowKeyTo = {
                                 185, 183, 181, 305, 299, 303, 301,
                             };//宠物头像位置
    int[] petNameShowKeyTo = {
                                129,128,127,120,125,122,126,
                             };//宠物名字名称
    ArrayList petShowLists_pet = new ArrayList();//宠在某个背景形式的外观集合
    ArrayList petShowListsButton_pet = new ArrayList();//宠在某个背景形式的按钮
    ArrayList petLockShowLists_pet = new ArrayList();//拥有的宠物所在链
    /// <summary>
    /// Starts at -1, which is not a valid index, meaning no pet button has been chosen.
    /// </summary>
    int petChooseIndex = -1;//宠物按钮选择直接转入宠物信息的目录

    #endregion

    #region 开启url连接
    UIShow background_openUrl = null;//黑色背景消除
    UIMainShow openUrl_openUrl = null;//开启url要求
    UIShow closeUrl_openUrl = null;//关闭开启url
    ArrayList buttonLists_openUrl = new ArrayList();//存储开启url面板按钮	
    #endregion

    #region 开启免责面板
    UIShow background_mianze = null;//黑色背景消除（开启url面板）
    UIShow closeUrl_mianze = null;//关闭开启url
    ArrayList buttonLists_mianze = new ArrayList();//存储开启url面板按钮	
    #endregion

    #region 超值礼包
    /// <summary>
    /// Starts at -1, which is outside the VERY_WORTH range 0 to 5.
    /// </summary>
    int getType_superGift = -1;//超值礼包中的获得的物品是哪一个
    UIShow background_superGift = null;//黑色背景消除（超值礼包购买面板）
    UIShow sure_superGift = null;//ok
    UIShow cancle_superGift = null;//cancle
    UIShow getLog_superGift = null;//log图片	
    UIShow priceBottom_superGift = null;//价格背景	
    NumberShowContain getNumberPre_superGift = null;//获得数字多少种类型
    NumberShowContain getNumber_superGift = null;//获得体力数字
    NumberShowContain costNumber_superGift = null;//获得钻石数字
    ArrayList buttonLists_superGift = new ArrayList();//存储蓄水tool面板按钮
    /// <summary>
    /// Six entries, the same count as number_superGift and the VERY_WORTH constants.
    /// </summary>
    int[] logType_superGift = {
		88, 192, 91, 90, 89, 188,//log类型
							};//log类型	

    #endregion

    #region 购物面板选择（进入之后就是一个选择两个按钮的问题）
    UIShow background_makeSure = null;//黑色背景消除
    UIShow sure_makeSure = null;//ok
    UIShow cancle_makeSure = null;//cancle
    UIShow getLog_makeSure = null;//log图片	
    UIShow priceBottom_makeSure = null;//价格背景	
    NumberShowContain getNumberPre_makeSure = null;//获得数字多少种类型
    NumberShowContain getNumber_makeSure = null;//获得数字
    NumberShowContain costNumber_makeSure = null;//获得数字
    ArrayList buttonLists_makeSure = new ArrayList();//存储面板按钮
    UIShow havedot50_makeSure = null;//超过50的时候出现、

    #endregion

    #region 购物面板第二页（升级等级和技能等级）

    UIShow background_makeSureLevel = null;//黑色背景消除
    UIShow sure_makeSureLevel = null;//ok
    UIShow cancle_makeSureLevel = null;//cancle
    UIShow getLog_makeSureLevel = null;//gold
    NumberShowContain costNumber_makeSureLevel = null;//价格钻石金币
    ArrayList buttonLists_makeSureLevel = new ArrayList();//存储ui按钮
    /// <summary>
    /// Holds the cost shown in the level-up dialog. isLevelUpSkill_makeSureLevel picks whether that
    /// dialog is for a level rise or a skill rise.
    /// </summary>
    int costInt_makeSureLevel = 0;//等级的花费
    bool isLevelUpSkill_makeSureLevel = false;//是否是等级上升还是技能上升
    #endregion

    #region 购物，输入数字取钱
    UIShow background_inputNumber = null;//黑色背景消除
    UIShow sure_inputNumber = null;//ok
    UIShow cancle_inputNumber = null;//cancle
    string word_inputNumber = "";//真正输入的名称
    /// <summary>
    /// word_inputNumber holds the typed text, and this flag tells whether input is still under way.
    /// </summary>
    bool isInput_inputNumber = false;//是否正在输入
    UIMainShow please_inputNumber = null;//请选择
    UIMainShow getResult_inputNumber = null;//结果
    ArrayList buttonLists_inputNumber = new ArrayList();//存储面板按钮
    #endregion

    #region (允许/取消)兑入最大和最小购买钻石面板
    UIShow background_makeSureDiamand = null;//黑色背景消除
    UIShow wordNotice_makeSureDiamand = null;//超出购买额度范围提示！
    UIShow sure_makeSureDiamand = null;//ok
    UIShow cancle_makeSureDiamand = null;//cancle
    ArrayList buttonLists_makeSureDiamand = new ArrayList();//存储面板按钮
    /// <summary>
    /// Chooses which of this dialog's variants is shown. It starts at 0.
    /// </summary>
    int type_makeSureDiamand = 0;//对话框类型
    #endregion

    #region 购物面板第三页（道具兑换用）
    UIShow background_makeSureTool = null;//黑色背景消除
    UIShow sure_makeSureTool = null;//ok
    UIShow cancle_makeSureTool = null;//cancle
    UIShow getLog_makeSureTool = null;//resource material
    UIShow priceBottom_makeSureTool = null;//背景price底色
    UIShow toolName_makeSureTool = null;//道具名称
    UIShow loseNumber_makeSureTool = null;//cost物品数量
    UIShow addNumber_makeSureTool = null;//增加1-5-10
    NumberShowContain getToolNumber_makeSureTool = null;//得到道具的数量
    NumberShowContain costNumber_makeSureTool = null;//花费的物件数量
    NumberShowContain getToolShowNumber_makeSureTool = null;//道具数量

    ArrayList buttonLists_makeSureTool = new ArrayList();//存储面板按钮
    #endregion

    #region 购物面板确认购买宠物
    UIShow background_petSure = null;//黑色背景消除
    UIShow unlock_petSure = null;//宠物unlock
    UIShow see_petSure = null;//宠物see
    ArrayList sureButtonLists_petSure = new ArrayList();//确认购入宠物按钮	
    UIShow moneyType_petSure = null;//需要的钱币
    UIShow petName_petSure = null;//宠物的名称
    NumberShowContain uplockMoney_petSure = null;//解锁数量
    /// <summary>
    /// Fourteen entries, twice the count of the seven-entry pet tables. Non-zero values sit at
    /// positions 4, 6, 8, 10, 11, 12 and 13.
    /// </summary>
    int[] petUnlockMoney = { 0, 0, 0, 0, 1, 0, 1, 0, 400, 0, 100, 12, 600, 20 };//宠物解锁需要的钱币
    #endregion

    #region 商店金钱获得需要的花费
    UIShow background_byGold = null;//背景灰色
    /// <summary>
    /// Six values: three large ones (1000, 5000, 10000) followed by three small ones (2, 9, 16).
    /// </summary>
    int[] tempNumber_byGold = { 1000, 5000, 10000, 2, 9, 16 };
    ArrayList buttonLists_byGold = new ArrayList();//存储购买面板按钮	
    UIShow closeButton_byGold = null;//关闭购买面板
    #endregion

    #region 商店体力购买需要的花费
    UIShow background_byVality = null;//背景灰色
    NumberShowContain leftHour_byVality = null;//倒计时剩余时	
    NumberShowContain leftMinute_byVality = null;//倒计时剩余分
    NumberShowContain leftSecond_byVality = null;//倒计时剩余秒
    /// <summary>
    /// Nine values, in three groups of three.
    /// </summary>
    int[] tempNumber_byVality = { 1, 5, 10, 10, 45, 80, 1, 5, 10 };
    ArrayList buttonLists_byVality = new ArrayList();//存储购买面板按钮	
    UIShow closeButton_byVality = null;//关闭购买面板
    #endregion

    #region 商店星星获得礼物
    UIShow background_byStar = null;//背景灰色
    NumberShowContain needNumber_byStar = null;//获得体力礼物需要的星星数量	
    UIShow firstThing_byStar = null;//切换的图案1
    UIShow secondThing_byStar = null;//切换的图案2
    NumberShowContain firstThingNumber_byStar = null;//第一个图的图案数量
    NumberShowContain secondThingNumber_byStar = null;//第二个图的数量
    UIShow getBack_byStar = null;//已经获得得背景
    UIShow getButton_byStar = null;//获得按钮
    /// <summary>
    /// Index of the star reward now on display. It starts at 0.
    /// </summary>
    int nowShowIndex_byStar = 0;//当前展示的第几个体力/钻石
    UIShow closeButton_byStar = null;//关闭购买面板
    /// <summary>
    /// Seven entries that convert a reward slot into a display type.
    /// </summary>
    int[] typeKeyTo_byStar = { 161, 157, 145, 89, 90, 91, 88 };//获得的图形外观转化
    ArrayList buttonLists_byStar = new ArrayList();//存储购买面板按钮	
    #endregion

    #region 商店额外赠送
    UIShow background_byGive = null;//背景灰色
    NumberShowContain dayShow_byGive = null;//现在第几天
    NumberShowContain firstThingNumber_byGive = null;//获得图标的数量1
    UIShow firstThing_byGive = null;//获得图标的图案1
    NumberShowContain secondThingNumber_byGive = null;//获得图标的数量2
    UIShow secondThing_byGive = null;//获得图标的图案2
    /// <summary>
    /// Seven references, each null until assigned, because C# fills new reference arrays with null.
    /// </summary>
    UIShow[] getCover_byGive = new UIShow[7];//已经领取的mask
    TrimEffectTran getEffect_byGive = null;//明天哪一个bling	
    UIShow getBack_byGive = null;//如果object没有显示TextMesh的话则显示这个图案	
    UIShow getButton_byGive = null;//领取按钮
    UIShow closeButton_byGived = null;//关闭购买面板
    ArrayList buttonLists_byGive = new ArrayList();//存储购买面板按钮
    /// <summary>
    /// Tells whether the last claim was made on the same day, which decides if a new claim is
    /// offered.
    /// </summary>
    bool isSameDay_byGive = false;//是否同一天
    #endregion

    #region 开始前选则出战宠物

    UIShow background_fightBefore = null;//背景
    /// <summary>
    /// nowShowIndexPoint_fightBefore decides which neighbours show at left and right.
    /// canUserPet_fightBefore keeps one flag for each of the seven pets.
    /// </summary>
    int nowShowIndexPoint_fightBefore = 0;//目前停留在的界面,决定左右边宠物的显示消失
    int nowCanUsePet_fightBefore = 0;//现在能选择到的宠物编号
    int[] canUserPet_fightBefore = new int[7];//1、2、3、4、5、6、7号宠物是否已经启用

    NumberShowContain leveNumber_fihtBefore = null;//显示打到第几关啦
    UIShow startFight_fightBefore = null;//点击开始战斗

    TrimEffectTran petButton_1_Show_fightBefore = null;//第一个按钮
    TrimEffectTran petButton_2_Show_fightBefore = null;//第二个按钮
    TrimEffectTran petButton_3_Show_fightBefore = null;//第三个按钮
    UIShow petButton_1_fightBefore = null;//第一个按钮（按钮层）
    UIShow petButton_2_fightBefore = null;//第二个按钮
    UIShow petButton_3_fightBefore = null;//第三个按钮
    UIShow petBottomButton_1_fightBefore = null;//第一个背景按钮（按钮层）
    UIShow petBottomButton_2_fightBefore = null;//第二个按钮
    UIShow petBottomButton_3_fightBefore = null;//第三个按钮
    ArrayList levelShowButtonLists_fightBefore = new ArrayList();//存储某关卡效果展示面板按钮
    UIShow leftButton_fightBefore = null;//各种宠物的复制层
    UIShow rightButton_fightBefore = null;//各种宠物的复制层
    UIShow turnButton_fightBefore = null;//各种宠物的复制层
    ArrayList fightBeforeButtonLists = new ArrayList();//存储某关卡效果展示面板按钮

    /// <summary>
    /// These three-slot arrays and fightPet are sized with the literal 3, not with
    /// fightMostPetCount. Changing that count alone leaves every array at three.
    /// </summary>
    UIShow[] petBottomGou_fightBefore = new UIShow[3];  //问号
    NumberShowContain[] petLevelNum_fightBefore = new NumberShowContain[3]; //等级数字
    UIShow[] petName_fightBefore = new UIShow[3];  //问号
    int[] fightPet = new int[3];//出战的宠物
    int fightMostPetCount = 3;//最多出战宠物数量
    /// <summary>
    /// Per the field's comment, closing here does not spend energy unless a star on the main panel
    /// was tapped.
    /// </summary>
    UIShow closeFightBeforeButton = null;//关闭该面板（并且不点击主面板上得星星的话，不会扣astrolable体力）

    #endregion

    #region 设置页面（全部展示）

    UIShow background_set = null;//背景
    ArrayList setButtonLists_set = new ArrayList();//存储某关卡效果展示面板按钮
    UIShow closeButton_set = null;//关闭设置面板
    UIShow questionButton_set = null;//指导界面
    UIShow voice_set = null;//是否开启音乐
    UIShow backMusic_set = null;//是否开启背景音乐
    UIShow askCustom_set = null;//联系客服
    UIShow moreGame_set = null;//更多惊喜

    #endregion

    #region 选择某关卡，但是可游戏星星不够的情况

    /// <summary>
    /// The level the player chose when the star check failed. It starts at 0.
    /// </summary>
    int nowChooseLevel_starEnough = 0;//现在选择的是哪一个关卡
    UIShow background_starEnough = null;//背景（钱不够购买星星面板）
    NumberShowContain nowStar_starEnough = null;//目前得以获得的星星余量
    NumberShowContain needStar_starEnough = null;//需要的星星数
    UIShow closeButton_starEnough = null;//关闭画面
    UIShow getMoneyButton_starEnough = null;//购买物品（送1体力额外赠送的）
    ArrayList buttonLists_starEnough = new ArrayList();//购买面板可操缩按钮

    #endregion

    #region 查看宠物信息面板

    /// <summary>
    /// Pet type now open in the info panel. It starts at 0.
    /// </summary>
    int choosePetType = 0;//现在选择的是什么类型的宠物
    UIShow background_petInfo = null;//背景
    UIShow closeButton_petInfo = null;//关闭设置面板
    TrimEffectTran petHeadShow_petInfo = null;//宠物头像
    UIShow petName_petInfo = null;//宠物名字
    UIShow skillLog_petInfo = null;//技能能力图标
    UnityEngine.TextMesh petDescribeText_petInfo = null;//宠物光环描述
    UnityEngine.TextMesh skillDescribeText_petInfo = null;//技能描述
    UIShow levelUpButton_petInfo = null;//宠物升级
    UIShow skillUpButton_petInfo = null;//技能升级
    NumberShowContain petLvel_petInfo = null;//宠物等级
    NumberShowContain petLvel_petInfo_2 = null;//宠物等级
    NumberShowContain petAttack_petInfo = null;//宠物攻击力
    NumberShowContain petDefence_petInfo = null;//宠物防御力
    NumberShowContain petBlood_petInfo = null;//宠物生命力	
    /// <summary>
    /// Five skill slots, each null until filled.
    /// </summary>
    UIShow[] skillBoxShow_petInfo = new UIShow[5];//技能觉醒记录
    ArrayList petInfoButtonLists = new ArrayList();//购买面板可操缩按钮
    #endregion

    #region 帮助页面（写关卡获得的奖励）

    UIShow background_help = null;//背景
    UIShow nextButton_help = null;//下一个页面按钮
    UIShow closeButton_help = null;//关闭帮助
    /// <summary>
    /// Page index for help. Each page fills the three-slot word, title and picture arrays.
    /// </summary>
    int pageIndex_help = 0;//现在的页面
    UnityEngine.TextMesh[] word_help = new UnityEngine.TextMesh[3];//显示字幕
    UnityEngine.TextMesh[] wordTitle_help = new UnityEngine.TextMesh[3];//显示字幕
    UIShow[] pic_help = new UIShow[3];//显示图片
    ArrayList buttonLists_help = new ArrayList();//（上下一页）购买面板可操缩按钮

    #endregion

    #region 购买首冲礼包或者体力不够的时候的界面

    UIShow background_firstCharge = null;//黑色背景
    UIShow getBack_firstCharge = null;//已经获得的背景
    UIShow getButton_firstCharge = null;//跳转页面获取值
    UIShow closeButton_firstCharge = null;//关闭
    TrimEffectTran getEffect_firstCharge = null;//明天哪一个bling	
    ArrayList buttonLists_firstCharge = new ArrayList();//（上下一页）购买面板可操缩按钮

    #endregion

    #region 授权界面面板

    UIShow background_start = null;//遮罩
    UIShow startButton_start = null;//跳转页面获取值
    TrimEffectTran owlShow = null;//猫头鹰飞起来了，呵呵
    /// <summary>
    /// Starting at 0 means the first judgeOwl call, where Time.time is already at least 0, changes
    /// the owl at once instead of waiting.
    /// </summary>
    float owlActionTime = 0;//猫头鹰动作系数

    #endregion

    #region 动画部分
    #region 飞机部分
    /// <summary>
    /// A double, unlike the float time fields around it.
    /// </summary>
    double lastGetPowerTime = 0;//上次获得体力的时间
    UIShow nowPanel = null;//现在的面板
    float canNotGoLevelMoveBackLowPositionY = 0;//需要移动的关卡
    int chooseLevelNumber = 0;//选择的是哪一个关卡	

    /// <summary>
    /// HideInInspector hides the field in the Inspector but still serializes it, so a stored value
    /// can replace the true set here.
    /// </summary>
    [HideInInspector]
    public bool isGoToTheLevel = true;//是否需要飞机动了
    /// <summary>
    /// goLevelSpeed sets the travel speed toward a chosen level. upLimit holds eight height limits
    /// that all start at 0.
    /// </summary>
    float goLevelSpeed = 60;//前往关卡的速度
    int[] upLimit = new int[8];//升高限制
    #endregion

    #region 拥有的宠物开始动起来,显示部分
    /// <summary>
    /// The public makeSure values are serialized, so Inspector values can replace 1, 2 and 3 for
    /// the plain version and for the _Tool version.
    /// </summary>
    public int makeSureFirstData = 1;//确认大小计算斌
    public int makeSureSecondData = 2;//确认大小计算斌
    public int makeSureAddData = 3;//确认大小计算斌
    public int makeSureFirstData_Tool = 1;
    public int makeSureSecondData_Tool = 2;
    public int makeSureAddData_Tool = 3;
    TrimEffectTran nowChooseLevelEffect = null;//当前选择的闪亮手
    public int makeSureType_Tool = 0;//道具购买是啥类型

    #endregion

    #region 宝宝显示变化
    //根据当前时间更改宠物中猫头鹰外观
    void judgeOwl()
    {
        // A negative time only schedules the next change and leaves the owl as it is for this
        // call.
        if (owlActionTime < 0)
        {
            // The int overload of Random.Range excludes its upper bound, so the roll is 0 to 4 and
            // the next change lands 3 to 7 seconds ahead. For example, at Time.time 10 with a roll
            // of 2, the next change is at 15.
            owlActionTime = Random.Range(0, 5) + 3 + Time.time;
            // Returning here keeps a freshly scheduled time from firing in the same call.
            return;
        }
        // Time.time stops advancing while Time.timeScale is 0, so no owl changes happen while time
        // is frozen.
        if (Time.time >= owlActionTime)
        {
            // Random.Range(0, 2) yields 0 or 1, which gives even odds between type 717 and type
            // 723.
            owlShow.justChangeTypeOnce(Random.Range(0, 2) == 0 ? 717 : 723);
            // Reschedules within the same 3 to 7 second window, so changes keep coming for as long
            // as judgeOwl is called.
            owlActionTime = Random.Range(0, 5) + 3 + Time.time;
        }
    }
    //设置猫头鹰显示位置
    public void showOwl(bool isShow)
    {
        // Only x changes: showing puts the owl at getP_X(644) and hiding puts it at x 300, while y
        // and z keep their current values.
        owlShow.transform.position = new Vector3(isShow ? getP_X(644) : 300, owlShow.transform.position.y, owlShow.transform.position.z);
    }	
	#endregion
	#endregion
    #region 开始的教学
    bool isDoNextTalk_teach = false;//是否开始读说话
    int teachIndex_teach = 0;//开始教学的的类型
    UIMainShow handUI = null;//开始教学的手
    UIMainShow allCover_teach = null;//全屏cover为了防止ugui在物体集首个
    bool isNeedWatiToDoNext_teach = false;//是否需要等待下一步
    int canTouchType_teach = 0;//是否可以touch某种类型，0：所有的都不能touch；1：toughtou开始对话框关闭；2：touch宠物1、50，3：返回left图片；4、移动飞机至第二个位置；5：touch一次星星第0个；6：必须watch重新touch 看星星按钮；7：toughtou某个关卡继续
    /// <summary>
    /// The circle centre and scale in these four fields describe the area a tutorial touch has to
    /// fall in.
    /// </summary>
    float mustCheckCircle_x_teach = 0;//必须检查的圆的中心的x
    float mustCheckCircle_y_teach = 0;//必须检查的圆的中心的y
    float mustCheckScale_x_teach = 0;//必须检查的缩放的x
    float mustCheckScale_y_teach = 0;//必须检查的缩放的xy
    bool petHaveToMove_teach = false;//必须移动，复用连接上一个移动的pethave
    bool isDoNext_teach = false;//表示下一个可以进行下一个教学
    bool notDoNextIndex_teach = false;//移动飞机指示表示
    #endregion
    #region 说话
    /// <summary>
    /// While set, key and mouse input are held off, for example while the plane is moving.
    /// </summary>
    bool stopAllKeyOrMouse = false;//是否终止返回健，比如正在飞机动的时候先不能点击其他功能啊（虽然存在需求）

    UIMainShow back_myTalk = null;//对话背景
    UIMainShow continue_myTalk = null;//继续出现的mark
    UnityEngine.TextMesh word_myTalk = null;//说话字幕
    UIMainShow headShow_myTalk = null;//说话头像
    /// <summary>
    /// startTalkIndex_myTalk picks the talk being shown, and startWordInex_myTakl is the character
    /// index at which its text starts.
    /// </summary>
    int startTalkIndex_myTalk = 0;//使用哪一个BALLING
    int startWordInex_myTakl = 0;//开始的字符编号
    int nowBuyStarNotEnough_nowChoose = 0;//现在按下的星星补充转入的哪一个到账
    #endregion
    /// <summary>
    /// Interval in seconds for the frame-rate display: 0.5 gives two readings per second.
    /// </summary>
    float updateInterval = 0.5f;//帧率显示间隔
    Vector3 vTemp = new Vector3();//临时坐标单例
    /// <summary>
    /// Public and serialized, so text stored in the scene can replace the empty start.
    /// </summary>
    public string debugWord = "";

    /// <summary>
    /// Holds the objects whose z position was changed for the tutorial.
    /// </summary>
    ArrayList needBackZ_teach = new ArrayList();//存储需要的改变Z的物品	
    #region 帧率显示部分

    /// <summary>
    /// accum, frames and timeleft are private and not serialized. They start at 0 and keep their
    /// values only while this instance is alive.
    /// </summary>
    private NumberShowContain showFPS;
    private float accum;//累加的时间
    private int frames;//帧数
    private float timeleft;//跳秒刺

    #endregion
}
