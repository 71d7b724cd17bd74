/*
 * Declares, without any methods, the state and constants of a MonoBehaviour that runs one game
 * scene. Integer codes for search modes, skills, level goals, creation results and touch modes sit
 * beside string keys for saved data and fixed stat tables for eighteen unit slots. Grids, lanes,
 * timers, flags and UI handles then hold the live state of the board, the fights, combos, tools,
 * pets, tutorial steps and dialogue. Static fields hold image data, the current instance and
 * app-wide flags. They stay alive across scene loads, unlike the instance fields, which start
 * fresh on each new component.
 */
using UnityEngine;
using System.Collections;
public partial class MainBackground : MonoBehaviour
{
	////////////////////////////////////////绝对不要用的变量////////////////////////////
	private AndroidJavaClass cls;
	private AndroidJavaObject ddd;
	/// <summary>
	/// Public prefab fields are filled by dragging assets in the Inspector; in a freshly added
	/// component each one is null until a reference is set there.
	/// </summary>
	public GameObject tdPrefab;
	public GameObject monsterPrefab;
	public GameObject tdShowPrefab;
	public GameObject audioPrefab;
	public GameObject wordMoneyPrefab;
	public GameObject trimEffectPrefab;
    public GameObject uiMainShowPrefab;
    public GameObject effectShowPrefab;
	public GameObject editUnityUIprefab;
    public GameObject textPrefab;
	/// <summary>
	/// Both background fields are public and not hidden, so the scene file, not this declaration,
	/// decides which objects they point to.
	/// </summary>
	public GameObject backgroundShow;
	public GameObject backgroundShow_2;
	public GameObject canNotUseThing;
	///////////////////////////////////////FPS/////////////////////////////////////////
	public const int SEARCH_TYPE_ALL = 0; 						//搜索所有类型的目标
	/// <summary>
	/// Search modes run from 0 to 4 with no gaps, SEARCH_TYPE_ALL being 0; a new mode must take a
	/// value not already used.
	/// </summary>
	public const int SEARCH_TYPE_MONSTER_NOT_ALL_BLOOD = 1; 	//搜索非满血怪物
	public const int SEARCH_TYPE_TOWER_NOT_ALL_BLOOD = 2; 		//搜索非满血塔
	public const int SEARCH_TYPE_JUST_MONSTER = 3; 			//只搜索怪物
	public const int SEARCH_TYPE_JUST_TOWER = 4; 				//只搜索塔
	
	/// <summary>
	/// Skill codes start at 1, so a zero int left at its default matches none of them.
	/// </summary>
	public const int SKILL_TYPE_ADD_ALL_BLOOD = 1; 		//技能：回满血
	public const int SKILL_TYPE_ALL_ATTACK = 2; 		//技能：所有怪物移动
	public const int SKILL_TYPE_STOP_ALL = 3; 			//技能：所有怪物停止
	
	/// <summary>
	/// Goal codes also start at 1; together with the block below they cover 1 through 15 without a
	/// gap.
	/// </summary>
	public const int END_STAR_TYPE_TIME = 1;  	//限时通过
	public const int END_STAR_TYPE_ROUND = 2; 	//限定回合通过
	public const int END_STAR_TYPE_HIT = 3; 		//大于某分数后
	
	/// <summary>
	/// The codes from 4 to 15 continue the list above, and the names are used as spelled, DELELTE
	/// included.
	/// </summary>
	public const int END_STAR_TYPE_DELELTE = 4; 		//消除通过
	public const int END_STAR_TYPE_PUMPKIN = 5; 		//限定回合通过
	public const int END_STAR_TYPE_ICE = 6; 			//冰
	public const int END_STAR_TYPE_STONE = 7; 			//石头
	public const int END_STAR_TYPE_DELETE_HUANG = 8; 	//消除黄色宝石
	public const int END_STAR_TYPE_DELETE_ZI = 9; 		//消除紫色宝石
	public const int END_STAR_TYPE_DELETE_PIN = 10; 	//消除粉色宝石
	public const int END_STAR_TYPE_DELETE_HEART = 11; 	//消除爱心
	public const int END_STAR_TYPE_DELETE_LAN = 12; 	//消除蓝色宝石
	public const int END_STAR_TYPE_DELETE_LV = 13; 	//消除绿色宝石
	public const int END_STAR_TYPE_DELETE_HONG = 14; 	//消除红色宝石
	public const int END_STAR_TYPE_DELETE_BAI = 15; 	//消除白色宝石
	
	/// <summary>
	/// Both counts are private compile-time constants, so changing them requires recompiling the
	/// class; a new value cannot be set from the Inspector.
	/// </summary>
	private const int imgUv_count = 350;			//用ID作为索引获取的图片的数目
	private const int imgTrimUv_Count = 1174; 		//用ID作为索引获取的拆分的图片的数目
	
	/// <summary>
	/// Both strings end in an underscore, so joining one with a number gives a distinct key for
	/// each number: MONSTER_SHOW_UV_ plus 7 becomes "MONSTER_SHOW_UV_7".
	/// </summary>
	public const string MONSTER_SHOW_UV = "MONSTER_SHOW_UV_";
	public const string MONSTER_TRIM_UV = "MONSTER_TRIM_UV_";

	[HideInInspector]
	public const float MONSTER_Z = 5.3f;
	[HideInInspector]
	public const float MONSTER_Y_TO_Z = 0.03f;

	/// <summary>
	/// Keys that end in an underscore read as prefixes: KEY_LEVEL_MAP joined with 12 forms
	/// "LEVEL_MAP_12". Keys without an underscore are complete on their own. Renaming any key
	/// changes the lookup string, so data saved under the old text would no longer be matched.
	/// </summary>
	public const string KEY_USER_INFO = "USER_INFO";
	public const string KEY_PET_LEVEL = "PET_LEVEL";
	public const string KEY_PET_SKILL_LEVEL = "PET_SKILL_LEVEL";
	/// <summary>
	/// These keys are private, while the public ones above and below can be read by any other
	/// class.
	/// </summary>
	private const string KEY_FIGHT_PET = "FIGHT_PET";
	private const string KEY_LEVEL_STR = "LEVEL_STR_";
	private const string KEY_LEVEL_BEAD = "LEVEL_BEAD_";
	private const string KEY_LEVEL_OTHER_CHANCE = "LEVEL_OTHER_CHANCE_";
	private const string KEY_LEVEL_OTHER_COUNT = "LEVEL_OTHER_COUNT_";
	private const string KEY_LEVEL_MONSTER = "LEVEL_MONSTER_";
	private const string KEY_LEVEL_STAR_CONDITION = "LEVEL_CONDITION_";
	private const string KEY_LEVEL_MAP = "LEVEL_MAP_";
	private const string KEY_SKILL_DATA_1 = "SKILL_DATA_1";
	private const string KEY_SKILL_DATA_1_GROW = "SKILL_DATA_1_GROW";
	private const string KEY_PET_TEMP_DATA = "PET_TEMP_DATA";
	private const string KEY_PET_TEMP_DATA_GROW = "PET_TEMP_DATA_GROW";
	private const string GET_TOOL_CHANCE = "GET_TOOL_CHANCE";
	private const string GET_THING_LEVEL = "GET_THING_LEVEL_";
	private const string KEY_LAST_POWER = "LAST_GET_POWER";
	public const string KEY_PET_TOOL_NUMBER = "USER_TOOL_NUMBER";
	public const string KEY_START_TALK = "LEVEL_START_TALK_";
	public const string KEY_END_TALK = "LEVEL_END_TALK_";
	public const string KEY_TEACH_TALK = "TEACH_TALK_";
	public const string KEY_LEVEL_ALREADY_TALK = "LEVEL_ALREADY_TALK";
	
	/// <summary>
	/// Half a second in float seconds; the three counters below start at zero, so nothing is
	/// carried into the first window.
	/// </summary>
	float updateInterval = 0.5f;
    
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	////////////////////////////////////////////////////地板///////////////////////////////////////////////////////////
	private MyGeometry myGeo = new MyGeometry();
	///////////////////////////////////////用在Td的管理和普通显示上//////////////////////////////////////////
	[HideInInspector]
	private Monster[] monsterLists = new Monster[4];
	///////////////////////////////////////////////////怪物游动//////////////////////////////////////////////////
	[HideInInspector]
	public Road firstRoad; //两条河流
	/// <summary>
	/// The HideInInspector attribute above covers only firstRoad, so secondRoad and thirdRoad stay
	/// visible and editable in the Inspector.
	/// </summary>
	public Road secondRoad;
	public Road thirdRoad;
	//////////////////////////////////////////////////Td////////////////////////////////////////////////
	[HideInInspector]
	public System.Collections.ArrayList tdCanCreateBoard = new System.Collections.ArrayList();		//可以生成塔的地形，如果有NULL才可生成

	/// <summary>
	/// All four grids are declared without arrays, so they stay null until something allocates
	/// them; reading a cell earlier throws NullReferenceException.
	/// </summary>
	private Td[,] tdBoard; 					//塔板
	private int[,] doNotHaveTd; 			//标记现在的塔板这个位置有没有物体，如果不必要不要随便用这个
	private int[,] tdBoardSeparate; 		//塔板的数字按类型从上到下的第几个分组，取得的数字是分组的第一数字的索引
	private int[,] tdBoardFog; 				//用在阻挡塔的遮罩上
	/// <summary>
	/// HideInInspector only hides a public field from the editor and does not stop it being
	/// serialized, so a value saved with the scene replaces the 9 and 8 written here.
	/// </summary>
	[HideInInspector]
	public int tdBoardWidth = 9; 			//塔板的宽高
	[HideInInspector]
	public int tdBoardHeight = 8;
	[HideInInspector]
	private float tdCenterPositionX;		//塔板位置XY
	[HideInInspector]
	private float tdCenterPositionY = 1f;
	private System.Collections.ArrayList tdFogShowLists = new System.Collections.ArrayList();		//要计算的阻挡塔的怪物
	private System.Collections.ArrayList notShowzCoverLists = new System.Collections.ArrayList();	//遮罩塔中，在下边的塔不遮住上边的塔
	private System.Collections.ArrayList highDownCoverLists = new System.Collections.ArrayList();	//塔和塔的遮罩，高的遮低的
	private System.Collections.ArrayList tdNotUseShowLists = new System.Collections.ArrayList();	//塔不能用的时候的显示
	[HideInInspector]
	public float tdStartPositionX = -7f;				//显示的塔板的开始坐标
	[HideInInspector]
	public float tdStartPositionY = 6.8f;
	[HideInInspector]
	public float tdScaleX = 2f; 						//显示的塔缩放多少
	[HideInInspector]
	public float tdScaleY = 2f;
	/// <summary>
	/// Both flags start false, the C# default for bool fields.
	/// </summary>
	private bool allMoveFine; 							//判断所有的移动有没有完成
	private bool checkMakeEnoughOver; 					//判断检查可否消除已经做完了
	////////////////////////////////////////////////AddScore////////////////////////
	[HideInInspector]
	public Road firstRoad_2; 				//第二排灯笼的几条河流
	/// <summary>
	/// As with the first three lanes, only firstRoad_2 is hidden, and secondRoad_2 and thirdRoad_2
	/// appear in the Inspector.
	/// </summary>
	public Road secondRoad_2;
	public Road thirdRoad_2;
	
	private NumberShowContain addScoreShow;		//加分的背景显示
	private UIMainShow addScoreBackground;
	private bool isShowAddScore;
	
	/// <summary>
	/// One second of gap, measured in the same units as Unity's Time.time.
	/// </summary>
	private float moveCd = 1f; 					//两次移动的最小时间间隔
	/// <summary>
	/// Starts at -1, a time Unity's Time.time never reports because it counts up from zero, so it
	/// cannot equal the time of a real move.
	/// </summary>
	private float lastMoveTime = -1f;
	///////////////////////////////////////////////怪物游动第二排//////////////////////////////
	[HideInInspector]
	private Monster[] monsterLists_2 = new Monster[3];
	///////////////////////////////////////////////相似的keyTo组合结果///////////////////////////
	private int[] justForCheck = new int[4];

	private float showAddScoreTime = -1f; 		//快速消除时，计数器生命的时间
	////////////////////////////////////////////////////////////////////////////查声音关闭操作////////////////////////////////
	private System.Collections.ArrayList audioLists = new System.Collections.ArrayList();
    
    ////////////////////////////////////////////////////塔射击减血//////////////////////////////////////
    public System.Collections.ArrayList canDeleteGroup = new System.Collections.ArrayList();
    /////////////////////////////////////////怪物出现时显示方式的得到与检测即判断是否在显示屏幕范围内会出线怪物并移动画面/////////////////////////////////////
    public const int CAMP_MY = 0; 	//自己阵营
    /// <summary>
    /// The two camps are 0 and 1, so a camp value can also serve as a two-slot array index.
    /// </summary>
    public const int CAMP_OTHER = 1; //另一个阵营
    ////////////////////////////////////////////计算地图中，塔是不是可以正常显示的第一步////////////////////////////////
    private int[] needAddTd = new int[8];
    ////////////////////////////////////////////选际水果板块的位置与缩放/////////////////////////////것/////////
    public const float CHOOSE_SOLDIER_CENTER_Y = 9.5f; 		//选择兵的下边的框中心位置
    public const float CHOOSE_SOLDIER_CENTER_X = 0;
    public const float CHOOSE_SOLDIER_SCALE = 3f; 			//显示的兵的缩放倍数
    /// <summary>
    /// The creation scale is 3.5 times the selection scale: 10.5 divided by 3 is 3.5.
    /// </summary>
    public const float CREATE_SOLDIER_SCALE = 10.5f; 		//生成兵的时候缩放倍数
    ////////////////////////////////////////////塔开始的位置和行数////////////////////////////////
    public const float TD_X_HAVE_COUNT = 12f; 	//在一行可以显示几个塔
    /// <summary>
    /// The X and Y tower scales are equal, so a tower drawn with them keeps its aspect ratio.
    /// </summary>
    public const float TD_SCALE_X = 2.5f;
    public const float TD_SCALE_Y = 2.5f;
    ///////////////////////////////////////////在椭圆形的灯笼上生成塔应该生成在那里////////////////////////////////////
    private int[] tempForColumnIndex = new int[18];
    /// <summary>
    /// default(Vector3) is the zero vector (0, 0, 0), the same value the touch vectors below are
    /// given explicitly.
    /// </summary>
    private Vector3 vTemp = default(Vector3);
    ///////////////////////////////////////生成是否可以生成判断//////////////////////////////////////////
    public const int CAN_CREATE_NO_THING = 0;     		//什么问题都没有
    public const int CAN_CREATE_SET_CAN_CREATE = 1;		//只是因为不能生成塔，所有告诉用户
    public const int CAN_CREATE_CAN_CREATE = 2;     	//能生成
    public const int CAN_CREATE_HAVE_MY_TD = 3;		//选择的地方有除消除以外的东西
    public const int CAN_CREATE_HAVE_OTHER_TD = 4;
    ////////////////////////////////////////塔与塔血条的位置///////////
    public const float tdBloodShowX = 1.0f;
    public const float tdBloodShowY = 1.0f;
    /////////////////////////////////////////上下移动/////////////////////////////
    float oldY_pushTime_move = -1f;
    /// <summary>
    /// Starts at -300, far outside the small board coordinates used elsewhere in this class, so it
    /// stands apart from any real position.
    /// </summary>
    float oldY_move = -300f;
    float oldY_move_Y = -300f;
    float oldY_touchIn_time = -300f;
    ///////////////////////////////////////按钮类型///////////////////////////////
    ArrayList buttonLists_set = new ArrayList();

    //////////////////////////////////////怪物出场方式//////////////
    private float[] monsterWave = new float[]{
        0,5,
		1.4f,4,
		1,5,
		2,3,
		3,2,
		2,1,
		1,10,
		4,2.5f,
		2,10,
		4,2.5f,
		4,10,
		3,2,
		1,15,
		5,0.3f,
		6,1,
		3,1,
		0,5,
		4,0.2f,
		5,4,
		2,0.2f,
		1,10,
		4,0.2f,
		4,5,
		3,1
	};
    ///////////////////////四种自定义类型mfc文件，给游戏设计师设计时的文件，应用程序合号本类型文件////////////
    private float timeIHave = 5f;
    private bool oldY_be_move = true;
    ///////////////////触摸的位置///////////////////////
    Vector3 lastTouch_space = new Vector3(0f, 0f, 0f);
    bool oldIsTouch_space = false;
    Vector3 firstTouchIn = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Both start at -30, an int and a float; the float lies well before Time.time's zero start.
    /// </summary>
    int whenInTouch_inwitch_2 = -30;
    float lastInTouchTime_inwitch_2 = -30f;
    int inWitch_space; //在上边触摸还是下边触摸
    /////////////////////不能乱动bool值/////////////////////////
    bool doNotDoThing_space = false;
    bool lastIsTouch_space;
    bool nowIsTouch_sapce;
    int lastInTouchCount_inwitch_2 = 0;
    ///////////////////////角色创建///////////////////////////
    System.Collections.ArrayList monsterCreateLists = new System.Collections.ArrayList();
    /// <summary>
    /// Two creation lists each for monsters and towers, one per side, all empty and never null at
    /// start.
    /// </summary>
    System.Collections.ArrayList monsterCreateLists_2 = new System.Collections.ArrayList();

    System.Collections.ArrayList tdCreateLists = new System.Collections.ArrayList();
    System.Collections.ArrayList tdCreateLists_2 = new System.Collections.ArrayList();
    ///////////////////////选择士兵///////////////////
    UIMainShow chooseSoldierBack_1;
    UIMainShow chooseSoldierBack_2;
    /// <summary>
    /// Six display slots each for the selection icons and their bottoms; indexing from 6 up throws
    /// IndexOutOfRangeException.
    /// </summary>
    TrimEffectTran[] chooseSoldierShow = new TrimEffectTran[6];
    TrimEffectTran[] chooseSoldierBottom = new TrimEffectTran[6];
    UIMainShow allFreeze;
    /// <summary>
    /// Eighteen counters, the same length as each hero stat table below.
    /// </summary>
    int[] chooseSoldierCount = new int[18];
    /// <summary>
    /// Starts at -1, which no array index can equal, so it cannot be confused with slot 0.
    /// </summary>
    int nowChooseSoldier = -1;
    /////////////////////回合制时间点///////////////////////////////////
    bool isTimeForFight_turn;
    float turnStartTime_turn;
    /// <summary>
    /// A thirty-second span in the same float seconds as the other timers.
    /// </summary>
    float turnAllCanTime_turn = 30f;
    bool isMyTurn;
    bool timeToFight;
    int attackIndex;
    bool needStartAttack;
    bool readyToGiveYouTry;
    bool readyToGiveOtherTry;
    int myJudegeIndex;
    int otherJudegeIndex;
    float lastMonsterCreateTime;
    float lastMonsterCreateTime_2;
    int nextMoveCd;
    int nextMoveCd_2;
    /////////////////////////回合制的时间提示//////////////////////////////
    NumberShowContain togherTimeLeft_turn;
    NumberShowContain fightTimeLeft_turn;

    NumberShowContain mySoldierCount;
    NumberShowContain otherSoldierCount;

    ArrayList stateLists = new ArrayList();

    ////////////////////简简单单的状态机测试//////////////////////////////////
    NumberShowContain numberShow_1;
    NumberShowContain numberShow_2;
    NumberShowContain numberShow_3;
    ////////////////////////在这四个对象中传递数据然后让程序自己判断//////////////////////
    public LevelData nowLevelData = new LevelData();

    /// <summary>
    /// The left and right start values lie 48 units apart (39 minus -9), and the _Defence pair
    /// starts from the same two numbers.
    /// </summary>
    [HideInInspector]
    public float myMostMonsterPosition = -9f; 			//最远的怪物的位置圆点左半边是-9，右半边是39
    [HideInInspector]
    public float otherMostMonsterPosition = 39f;
    [HideInInspector]
    public float myMostMonsterPosition_Defence = -9f;
    [HideInInspector]
    public float otherMostMonsterPosition_Defence = 39f;
    ////////////////////////////////////快速移动//////////////////////////////////
    public int nowMoveType;
    private MyAuido backAudio_1;
    private MyAuido backAudio_2;
    private NumberShowContain showFPS;
    ////////////////////////////生成宝石的地方，有一行没有生成的可能，现成了之后在特殊地方显示//////////////////////////
    int howManyTdInTheY = 16;
    int[] typeKeyToMonsterType = new int[4];
    /// <summary>
    /// Three rows of six, and each row scales the one above: the second is six times the first (50
    /// to 300, 130 to 780), and the third is 1.5 times the second (300 to 450, 780 to 1170).
    /// </summary>
    int[] heroBlood = new int[]{
        50,80,100,80,130,50,
        300,480,600,480,780,300,
        450,720,900,720,1170,450
    };
    /// <summary>
    /// Every speed is 1, so all eighteen slots share one speed.
    /// </summary>
    float[] heroSpeed = new float[]{
        1,1,1,1,1,1,
        1,1,1,1,1,1,
        1,1,1,1,1,1
    };
    /// <summary>
    /// Unlike blood, attack rows do not share a single factor: 23 becomes 60 in the second row,
    /// while 45 becomes 130.
    /// </summary>
    int[] heroAttackNumber = new int[]{
        23,40,13,13,20,45,
        60,70,40,25,35,130,
        80,120,65,40,60,200
    };
    /// <summary>
    /// At every position the attack radius in the next table is no larger than this search radius;
    /// the first slot, for example, has 5 against 8.
    /// </summary>
    float[] heroSearchTagetRadii = new float[]{
        8,8,6,8,6,6,
        10,7,6,8,6,6,
        8,7,6,8,6,6
    };
    /// <summary>
    /// The last column is 1 in all three rows, the smallest attack reach in the tables.
    /// </summary>
    float[] heroAttackTagetRadii = new float[]{
        5,7,3,6,3,1,
        5,5,3,6,3,1,
        5,5,3,6,3,1
    };
    /// <summary>
    /// All eighteen offsets are 0.2, matching the tdBloodShow constants in being uniform across
    /// slots.
    /// </summary>
    float[] heroBloodPosition_Y = new float[]{
        0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,
        0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,
        0.2f,0.2f,0.2f,0.2f,0.2f,0.2f
    };
    [HideInInspector]
    public bool isWaitingStart = false;
    //////////////////////进度条展现时间////////////////////////////
    public float showProcessPanelTime = 0f;
    [HideInInspector]
    public EditUnityUI myUi;
    ///////////////////////////////////////////图片素材/////////////////////////////////////////////
    public static float[,,] imgUv = null;
    /// <summary>
    /// Static, so the tables are shared by every MainBackground instance and keep their contents
    /// when a new scene loads; imgUv is explicitly null until filled.
    /// </summary>
    public static int[,] imgTrimUv;
    public static int[] moveLength;
    /// <summary>
    /// A public int with no attribute, so it appears in the Inspector and its scene value wins.
    /// </summary>
    public int monsterLength;
    ///////////////////////////////////////////////米勒球/////////////////////////////////////////////
    [HideInInspector]
    public bool allStopMove; 			//让怪物停止移动
    /// <summary>
    /// Private fields are never drawn in the Inspector, so this attribute changes nothing visible.
    /// </summary>
    [HideInInspector]
    private float allStopTime; 			//怪物停止的时间

    ///////////////////////////////////////////////上下按钮移动///////////////////////////////////////////////
    bool isPush_move;
    float oldYSpeed_move;
    int oldY_witchMove;
    /////////////////////游戏开始显示文字///////////////////////////
    UIMainShow monsterBackground;
    ///////////////////////////////////////全场暂停//////////////////////////////////
    bool oneCheck_move = false;
    float oneCheckTime_move = 0f;
    ////////////////////10号玩家是否可以触摸宝石///////////////////////////
    [HideInInspector]
    public bool isMyCanTogether;
    [HideInInspector]
    public bool isMyCanChooseSoldier;
    [HideInInspector]
    public bool isOtherCanTogether;
    [HideInInspector]
    public bool isOtherCanChooseSoldier;
    [HideInInspector]
    public bool isShowWord;
    [HideInInspector]
    public int showWordIndex;
    ///////////////////////是否进入边缘，按钮边缘的状态不触发宝石移动////////////////////////
	public Map myMap;
	private bool whenCheckIsHorizontal;
	private float touchX;
	private float touchY;
	/// <summary>
	/// The touch flags and coordinates from here on start at false and 0, the C# defaults.
	/// </summary>
	private bool isTouchOnTd;
	private bool stopCheckMove;
	private float firstTouchX;
	private float firstTouchY;
	private float oldTouchx;
	private float oldTouchy;
	private bool oldTouchOk;
	private bool lastIsTouch;
	private bool isPushButton;
	private bool isMoved;
    ///////////////////////滑动过关的显示//////////////////////////
    public TdShow endShow;
	
	/// <summary>
	/// No initializer, so both start at 0.
	/// </summary>
	float lastCreateMonsterTime ;
	int runMonsterCount ;

    /////////////////////////显示分数加分///////////////////////
    NumberShowContain getScore;
    NumberShowContain otherScore;
    /////////////////////////////////////消除到某个值的时候状态变化////////////////////////////
    float lastMoveFineTime = 0f;
    float checkMoveFineCD = 0.05f;
    /////////////////////////我方兵直接攻击目标的方式和得分方式/////////////////
    Monster fightMonster; //我方兵攻击目标
    [HideInInspector]
    public float[] attackNumber; //五个颜色一个数组。代表自己已经消除了多少个宝石
    [HideInInspector]
    public int[,] weaponAttackNumber ;
    float shootSkillTime; 	//是不是正在射击
    [HideInInspector]
    int[] weaponAttackWay; 	//消除武器，多角度打击怪物随机角度生成方式
    int skillFightState; 	//用来区分是第二关获得的宝石还是第三关获得的宝石
    int nowUserTool;
    bool isNowUseTools;
    UIMainShow toolBackground;
    UIMainShow userToolButton;
    [HideInInspector]
    public int monsterAllBlood;
    /// <summary>
    /// monsterAllBlood above is hidden, but monsterNowBlood is not, so only the current blood shows
    /// in the Inspector.
    /// </summary>
    public int monsterNowBlood;
    int otherMonsterAllBlood; 			//对方怪总血量
    int petRecoverData;
	
	////////////////////////boss的血条显示////////////////////////
    const float bossBloodLength = 7f;
    /// <summary>
    /// Constants are fixed at compile time; the boss bar's 7 length and 4.2 X offset cannot be
    /// tuned per scene.
    /// </summary>
    const float bossBloodPositionX = 4.2f;
    bool isBlink;
    /// <summary>
    /// Starts at -1, before any time Time.time can report.
    /// </summary>
    float nextBlinkTime = -1f;
	
    ///////////////////去除去种颜色所有的宝石///////////////////
    bool isAllDie = false;
    ////////////////每两秒加载一次数据，读取时砸毛/////////////
    float lastBloodTime = 0f;
    /// <summary>
    /// An ArrayList holds values as object, so ints stored here are boxed and must be cast back
    /// when read.
    /// </summary>
    ArrayList lastBlood = new ArrayList();
 
    ///////////////////////消除一种砸毛，一个方向是第几个怪，第二个方向是倍数////////////////////
    NumberShowContain[] monster2times = new NumberShowContain[3];
    ///////////////////////消除增加宝石数///////////////////////////////////
    public int count_beDelete_red = 0;
    /// <summary>
    /// Public ints without HideInInspector, so values saved with the scene replace these zeros.
    /// </summary>
    public int count_beDelete_yellow = 0;
    public int count_beDelete_blue = 0;
    public int count_beDelete_pink = 0;
    public int otherAddTimes_beDelete = 0;
    public int otherAddCount_beDelete = 0;
    /// <summary>
    /// Private, so unlike the public counters above it always starts at 0.
    /// </summary>
    int lastTempOtherTimes_beDelte = 0;

    /// <summary>
    /// The three display fields are public and not hidden, so they can be linked in the Inspector.
    /// </summary>
    public NumberShowContain deleteCountShow;
    public NumberShowContain deleteOtherTimesShow;
    public NumberShowContain deleteOtherCountShow;

    int lastTempShowVoice_beDelete;

    [HideInInspector]
    public bool deleteHaveCombox;
    /// <summary>
    /// Visible in the Inspector even though deleteHaveCombox above it is hidden.
    /// </summary>
    public float deleteHaveComboxTime;
    ///////////////////////////////防止以外的消除请求////////////////////////////////
    bool justGoToNextLeve;
    float moveEndTime_screen;
    float playBottomSoundTime;
    int nowBottomSoundIndex;
    float userTime;
    bool isInOneRound;

    /// <summary>
    /// Three public flags, all false at start and editable in the Inspector.
    /// </summary>
    public bool firstFight; 	//是不是三对三打时，第一个的问题
    public bool secondFight;	//只能一对一打不能3对三和一对2了
    public bool thirdFight;

    Monster skillMonster_1;
    Monster skillMonster_2;
    Monster skillMonster_3;
    Monster skillMonster; 		//射击的目标
    UIMainShow skillBackground;
    bool isHaveWater;

    [HideInInspector]
    public int nowWinState; 		//最新的胜利状态，是不是。不是。0是第一关失败，1是第二关失败，2是第三关失败，3是第一关胜利，4是第二关成功，5是第三关成功	

    UIMainShow petBloodBack;

    UIMainShow bossBloodShow;
    UIMainShow bossBloodBack;
    UIMainShow bossStar;
    UIMainShow petHeadShow;

    [HideInInspector]
    public float[] middleButtonPosition;
    /// <summary>
    /// Private, so the 4 here is always its starting value.
    /// </summary>
    float middleButtonScale = 4f;
    [HideInInspector]
    public float xOffset_fristPosition_real; 		//退出宝物城界面时画面右移了多少现在实际上右移了多少
    [HideInInspector]
    public float xOffset_firstPosition;
    [HideInInspector]
    public bool stopToMoveToFirstPosition; 	//退出宝物城时停止朝放回去的方法了
    /////////////////////////////////////////////////////连击显示程度/////////////////
    float comboxShowTimes;

    /// <summary>
    /// Starts at 0, and the time of its last change also starts at 0.
    /// </summary>
    int comboxShowMostNumber = 0;
    float lastChangeComboxShowNumberTime = 0f;

    UIMainShow comboxShow;
    UIMainShow comboxTimes_back;
    UIMainShow comboxPercent_back;
    NumberShowContain comboxTimes;
    NumberShowContain comboxPercent;
    //////////////////////////////////技能显示///////////////////////
    float[] toolButtonShowPosition = new float[8];
    /////////////////显示宠物摸的等级和血量////////////////////////
    UIMainShow[] petLevelShow = new UIMainShow[4];
    UIMainShow[] petBloodShow = new UIMainShow[4];

    /// <summary>
    /// Eight floats, twice the four petLevelShow slots; the blood positions hold only two.
    /// </summary>
    float[] petLevelShowPosition = new float[8];
    float[] petBloodShowPosition = new float[2];

    /// <summary>
    /// Paired X and Y scales; the X values are 2.8 and 14.25, far larger than the Y values.
    /// </summary>
    float petLevelScaleX = 2.8f; 				//用来减去宠物等级显示的缩放问题，不然有的缩放不能满足需求
    float petLevelScaleY = 0.325f;
    float petBloodScaleX = 14.25f;
    float petBloodScaleY = 0.55f;

    /// <summary>
    /// Starts at -1, a time Time.time never reaches.
    /// </summary>
    float petBloodShowTime = -1f;

    /// <summary>
    /// 401 slots cover indices 0 to 400; any other index throws IndexOutOfRangeException.
    /// </summary>
    int[] levelAlreadyTalk = new int[401];

    /////////////////武器大炮cd时间///////////////
    [HideInInspector]
    public int[] getToolChance; //第一个是通关奖励获得道具的概率，第二个是怪物死亡奖励获得道具的概率，第三个是闯完一关奖励获得道具的概率
    /////////////第一个获得的宠物，获得宠物之后的功能才会打开//////
    [HideInInspector]
    public int[] getThingLevel;
    /////////////清除特殊水果来玩家能得到东西
    public const int CAN_TOUCH_JEWEL = 0; 		//特殊宝石，普通宝石
    /// <summary>
    /// Touch modes run from 0 to 10 without a gap, CAN_TOUCH_JEWEL being 0 and CAN_TOUCH_NOTHING
    /// the last.
    /// </summary>
    public const int CAN_TOUCH_DESTORY = 1;	//小鹤嘴锄
    public const int CAN_TOUCH_HAMMER = 2;		//大白锤子
    public const int CAN_TOUCH_REFRESH = 3; 	//刷新宝石
    public const int CAN_TOUCH_CAPSULE = 4; 	//胶囊
    public const int CAN_TOUCH_FIRST_PET = 5;
    public const int CAN_TOUCH_SECOND_PET = 6;
    public const int CAN_TOUCH_THIRD_PET = 7;
    public const int CAN_TOUCH_TALK = 8; 		//符合教学的剧情
    public const int CAN_TOUCH_PUSH_BUTTON = 9; 	//某个button下一个状态是激活
    public const int CAN_TOUCH_NOTHING = 10; 	//什么都没干
    /////////////////////////移动中间按钮的显示///////
    UIMainShow nowSetButton;
    /////////////////////////作弊系统显示关卡数///
    NumberShowContain nowLevelNumber;
    ////////////////从设置界面跳出之后游戏要继续进行/////////////////
    UIMainShow main_set;
    /// <summary>
    /// The only settings flag with an explicit value, false, which is also the default.
    /// </summary>
    bool isNowSet = false;
    UIMainShow out_set;
    UIMainShow retry_set;
    UIMainShow voice_set;
    UIMainShow music_set;
    UIMainShow play_set;
    ////////////////游戏中第二排等级怪物的审阅审核　难度的研究测试//////////////
    int monsterWaveIndex;
    float waveStartX;
    ////////////////////////////////////////////玩家的数据/////////////////////
    private int[] userToolNumber = new int[4];
    /// <summary>
    /// Six condition values, the same count as time_condition further down.
    /// </summary>
    private int[] conditionStr = new int[6];
    private int[] attackNumberForShow = new int[3];
    private int[] attackNumberShowStartNumber = new int[3];
    private NumberShowContain[] attackNumberShows = new NumberShowContain[3];
    private float attackNumberShowEndTime;
    private float attackNumberShowStartTime;

    /// <summary>
    /// Twenty user values, nine pet levels and nine skill levels; the pet arrays match each other
    /// in length.
    /// </summary>
    private int[] userStr = new int[20];
    private int[] petLevels = new int[9];
    private int[] petSkillLevels = new int[9];
    /// <summary>
    /// The data and growth arrays both hold 18 floats, so each data entry has a growth entry at the
    /// same index.
    /// </summary>
    private float[] skillData_1 = new float[18];
    private float[] skillData_1_grow = new float[18];
    //////////用户道具管理/////////////
    TrimEffectTran[] toolsBombShow = new TrimEffectTran[4];
    /// <summary>
    /// Four slots each for tool buttons, counts and remaining numbers, the same length as
    /// userToolNumber.
    /// </summary>
    UIMainShow[] toolsButton = new UIMainShow[4];
    NumberShowContain[] toolsNumber = new NumberShowContain[4];
    int[] toolsleftNumbers = new int[4];
    ////////////////关卡中生成宝石几率////////////
    int[] beadCreateChance = new int[4];
    /// <summary>
    /// Chance, count and the key table below each hold ten entries, so one index reaches a matching
    /// value in all three.
    /// </summary>
    int[] otherCreateChance = new int[10];
    int[] otherCreateCount = new int[10];
    /// <summary>
    /// The first entry is -1, while every other entry is a positive number.
    /// </summary>
    int[] otherCreateChangeKeyTo = new int[]{
        -1,300,311,310,309,313,312,302,314,318
    };
    /// <summary>
    /// 结束时的一些显示
    /// </summary>

    int[] endLogKey = new int[]{
		0,73,74,77,
		0,78,12,83,
		79,80,81,82,
		182,183,184,185
	};
    /// <summary>
    /// Like endLogKey above, sixteen entries, indices 0 to 15, which covers every END_STAR_TYPE
    /// code; index 0 holds 0 in both tables.
    /// </summary>
    int[] endWordShowKey = new int[]{
		0,222,210,221,
		213,204,203,211,
		213,213,213,213,
		213,213,213,213
	};

    /// <summary>
    /// Goal state arrays of two entries, matching the two-slot condition UI arrays below.
    /// </summary>
    int[] endType = new int[2];
    int[] endData = new int[2];
    int[] endData_2 = new int[2];
    int[] endDataTag = new int[2];

    UIMainShow[] background_condition = new UIMainShow[2];
    NumberShowContain[] number_condition = new NumberShowContain[2];
    UIMainShow[] log_condition = new UIMainShow[2];
    UIMainShow[] star_condition = new UIMainShow[2];
    /// <summary>
    /// Six number displays, three times the two-slot arrays around it.
    /// </summary>
    NumberShowContain[] time_condition = new NumberShowContain[6];
    UIMainShow[] showLog_cover_new = new UIMainShow[2];
    UIMainShow[] showCondition_cover_new = new UIMainShow[2];

    /// <summary>
    /// A speed of 30 and a stage of 0 at start; the stage is an int counter.
    /// </summary>
    float startCoverSpeed = 30f;
    int startCoverStage = 0;

    UIMainShow startCoverBack_new;
    UIMainShow startCoverBack;

    UIMainShow[] showLog_cover = new UIMainShow[2];
    UIMainShow[] showCondition_cover = new UIMainShow[2];

    NumberShowContain[] number_1_cover = new NumberShowContain[4];
    UIMainShow[] deleteBow_cover = new UIMainShow[2];

    /// <summary>
    /// Private with an initializer, so every new component starts at 8.
    /// </summary>
    float tempYPosition = 8f;

    float startGameTime;
    UIMainShow allCover;
    /////////////////////定时领取体力功能/////////////
    double lastGetPowerTime = 0;
    /////////////要显示的台词////////////
    UIMainShow mapWordShow;
    /////////////判断两边开始时没有什么特殊加成但是还是需要等待一下一起开始战斗/////////
    [HideInInspector]
    public bool isWait_main;
    //判断主要是用来显示变大变小动画的，简析会标记具体某个兵///////////////
    bool startShowSpecialWord_main;
    /// <summary>
    /// A gap of 0.08 seconds, so 25 gaps take two seconds.
    /// </summary>
    float lastShowWordTime_main;
    UIMainShow heiBack_main;
    UIMainShow heiUp_main;
    UIMainShow heiDown_main;
    public TextMesh word_main;
    public int wordIndex_main;
    public int pushSpecailIndex_main;
    public int nowShowWordCount_main;
    float showWordCd_main = 0.08f;
    bool isHaveSpecialShow_main;
    /// <summary>
    /// Public arrays with no initializer; Unity serializes public int arrays, so a scene may give
    /// them contents, and otherwise they are empty or null.
    /// </summary>
    public int[] tdShowKeyTo;
    public int[] destoryShow;
    [HideInInspector]
    public bool isWait_talk;

	/// <summary>
	/// Explicitly false, the same as the default.
	/// </summary>
	private bool notProcess=false;
	
	/// <summary>
	/// Public and assigned in the Inspector.
	/// </summary>
	public TrimEffectTran succesAni;

    bool isEndTalk_talk = false;
    UIMainShow continue_myTalk;
    UIMainShow cover_myTalk;
    UIMainShow back_myTalk;
    TextMesh word_myTalk;
    UIMainShow headShow_myTalk;
    /// <summary>
    /// The talk start index is 0 both explicitly and by default.
    /// </summary>
    int startTalkIndex_myTalk = 0;
    int startWordInex_myTakl;

    private bool isTeach;//是在教学状态
    /// <summary>
    /// canTouchType_teach starts at 0, the same value as CAN_TOUCH_JEWEL.
    /// </summary>
    private int[] canTouch_teach;//在教学的时候能按下的ＵＩ显示
    private int canTouchType_teach;//在教学的时候能按下的ＵＩ显示的类型
    private bool canNotUpTree_teach;//不能踩到树
    private float nextTeachTime_teach;//当走到那个地方的时候，关卡教学开始告诉大家你要踩树，大家控制怪物踩树
    private int teachIndex_teach;//强制要调到哪个地方再跳转到某一剧情段开始执行
    private bool isDoNextTalk_teach;//是不是走下一个剧情
    private bool isNeedWatiToDoNext_teach;//是不是要等待表现次数直到到达某个地方再显示剧情
    UIMainShow handUI;//用手在运动
    /// <summary>
    /// Two seconds of delay; the touch indices below start at 0.
    /// </summary>
    float touchJewelDelayTime_teach = 2f;
    int touchIndex_x_teach;//触摸的x坐标
    int touchIndex_y_teach;//触摸的y坐标
    UIMainShow halfCover_teach;//半透明不可点击
    UIMainShow allCover_teach;//全透明不可点击
    /// <summary>
    /// The array has no initializer, and its index starts at 0.
    /// </summary>
    int[] teachJewelGet_teach;//同时需求10个之下必须得出要什么宝石
    int teachJewelGetIndex_teach;
    UIMainShow toolHint_destory;
    UIMainShow toolHint_hammer;


    /// <summary>
    /// Two meshes, a MeshFilter and a bool flag; isMesh1 starts false.
    /// </summary>
    private Mesh mesh1;
    private Mesh mesh2;
    private MeshFilter nowMf;
    private bool isMesh1;

    /// <summary>
    /// The only bool among these fields that starts true.
    /// </summary>
    bool loadMe = true;
    /// <summary>
    /// Static, so it holds one reference shared by all code and survives scene loads until it is
    /// reassigned.
    /// </summary>
    public static MainBackground nowBackground;


    /// <summary>
    /// A static bool, false until set, shared across every instance and scene.
    /// </summary>
    public static bool isWindows;

    /// <summary>
    /// Static and explicitly false, so it keeps its value across scene changes for the life of the
    /// app.
    /// </summary>
    public static bool needExitApp = false;

    /// <summary>
    /// Starts false, so key and mouse input is not blocked when the component is created.
    /// </summary>
    bool stopAllKeyOrMouse = false;
}
