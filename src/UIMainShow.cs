/*
 * Drives one textured quad that acts as an image, button, checkbox or frame animation by rewriting
 * four UV coordinates of its mesh so they point at a rectangle in one of several texture atlases.
 * The static constructor fills lookup tables of atlas rectangles before any instance exists: imgUv
 * for still images and button states, and imgMoveUv plus per-animation timing for animations.
 * Awake clones the filter's mesh into two buffers, and every redraw goes through setUVPosition,
 * which picks a rectangle, swaps the material when the atlas slot changes and assigns the
 * alternate buffer. Callers pick a sprite with setType, feed pointer positions to CheckTouch or
 * CheckSphere and read results with IsPush, isOver or GetStat. Update advances blinking, scale
 * tweens, linear moves and animation frames.
 */
using UnityEngine;

public class UIMainShow : MonoBehaviour {

	/// <summary>
	/// Atlas materials indexed by the fifth value of each table entry; setUVPosition puts exactly
	/// one of them on the renderer as its only shared material.
	/// </summary>
	public Material[] myMaters;
	//类型,1.按钮，2.checkbox，3.动画
	public const int FUN_TYPE_IMG = 0;
	public const int FUN_TYPE_BUTTON = 1;
	public const int FUN_TYPE_CHECKBOX = 2;
	public const int FUN_TYPE_ANIMATION = 3;

	//缓存
	[HideInInspector]
	public static float[,,] imgUv = new float[250,3,5];
	/// <summary>
	/// Animation tables indexed [animation type, row, value]: row 0 is the first frame's rectangle
	/// (minX, minY, maxX, maxY, material), and rows 1 to 7 each describe a horizontal strip as
	/// startX, startY, first frame, last frame, material.
	/// </summary>
	[HideInInspector]
	public static float[,,] imgMoveUv = new float [7,8,5];
	
	/// <summary>
	/// Per-animation tables sized 7, so an animation type must be 0 to 6: seconds per frame, frame
	/// count, loop restart index, play mode, and the type to switch to after the last frame (0
	/// means no switch).
	/// </summary>
	static float[]  animationCd = new float[7];
	static int[] animationLength = new int[7];
	static int[] aniPlayMode = new int[7];
	static int[] aniPlayOtherStart = new int[7];
	static int[] changeToOtherAni = new int[7];
	static float[,] changeToOtherAniScale = new float[7,2];
	//动画播放方式
	public const int PLAY_MODE_LOOP = 0;
	public const int PLAY_MODE_ONE_TIME = 1;

	/// <summary>
	/// Button states; OVER also serves as the checked state of a checkbox, and DEAD selects the
	/// third image row.
	/// </summary>
	public const int BUTTON_STAT_FREE = 0;
	public const int BUTTON_STAT_OVER = 1;
	public const int BUTTON_STAT_PUSH = 2;
	public const int BUTTON_STAT_DEAD = 3;

	/// <summary>
	/// Two clones of the original mesh; setUVPosition alternates between them so each redraw
	/// assigns the filter the buffer it is not currently showing.
	/// </summary>
	private Mesh mesh1;
	private Mesh mesh2;
	private MeshFilter nowMf;
	/// <summary>
	/// Flipped on every setUVPosition call to choose mesh1 or mesh2.
	/// </summary>
	private bool isWitch = false;
	
	/// <summary>
	/// When set, Update alternates between image row 0 and the hover row every quarter second.
	/// </summary>
	public bool isBling = false;
	private float blingTime;
	private int nowAnimationIndex = 0;
	private float lastChangeImgTime  = 0;
	
	/// <summary>
	/// Index into imgUv, or into the animation tables when funType is FUN_TYPE_ANIMATION.
	/// </summary>
	public int type = 0;
	public int funType = 0;
	/// <summary>
	/// Material slot currently on the renderer; starts at 0, so a sprite in slot 0 never triggers a
	/// material swap.
	/// </summary>
	private int nowTextureIndex = 0;

	/// <summary>
	/// Holds one of the BUTTON_STAT values; GetStat resets it to FREE after reading.
	/// </summary>
	private int buttonStat = 0;
	public int otherData = 0;

	/// <summary>
	/// World x captured by the last setType; SetVisible and setMyScaleX position the object from
	/// it.
	/// </summary>
	private float oldPositionX = 0;
	private float oldScaleX = 1;

	private float oldScaleY = 1;
	private float oldPositionZ = 1;
	/// <summary>
	/// Reused UV corners: 0 and 1 are the left edge (bottom, top), 2 and 3 the right edge, before
	/// mirroring by isFaceLeft.
	/// </summary>
	private Vector2 vertices0 = new Vector2(0,0);
	private Vector2 vertices1 = new Vector2(0,0);
	private Vector2 vertices2 = new Vector2(0,0);
	private Vector2 vertices3 = new Vector2(0,0);

	/// <summary>
	/// While set, hit tests, isOver and IsPush all report false.
	/// </summary>
	private bool isDead = false;

	/// <summary>
	/// Hover enlargement: on OVER the scale becomes 1.2 x and 1.1 y of the scale first seen on
	/// hover; a stored x of 0 means nothing has been captured yet.
	/// </summary>
	private bool isBig = false;
	private float bigOldScaleX;
	private float bigOldScaleY;

	/// <summary>
	/// Pulse started by setZoom: ramps up over the first 0.05 s, holds, ramps down over the last
	/// 0.05 s, then restores the captured scale.
	/// </summary>
	private bool isZoomToZero = false;
	private float zoomToZeroEndTime;
	private float zoomToZeroFirstTime;
	private float zoomToZeroSecondTime;
	private float zoomTozeroCd;
	/// <summary>
	/// Base scale for both tweens; setSucessZoom captures it itself, setZoom relies on
	/// SetOldZoomScale having been called first.
	/// </summary>
	private float oldScaleX_zoom;
	private float oldScaleY_zoom;
	/// <summary>
	/// Absolute target scale for setSucessZoom, but a multiplier of the base scale for setZoom.
	/// </summary>
	private float endScale_zoom_X;
	private float endScale_zoom_Y;

	/// <summary>
	/// Set by setSucessZoom; Update then tweens linearly to the end scale and stops there.
	/// </summary>
	private bool isJudgeSuccesZoom = false;

	/// <summary>
	/// Fraction of the rectangle's width that is shown, 1 being all of it; setType resets it to 1.
	/// </summary>
	public float xScaleFloat = 1;
	private bool isFaceLeft = true;//左边还是右边的面
	/// <summary>
	/// Chooses which side the crop keeps: false keeps the right part of the rectangle, true the
	/// left part.
	/// </summary>
	private bool isBack = false;

	/// <summary>
	/// Linear move toward (endX, endY) ending at endTime, driven from Update.
	/// </summary>
	private bool isMoveTo = false;
	private float endTime = -1;
	private float cd = 1;
	
	private float endX,endY,oldX,oldY;
	/// <summary>
	/// If set, the object is moved to x = -300 once the move completes.
	/// </summary>
	private bool isDeleteMoveTo = false;

	public bool noNeedStop = false;

	/// <summary>
	/// Parses "minX_minY_maxX_maxY_material" into imgUv[type, row], where row 0 is the normal
	/// image, 1 hover and 2 dead; this overload shifts both x values by xAdd and both y values by
	/// yAdd, leaving the material untouched.
	/// </summary>
	public static void intTheArray(int index,int move,string str,float xAdd,float yAdd){
		string[] temp = str.Split('_');
		imgUv[index,move,0] = float.Parse(temp[0]) + xAdd;
		imgUv[index,move,1] = float.Parse(temp[1]) + yAdd;
		imgUv[index,move,2] = float.Parse(temp[2]) + xAdd;
		imgUv[index,move,3] = float.Parse(temp[3]) + yAdd;
		imgUv[index,move,4] = float.Parse(temp[4]);
	}

	/// <summary>
	/// Same parsing without offsets; the string must hold at least five numeric parts separated by
	/// '_', or float.Parse or the indexing throws.
	/// </summary>
	public static void intTheArray(int index,int move,string str){
		string[] temp = str.Split('_');
		imgUv[index,move,0] = float.Parse(temp[0]);
		imgUv[index,move,1] = float.Parse(temp[1]);
		imgUv[index,move,2] = float.Parse(temp[2]);
		imgUv[index,move,3] = float.Parse(temp[3]);
		imgUv[index,move,4] = float.Parse(temp[4]);
	}
	
	/// <summary>
	/// Fills one row of the animation table, with the same five-part format as intTheArray.
	/// </summary>
	public static void intTheAnimationArray(int index,int move,string str){
		string[] temp = str.Split('_');
		imgMoveUv[index,move,0] = float.Parse(temp[0]);
		imgMoveUv[index,move,1] = float.Parse(temp[1]);
		imgMoveUv[index,move,2] = float.Parse(temp[2]);
		imgMoveUv[index,move,3] = float.Parse(temp[3]);
		imgMoveUv[index,move,4] = float.Parse(temp[4]);
	}

	
	/// <summary>
	/// Runs once before the first instance is used, so every table is filled before any Awake or
	/// setType reads it; entries never written stay all zero.
	/// </summary>
	static UIMainShow (){
		
		intTheArray(0,0,"2_2_52_52_0");

		//快速按钮
		intTheArray(1,0,"752_451_1472_660_0");

		//游戏开始
		intTheArray(2,0,"2_2_42_48_1");

		//关闭按钮
		intTheArray(3,0,"1328_239_1564_347_0");
		//帮助按钮
		intTheArray(4,0,"1163_647_1745_671_2");
		//变成选择背景框
		intTheArray(6,0,"724_352_1110_411_2");
		
		//黑背景
		intTheArray(7,0,"2040_2040_2043_2043_2");
		//星球
		intTheArray(8,0,"484_1997_517_2027_2");
		//选择龙
		intTheArray(9,0,"724_413_1016_438_2");
		//开始背景
		intTheArray(10,0,"719_211_1011_236_2");
		
		//easy
		intTheArray(11,0,"1163_2_1883_230_2");
		//左箭头
		intTheArray(12,0,"658_474_717_533_2");
		//白色光箭头
		intTheArray(13,0,"1163_595_1745_619_2");
		//右箭头
		intTheArray(14,0,"658_413_717_472_2");
		
		//选择按钮-复刻
		intTheArray(15,0,"1025_839_1101_916_2");
		//选择按钮-free
		intTheArray(16,0,"724_818_945_908_2");
		//选择按钮-是/否
		intTheArray(17,0,"947_839_1023_916_2");

		//付费钻石（1个）
		intTheArray(18,0,"883_1978_951_2046_2");
		//付费钻石（2个）
		intTheArray(19,0,"1023_1978_1091_2046_2");
		//付费钻石（3个）
		intTheArray(20,0,"813_1978_881_2046_2");

		//触屏暂停
		intTheArray(21,0,"1355_727_1423_795_2");
		//白光点
		intTheArray(23,0,"1163_621_1745_645_2");
		//算筹
		intTheArray(24,0,"1885_153_2027_302_2");
		//算筹（大）
		intTheArray(25,0,"1871_607_2034_766_2");
		//算筹（小）
		intTheArray(25,1,"1873_446_2036_605_2");

		//遮盖绿条条
		intTheArray(27,0,"658_246_1125_350_2");

		//退出 横
		intTheArray(28,0,"1425_746_1615_817_2");

		//增加时间
		intTheArray(29,0,"708_1740_1136_1976_2");

		//帮助(大)
		intTheArray(30,0,"1163_421_1789_593_2");

		//全屏冰冻
		intTheArray(31,0,"1163_727_1353_798_2");
		//退出记分背景
		intTheArray(32,0,"1429_673_1619_744_2");

		//开关
		intTheArray(33,0,"168_1998_292_2039_2");
		
		//在线双倍
		intTheArray(34,0,"1562_927_1690_1061_2");
		intTheArray(35,0,"1738_911_1866_1045_2");
		
		//背景白色光条
		intTheArray(36,0,"294_1997_382_2046_2");

		//题目文字
		intTheArray(37,0,"2_2_656_847_2");
		//背景
		intTheArray(38,0,"724_2_1158_209_2");
		//问号
		intTheArray(39,0,"518_849_708_920_2");
		
		
		//事件播报背景
		intTheArray(40,0,"2_1998_166_2046_2");

		//农历1-3
		intTheArray(41,0,"674_1313_750_1391_2");
		intTheArray(41,1,"596_1313_672_1391_2");
		intTheArray(42,0,"518_1313_594_1391_2");
		//年历的横
		intTheArray(42,1,"1163_1233_1239_1311_2");

		//疯子
		intTheArray(43,0,"1274_1020_1350_1098_2");
		intTheArray(43,1,"1274_940_1350_1018_2");

		//弯腰翻地 & 火枪
		intTheArray(44,0,"1018_413_1153_553_2");
		intTheArray(44,1,"1885_304_2020_444_2");

		//青龙 & 麒麟
		intTheArray(46,0,"1621_673_1740_798_2");
		intTheArray(46,1,"1747_657_1866_782_2");


		intTheArray(48,0,"587_2026_603_2042_2");
		//ui选择闪烁条
		intTheArray(52,0,"2_849_516_1418_2");
		
		//医生 & 药罐
		intTheArray(53,0,"453_1740_706_1995_2");
		intTheArray(53,1,"198_1740_451_1995_2");

		//鼠标经过时的图
		intTheArray(55,0,"1267_1100_1369_1204_2");
		intTheArray(55,1,"1422_1067_1524_1171_2");

		//游戏开始的倒计时
		//1
		intTheArray(57,0,"1791_580_1869_655_2");
		intTheArray(57,1,"1791_503_1869_578_2");

		//关闭对话框
		intTheArray(59,0,"1425_819_1560_959_2");
		//铃铛
		intTheArray(59,1,"1868_927_2003_1067_2");
		//恢复时间
		intTheArray(61,0,"990_697_1125_837_2");
		intTheArray(61,1,"990_555_1125_695_2");

		//花雨
		intTheArray(63,0,"1163_800_1282_925_2");
		intTheArray(63,1,"1692_1047_1811_1172_2");

		//飞天
		intTheArray(65,0,"1617_800_1736_925_2");
		intTheArray(65,1,"1742_784_1861_909_2");

		//加1闪动的数字
		intTheArray(67,0,"1259_1206_1353_1298_2");
		intTheArray(67,1,"1371_1173_1465_1265_2");

		//设置
		intTheArray(68,0,"1885_2_2027_151_2");

		//new 更多按钮
		intTheArray(70,0,"658_2_717_61_2");

		//全屏冰冻背景
		intTheArray(72,0,"519_1997_811_2022_2");
		//加减闪烁光点
		intTheArray(73,0,"658_185_717_244_2");

		//加减单个光点
		intTheArray(74,0,"658_124_717_183_2");

		//提示的小星运动
		intTheArray(75,0,"449_1997_482_2027_2");

		//一级提示 & 结束背景
		intTheArray(76,0,"1163_325_1828_419_2");

		//加号
		intTheArray(77,0,"658_63_717_122_2");

		//全屏冰冻的XX
		intTheArray(78,0,"658_248_820_410_1");

		//字体测试
		intTheArray(79,0,"620_2_700_82_1");

		intTheArray(80,0,"1232_166_1312_246_1");
		intTheArray(81,0,"904_166_984_246_1");

		intTheArray(82,0,"1396_84_1476_164_1");
		intTheArray(83,0,"1150_84_1230_164_1");

		intTheArray(84,0,"1127_265_1158_317_2");
		intTheArray(85,0,"1127_211_1158_263_2");

		intTheArray(86,0,"724_764_988_816_2");
		intTheArray(87,0,"724_710_988_762_2");

		//冰冻
		intTheArray(88,0,"1163_673_1427_725_2");

		intTheArray(89,0,"724_656_988_708_2");

		intTheArray(90,0,"724_602_988_654_2");

		intTheArray(91,0,"724_548_988_600_2");

		intTheArray(92,0,"724_494_988_546_2");


		//背景
		intTheArray(93,0,"2_1420_722_1738_2");

		intTheArray(95,0,"724_440_988_492_2");
		intTheArray(96,0,"524_2023_534_2039_2");
		

		//全部乘加
		intTheArray(100,0,"2_2_662_543_5");
		intTheArray(101,0,"664_2_1324_543_5");
		intTheArray(102,0,"1326_2_1986_543_5");
		intTheArray(103,0,"2_545_662_1086_5");
		intTheArray(104,0,"664_545_1324_1086_5");
		intTheArray(105,0,"1326_545_1986_1086_5");
		
		//做答的gaga
		intTheArray(114,0,"1268_526_1363_551_6");
		intTheArray(115,0,"724_2_1384_524_6");
		intTheArray(116,0,"2_220_662_697_6");
		intTheArray(117,0,"1386_2_2046_523_6");
		intTheArray(118,0,"1386_525_2046_1007_6");
		intTheArray(119,0,"664_220_702_258_6");

		//G0
		intTheArray(120,0,"1512_1613_1812_1913_6");
		intTheArray(121,0,"1210_1613_1510_1913_6");
		intTheArray(122,0,"908_1734_1208_2034_6");
		intTheArray(123,0,"908_1432_1208_1732_6");
		intTheArray(124,0,"606_1613_906_1913_6");
		intTheArray(125,0,"1512_1311_1812_1611_6");
		intTheArray(126,0,"1210_1311_1510_1611_6");
		intTheArray(127,0,"908_1130_1208_1430_6");
		intTheArray(128,0,"606_1130_906_1430_6");
		intTheArray(129,0,"2_2_722_218_6");
		intTheArray(130,0,"1814_1208_1998_1405_6");
		intTheArray(131,0,"1814_1009_1998_1206_6");
		intTheArray(132,0,"1512_1009_1812_1309_6");
		intTheArray(133,0,"1210_1009_1510_1309_6");
		intTheArray(134,0,"304_1605_604_1905_6");
		intTheArray(135,0,"304_1303_604_1603_6");
		intTheArray(136,0,"2_1605_302_1905_6");
		intTheArray(137,0,"2_1303_302_1603_6");
		intTheArray(138,0,"304_1001_604_1301_6");
		intTheArray(139,0,"2_1001_302_1301_6");
		intTheArray(140,0,"908_828_1208_1128_6");
		intTheArray(141,0,"606_828_906_1128_6");
		intTheArray(142,0,"304_699_604_999_6");
		intTheArray(143,0,"2_699_302_999_6");
		intTheArray(144,0,"966_526_1266_826_6");
		intTheArray(145,0,"664_526_964_826_6");

		//圣诞节快乐
		intTheArray(146,0,"384_1997_447_2027_2");
		intTheArray(147,0,"1163_232_1883_323_2");

		//数字上箭头
		intTheArray(148,0,"1424_961_1533_1065_2");
		intTheArray(148,1,"1163_927_1272_1031_2");
		
		//数字下箭头
		intTheArray(150,0,"1535_1063_1637_1167_2");
		intTheArray(150,1,"1163_1033_1265_1137_2");
		
		intTheArray(152,0,"1526_1169_1620_1261_2");
		intTheArray(152,1,"1163_1139_1257_1231_2");

		//关闭拥挤对话框（x）
		intTheArray(154,0,"1868_768_2030_925_2");

		//选择界面背景
		intTheArray(155,0,"2_1740_196_1996_2");

		//数字的QQQ a[11]
		intTheArray(156,0,"563_2024_583_2044_2");
		intTheArray(157,0,"541_2024_561_2044_2");
		intTheArray(158,0,"519_2024_539_2044_2");
		
		
		//升级4级
		intTheArray(170,0,"1446_2_2003_109_3");
		
		
		//更多　按钮
		intTheArray(171,0,"1603_582_1891_638_3");
		
		//第1行文字及左线
		intTheArray(172,0,"843_1751_927_1835_3");
		//第2行左从图
		intTheArray(173,0,"1211_1696_1444_1851_3");
		
		//第2行按钮
		intTheArray(174,0,"1246_1344_1430_1541_3");
		intTheArray(175,1,"1243_1145_1427_1342_3");
		
		//第3行左下图
		intTheArray(176,0,"2_1567_642_1688_3");
		
		//第3行按钮
		intTheArray(177,0,"724_551_1364_672_3");
		
		//第4行右背景
		intTheArray(178,0,"1900_1101_2037_1232_3");
		
		//第4行右下按钮 &  x
		intTheArray(179,0,"1446_433_1626_526_3");
		
		//第5行右按钮
		intTheArray(180,0,"1026_1145_1241_1360_3");
		
		//第1行屏幕闪动
		intTheArray(181,0,"1903_1330_1983_1410_3");
		
		//进入房间后，上下按钮
		intTheArray(182,0,"702_2_782_82_1");
		intTheArray(183,0,"2_1032_82_1112_1");

		//进入房间后，龙坐标
		intTheArray(184,0,"538_2_618_82_1");
		
		//进入房间后，龙坐标
		intTheArray(185,0,"1674_880_1754_960_1");
		
		//主界面就绪，冰冻，开始游戏，更多游戏，游戏币，设置

		intTheArray(186,0,"1534_1998_1655_2042_2");
		intTheArray(187,0,"1534_1908_1782_1996_2");
		intTheArray(188,0,"1784_1866_2032_1954_2");
		intTheArray(189,0,"1835_1735_1989_1864_2");
		intTheArray(190,0,"1880_1604_2034_1733_2");
		intTheArray(191,0,"1534_1730_1833_1816_2");

		//要点赞的赞
		intTheArray(192,0,"1534_1818_1782_1906_2");
		intTheArray(193,0,"1534_1604_1878_1644_2");
		intTheArray(194,0,"1534_1534_1955_1602_2");

		//地图
		intTheArray(195,0,"0_1120_850_2047_5");
		intTheArray(196,0,"900_1100_1500_1280_5");
		intTheArray(197,0,"900_1300_1500_1470_5");

		// With the offsets, "931_397_1013_437_5" is stored as 1965, 1933, 2047, 1973 with material
		// 5.
		intTheArray(198,0,"931_397_1013_437_5",1024+10,1536);
		intTheArray(199,0,"876_359_985_395_5",1024+10,1536);
		intTheArray(200,0,"825_438_918_476_5",1024+10,1536);
		intTheArray(201,0,"825_397_929_436_5",1024+10,1536);
		intTheArray(202,0,"920_439_1010_477_5",1024+10,1536);
		intTheArray(203,0,"2_288_421_335_5",1024+10,1536);
		intTheArray(204,0,"2_191_423_237_5",1024+10,1536);
		intTheArray(205,0,"424_247_702_293_5",1024+10,1536);
		intTheArray(206,0,"424_383_660_428_5",1024+10,1536);

		intTheArray(207,0,"1540_1110_1750_1190_5");
		intTheArray(207,1,"792_136_1014_221_5",1024+10,1536);

		//增加1条，2条，3条
		intTheArray(208,0,"821_87_974_134_5",1024+10,1536);
		intTheArray(209,0,"2_385_364_428_5",1024+10,1536);
		intTheArray(210,0,"465_135_790_197_5",1024+10,1536);
		//x 2，3倍
		intTheArray(211,0,"2_239_422_286_5",1024+10,1536);
		intTheArray(212,0,"876_310_997_357_5",1024+10,1536);
		intTheArray(213,0,"2_337_422_383_5",1024+10,1536);
		//开奖，时间改变的图
		intTheArray(214,0,"215_474_386_510_5",1024+10,1536);
		intTheArray(215,0,"460_430_651_484_5",1024+10,1536);
		
		//地图上的金蝉
		intTheArray(216,0,"933_2_1017_46_5",1024+10,1536);
		
		//转动的轮子
		intTheArray(217,0,"2_2_490_98_5",1024+10,1536);
		intTheArray(218,0,"2_100_463_189_5",1024+10,1536);
		
		//字+2，-2
		intTheArray(219,0,"492_2_931_85_5",1024+10,1536);
		intTheArray(220,0,"662_393_823_443_5",1024+10,1536);
		
		//字+5，-5
		intTheArray(221,0,"492_87_819_133_5",1024+10,1536);
		
		//时间图标
		intTheArray(222,0,"425_199_730_245_5",1024+10,1536);

		//上升，下降的三角
		intTheArray(223,0,"2_430_213_510_5",1024+10,1536);
		intTheArray(223,1,"732_223_955_308_5",1024+10,1536);
		
		//上升下降的数字的背景
		intTheArray(225,0,"653_445_811_492_5",1024+10,1536);
		
		//加减速度，y的图
		intTheArray(226,0,"662_310_874_391_5",1024+10,1536);
		intTheArray(226,1,"424_295_649_381_5",1024+10,1536);
		
		intTheArray(228,0,"215_430_458_472_5",1024+10,1536);
		//警告框，提示框
		intTheArray(229,0,"1532_1212_2024_1368_5");
		
		//x2，x3和必胜的图
		intTheArray(230,0,"1800_1108_2004_1184_5");
		intTheArray(230,1,"1536_1404_1760_1480_5");
		intTheArray(231,0,"1867_1262_2043_1367_2");
		intTheArray(231,1,"1856_1376_2047_1485_2");
		

		//动画
		//满
		intTheAnimationArray(0,0,"206_104_334_232_0");
		intTheAnimationArray(0,1,"206_104_0_7_0");
		animationCd[0] = 0.066f;
		animationLength[0] = 8;
		aniPlayOtherStart[0] = 0;
		aniPlayMode[0] = PLAY_MODE_LOOP;

		//转转
		intTheAnimationArray(1,0,"1163_647_1745_671_2");
		intTheAnimationArray(1,1,"1163_647_0_0_2");
		intTheAnimationArray(1,2,"1163_595_1_1_2");
		animationCd[1] = 0.133f;
		animationLength[1] = 2;
		aniPlayOtherStart[1] = 0;
		aniPlayMode[1] = PLAY_MODE_LOOP;

		//心跳
		intTheAnimationArray(2,0,"719_211_1011_236_2");
		intTheAnimationArray(2,1,"719_211_0_0_2");
		intTheAnimationArray(2,2,"519_1997_1_1_2");
		animationCd[2] = 0.133f;
		animationLength[2] = 2;
		aniPlayOtherStart[2] = 0;
		aniPlayMode[2] = PLAY_MODE_LOOP;

		//金蛋外
		intTheAnimationArray(3,0,"1832_2_1962_132_0");
		intTheAnimationArray(3,1,"1832_2_0_0_0");
		intTheAnimationArray(3,2,"2_644_1_7_0");
		animationCd[3] = 0.133f;
		animationLength[3] = 8;
		aniPlayOtherStart[3] = 0;
		aniPlayMode[3] = PLAY_MODE_LOOP;
		// After its last frame, animation 3 switches the sprite to animation 4.
		changeToOtherAni[3] = 4;

		//碎
		intTheAnimationArray(4,0,"1446_2_1574_136_3");
		intTheAnimationArray(4,1,"1446_2_0_0_3");
		animationCd[4] = 0.133f;
		animationLength[4] = 1;
		aniPlayOtherStart[4] = 0;
		aniPlayMode[4] = PLAY_MODE_LOOP;
		
		//指示的感叹号
		intTheAnimationArray(5,0,"1243_1145_1427_1342_3");
		intTheAnimationArray(5,1,"1243_1145_1_1_3");
		animationCd[5] = 0.133f;
		animationLength[5] = 1;
		aniPlayOtherStart[5] = 0;
		aniPlayMode[5] = PLAY_MODE_LOOP;
		
		//开门水晶石
		intTheAnimationArray(6,0,"2_2_682_493_4");
		intTheAnimationArray(6,1,"684_2_1_2_4");
		intTheAnimationArray(6,2,"2_495_3_5_4_");
		intTheAnimationArray(6,3,"2_988_6_8_4");
		intTheAnimationArray(6,4,"2_1481_9_9_4");
		animationCd[6] = 0.133f;
		animationLength[6] = 10;
		aniPlayOtherStart[6] = 0;
		aniPlayMode[6] = PLAY_MODE_LOOP;
	}

	/// <summary>
	/// Captures the starting scale and z, then builds both UV buffers from the filter's mesh; this
	/// must run before any setUVPosition call, which dereferences mesh1 and mesh2.
	/// </summary>
	void Awake () {
		
		oldScaleX = this.transform.localScale.x;
	 	oldScaleY = this.transform.localScale.y;
		oldPositionZ = this.transform.localPosition.z;
		
		nowMf = this.GetComponent<MeshFilter>();
		nowMf.mesh.MarkDynamic();
		mesh1 = new Mesh();
		mesh2 = new Mesh();
		
		initTheMesh(mesh1);
		initTheMesh(mesh2);
		
	}
	
	/// <summary>
	/// Copies every attribute array from the filter's mesh so the clone renders identically until
	/// its UVs are changed.
	/// </summary>
	private void  initTheMesh(Mesh ms){
		ms.vertices = nowMf.mesh.vertices;
		ms.normals = nowMf.mesh.normals;
		ms.tangents = nowMf.mesh.tangents;
		ms.uv = nowMf.mesh.uv;
		ms.colors32 = nowMf.mesh.colors32;
		ms.triangles = nowMf.mesh.triangles;
		ms.RecalculateBounds();
	}
	

	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Stops the setZoom pulse at once and puts back the captured base scale.
	/// </summary>
	public void endZoom(){
		isZoomToZero = false;
		this.transform.localScale = new Vector3(oldScaleX_zoom,oldScaleY_zoom,this.transform.localScale.z);
	}

	/// <summary>
	/// Starts a linear tween from the current scale to the given absolute scale over cd seconds;
	/// with cd of 0 the next check finishes it immediately.
	/// </summary>
	public void setSucessZoom(float cd,float endScaleX,float endScaleY){
		zoomToZeroEndTime = Time.time + cd;
		zoomTozeroCd = cd;
		endScale_zoom_X = endScaleX;
		endScale_zoom_Y = endScaleY;
		
		oldScaleX_zoom = this.transform.localScale.x;
		oldScaleY_zoom = this.transform.localScale.y;
		isJudgeSuccesZoom = true;
	}
	
	/// <summary>
	/// Returns true once the tween has finished, having snapped to the end scale; otherwise sets
	/// the interpolated scale. Example: cd 0.5, 0.2 s elapsed, so nowScale = 1 - 0.3/0.5 = 0.4, and
	/// a scale going from 1 to 2 becomes 1.4.
	/// </summary>
	public bool judgeSucessZoom(){
		if(Time.time >= zoomToZeroEndTime){
			
			isJudgeSuccesZoom = false;
			this.transform.localScale =  new Vector3(endScale_zoom_X,endScale_zoom_Y,this.transform.localScale.z);;
			
			return true;
		} else {
			
			float nowScale = 1 - (zoomToZeroEndTime - Time.time)/zoomTozeroCd;
			// A progress outside (0, 1] leaves the scale unchanged for this frame.
			if( nowScale <= 0){
				return false;
			}
			
			if( nowScale > 1){
				return false;
			}
			
			float nowScaleX = oldScaleX_zoom + (endScale_zoom_X - oldScaleX_zoom)*nowScale;
			float nowScaleY = oldScaleY_zoom + (endScale_zoom_Y - oldScaleY_zoom)*nowScale;
			this.transform.localScale = new Vector3(nowScaleX,nowScaleY,this.transform.localScale.z);
			
			return false;
		}
	}

	/// <summary>
	/// Schedules a pulse ending cd seconds from now, with 0.05 s ramps at each end; with cd below
	/// 0.1 the ramp-down starts before the ramp-up ends, so no hold phase occurs.
	/// </summary>
	public void setZoom(float cd,float endScaleX,float endScaleY){
		zoomToZeroEndTime = Time.time + cd;
		zoomTozeroCd = cd;
		zoomToZeroFirstTime = Time.time + 0.05f;
		zoomToZeroSecondTime = zoomToZeroEndTime - 0.05f;
		endScale_zoom_X = endScaleX;
		endScale_zoom_Y = endScaleY;
		
		isZoomToZero = true;
	}

	public void SetOldZoomScale(){
		oldScaleX_zoom = this.transform.localScale.x;
		oldScaleY_zoom = this.transform.localScale.y;
	}

	/// <summary>
	/// Returns true when the pulse is over, after restoring the base scale. Example: base 2,
	/// multiplier 1.5, so the peak is 2 + (3 - 2) = 3, and halfway up the first ramp nowScale is
	/// 0.5, giving 2.5.
	/// </summary>
	public bool judgeZoomToZero(){
		if(Time.time >= zoomToZeroEndTime){
			
			isZoomToZero = false;
			this.transform.localScale =  new Vector3(oldScaleX_zoom,oldScaleY_zoom,this.transform.localScale.z);;
			
			return true;
		} else {

			float nowScale = 0;
			if(Time.time < zoomToZeroFirstTime){
				// The ramp-up denominator is the 0.05 s between the start time and
				// zoomToZeroFirstTime.
				nowScale = 1 - (zoomToZeroFirstTime - Time.time)/(zoomToZeroFirstTime - (zoomToZeroEndTime - zoomTozeroCd));
			} else if(Time.time < zoomToZeroSecondTime){
				nowScale = 1;
			} else  {
				nowScale = 1 -(Time.time - zoomToZeroSecondTime)/(zoomToZeroEndTime - zoomToZeroSecondTime);
			}
			if( nowScale <= 0){
				return false;
			}
			
			if( nowScale > 1){
				return false;
			}
			
			float nowScaleX = oldScaleX_zoom + (endScale_zoom_X * oldScaleX_zoom - oldScaleX_zoom)*nowScale;
			float nowScaleY = oldScaleY_zoom + (endScale_zoom_Y * oldScaleY_zoom - oldScaleY_zoom)*nowScale;
			this.transform.localScale = new Vector3(nowScaleX,nowScaleY,this.transform.localScale.z);
			
			return false;
		}
	}

	/// <summary>
	/// Shifts the object along x relative to its parent according to now/all. Example: oldPositionX
	/// 1, scale x 2, now 1, all 4 gives delta 1 - 2 * 0.75 = -0.5. The guard avoids dividing by
	/// zero.
	/// </summary>
	public void setMyScaleX(float all,float now){
		
		if(all == 0){
			return;
		}
		float thisScaleX = this.transform.localScale.x;
		float deltaX = oldPositionX - thisScaleX*(1- now/all);
		this.transform.position = new Vector3(this.transform.parent.position.x + deltaX, this.transform.position.y, this.transform.position.z);
	}

	/// <summary>
	/// Rectangle hit test in world space, using lossyScale as the full width and height around the
	/// position. Example: scale (2,1) at the origin hits (0.9, 0.4) but not (1.1, 0). A checkbox
	/// only toggles between FREE and OVER on a PUSH inside it; other kinds take the given status on
	/// a hit and fall back to FREE on a miss, redrawing either way.
	/// </summary>
	public bool CheckTouch(float x,float y,int status){
		
		if(isDead){
			return false;
		}
		
		if(funType == FUN_TYPE_CHECKBOX){
			if(Mathf.Abs(x-this.transform.position.x) < this.transform.lossyScale.x /2){
				if(Mathf.Abs(y-this.transform.position.y) < this.transform.lossyScale.y /2){
					if(status == BUTTON_STAT_PUSH){
						this.buttonStat =  (this.buttonStat == BUTTON_STAT_FREE ? BUTTON_STAT_OVER : BUTTON_STAT_FREE);
						ChangeShow();
						return true;
					}
				}
			}
			return false;
		} else {
			
			if(Mathf.Abs(x-this.transform.position.x) < this.transform.lossyScale.x /2){
				if(Mathf.Abs(y-this.transform.position.y) < this.transform.lossyScale.y /2){
					
					this.buttonStat = status;
					ChangeShow();
					return true;
				}
			}
			this.buttonStat = BUTTON_STAT_FREE;
			ChangeShow();
			return false;
		}
	}


	/// <summary>
	/// Circle hit test whose radius is half the smaller lossyScale axis, compared as squared
	/// distance against r*r/4. Example: scale (2,1) gives radius 0.5. State changes follow the same
	/// rules as CheckTouch.
	/// </summary>
	public bool CheckSphere(float x,float y,int status){

		if(isDead){
			return false;
		}
		
		if(funType == FUN_TYPE_CHECKBOX){
			
			float r = this.transform.lossyScale.x > this.transform.lossyScale.y ? this.transform.lossyScale.y : this.transform.lossyScale.x;
			if((x-this.transform.position.x)*(x-this.transform.position.x)+(y-this.transform.position.y)*(y-this.transform.position.y) <= r*r/4){
				if(status == BUTTON_STAT_PUSH){
					this.buttonStat =  (this.buttonStat == BUTTON_STAT_FREE ? BUTTON_STAT_OVER : BUTTON_STAT_FREE);
					ChangeShow();
					return true;
				}
			}
			return false;
		} else {
			
			float r = this.transform.lossyScale.x > this.transform.lossyScale.y ? this.transform.lossyScale.y : this.transform.lossyScale.x;
			if((x-this.transform.position.x)*(x-this.transform.position.x)+(y-this.transform.position.y)*(y-this.transform.position.y) <= r*r/4){

				this.buttonStat = status;
				ChangeShow();
				return true;
			}
			this.buttonStat = BUTTON_STAT_FREE;
			ChangeShow();
			return false;
		}
	}

	public void clearMoveTo(){
		isMoveTo = false;
	}

	/// <summary>
	/// Records the current world position as the start, so a move begun mid-move starts from
	/// wherever the object is now.
	/// </summary>
	public void SetMoveToWhere(float endX,float endY,float cd,bool isDeleteMoveTo = false){
		isMoveTo = true;
		this.endX = endX;
		this.endY = endY;
		this.cd = cd;
		this.endTime = Time.time + cd;
		this.isDeleteMoveTo = isDeleteMoveTo;
		oldX = this.transform.position.x;
		oldY = this.transform.position.y;
	}

	/// <summary>
	/// 改变状态
	/// </summary>
	/// <param name="state">目标状态</param>
	public void changeToState(int state){
		if(buttonStat != state){
			buttonStat = state;
			this.ChangeShow();
		}
	}

	/// <summary>
	/// 清除状态
	/// </summary>
	public void ClearShow(){
		if(buttonStat != BUTTON_STAT_FREE && buttonStat != BUTTON_STAT_DEAD){
			buttonStat = BUTTON_STAT_FREE;
			this.ChangeShow();
		}
	}

	/// <summary>
	/// Redraws for the current state: FREE and PUSH show row 0; OVER and DEAD show rows 1 and 2
	/// only when that row's maxX is non-zero, otherwise row 0. The rows are always read from imgUv,
	/// whatever funType is.
	/// </summary>
	public void ChangeShow(){
		if(this.buttonStat == BUTTON_STAT_FREE || this.buttonStat == BUTTON_STAT_PUSH){
			setUVPosition(0);
			if(isBig && bigOldScaleX != 0){
				this.transform.localScale = new Vector3(bigOldScaleX,bigOldScaleY,this.transform.localScale.z);
			}
		} else if(this.buttonStat == BUTTON_STAT_OVER){
			setUVPosition(imgUv[type,1,2] == 0? 0 : 1);
			if(isBig){
				if(bigOldScaleX == 0){
					bigOldScaleX = this.transform.localScale.x;
					bigOldScaleY = this.transform.localScale.y;
				}
				// Scales from the stored hover baseline, so repeated OVER calls do not keep
				// growing the object.
				this.transform.localScale = new Vector3(bigOldScaleX * 1.2f,bigOldScaleY * 1.1f,this.transform.localScale.z);
			}
		} else if(this.buttonStat == BUTTON_STAT_DEAD){
			setUVPosition(imgUv[type,2,2] == 0? 0 : 2);
		}
	}
	
	public void SetBig(bool isBig){
		this.isBig = isBig;
	}
	/// <summary>
	/// Because CheckTouch writes the given status on a hit, this is true while the pointer rests on
	/// a non-checkbox button, and for a checkbox while it is checked.
	/// </summary>
	public bool isOver(){
		if(isDead){
			return false;
		}
		
		return (buttonStat == BUTTON_STAT_OVER);
	}
	/// <summary>
	/// 按钮是否被按压下
	/// </summary>
	/// <returns><c>true</c> if this instance is push; otherwise, <c>false</c>.</returns>
	public bool IsPush(){
		
		if(isDead){
			return false;
		}
		
		if(funType == FUN_TYPE_CHECKBOX){
			if(buttonStat == BUTTON_STAT_OVER){
				return true;
			} else {
				return false;
			}
		} else {
			return (buttonStat == BUTTON_STAT_PUSH);
		}
	}
	
	/// <summary>
	/// One-shot read: the state is cleared to FREE even if it was DEAD, without redrawing.
	/// </summary>
	public int GetStat(){
		int nowStat = buttonStat;
		buttonStat = BUTTON_STAT_FREE;
		return nowStat;
	}

	/// <summary>
	/// Reads the state without clearing it, so a checkbox keeps its checked value.
	/// </summary>
	public int GetCheckBoxStat(){
		int nowStat = buttonStat;
		return nowStat;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Picks the row from the hundredths of the next deadline within a half-second cycle: a
		// deadline of 1.25 gives 125 % 50 = 25 and shows row 0, while 1.80 gives 30 and shows the
		// hover row.
		if(isBling && Time.time > blingTime){
			blingTime = Time.time + 0.25f;
			if((int)(blingTime*100)%50 < 26){
				
				setUVPosition(0);
			} else {
				setUVPosition(imgUv[type,1,2] == 0? 0 : 1);
			}
		}
		
		if(isZoomToZero){
			judgeZoomToZero();
		}
		
		if(isJudgeSuccesZoom){
			judgeSucessZoom();
		}


		if(isMoveTo){
			if(endTime <= Time.time){
				this.transform.position = new Vector3(endX,endY,this.transform.position.z);
				isMoveTo = false;
				// Returns early, so the animation step is skipped on the frame the object is sent
				// off screen.
				if(isDeleteMoveTo){
					this.transform.position = new Vector3(-300,0,this.transform.position.z);
					return;
				}
			} else {
				
				judgeMoveToWhere();
			}
		}
		
		//如果是动画 处理动画
		if(this.funType == FUN_TYPE_ANIMATION){
			
			// Single-frame animations are never stepped here; their frame is drawn only by setType
			// and other redraw calls.
			if(animationLength[type] > 1){
				if(Time.time > lastChangeImgTime + animationCd[type]){
					lastChangeImgTime = Time.time;
					// Draws the current index before advancing, so the frame 0 drawn by setType
					// stays until animationCd has passed.
					setUVPosition(nowAnimationIndex);
					nowAnimationIndex ++;
					if(nowAnimationIndex == animationLength[type]){
						
						if(changeToOtherAni[type] != 0){
							// setType resets the index to 0, and the checks below then use the new
							// type's play mode and restart index.
							setType(changeToOtherAni[type]);
						}
						
						if(aniPlayMode[type] == PLAY_MODE_LOOP){
							nowAnimationIndex = aniPlayOtherStart[type];
						} else {
							// One-time mode keeps re-drawing the last frame on every tick.
							nowAnimationIndex = animationLength[type] -1;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Linear interpolation over cd seconds. Example: from x 0 to 10 with cd 2 and 1.5 s left, the
	/// fraction is 1 - 1.5/2 = 0.25, so x is 2.5.
	/// </summary>
	private void judgeMoveToWhere(){
		float x = oldX - (oldX - endX)*(1 - (endTime - Time.time)/cd);
		float y = oldY - (oldY - endY)*(1 - (endTime - Time.time)/cd);
		this.transform.position = new Vector3(x,y,this.transform.position.z);
	}

	/// <summary>
	/// Switches the sprite and resets per-sprite state: crop, facing side, animation index and
	/// success tween; it also captures the current scale x and world x that SetVisible and
	/// setMyScaleX use later. buttonStat is left as it is.
	/// </summary>
	public void setType(int type){
		this.type = type;
		isJudgeSuccesZoom = false;
		setUVPosition(0);
		oldScaleX = this.transform.localScale.x;
		oldPositionX = this.transform.position.x;
		nowAnimationIndex = 0;
		xScaleFloat = 1;
		isBack = false;
		this.noNeedStop = false;
	}
	

	
	/// <summary>
	/// Changes the crop and redraws the current frame; setType undoes it.
	/// </summary>
	public void setSpectionUV(float xScaleFloat,bool isBack = false){
		this.xScaleFloat = xScaleFloat;
		this.isBack = isBack;
		setUVPosition(nowAnimationIndex);
	}

	//不改变本身的各项属性
	public void justChangeType(int type,int funType){
		this.type = type;
		this.funType = funType;
		if(funType == FUN_TYPE_IMG){
			nowAnimationIndex = 0;
		}
		setUVPosition(nowAnimationIndex);
	}
	
	public void setType(int type,int funType){
		this.funType = funType;
		setType(type);
	}

	/// <summary>
	/// Leaving the dead state always returns to FREE and redraws row 0.
	/// </summary>
	public void setDead(bool isDead){
		this.isDead = isDead;
		this.buttonStat = isDead? BUTTON_STAT_DEAD : BUTTON_STAT_FREE;
		ChangeShow();
	}

	/// <summary>
	/// The redraw goes through ChangeShow, so the new facing takes effect on the image row for the
	/// current button state.
	/// </summary>
	public void SetFaceLeft(bool isFaceLeft){
		this.isFaceLeft = isFaceLeft;
		this.ChangeShow();
	}
	
	/// <summary>
	/// For an animation index above 0, looks for the strip whose frame range holds the index and
	/// offsets by (width + 2) per frame. Example: type 0, index 3 gives minX 206 + 130 * 3 = 596
	/// and maxX 724, with y from 104 to 232. If no strip matches, every value stays 0. Index 0 uses
	/// row 0 directly, and other funTypes use imgUv rows.
	/// </summary>
	private void setUVPosition(int index){

		float minX = 0;
		float miny = 0;
		float maxX = 0;
		float maxy = 0;
		float materialIndex = 0;
		
		float allWidth = 0;
		
		if(funType == FUN_TYPE_ANIMATION && index != 0){
			for(int z=1;z<8;z++){
				if(index >= imgMoveUv[type,z,2] && index <= imgMoveUv[type,z,3]){
					allWidth = imgMoveUv[type,0,2] - imgMoveUv[type,0,0];
					minX = imgMoveUv[type,z,0] + (allWidth + 2)*(index - imgMoveUv[type,z,2]);
					miny = imgMoveUv[type,z,1];
					maxX = imgMoveUv[type,z,0] + (index - imgMoveUv[type,z,2])*(allWidth + 2) + allWidth;
					maxy = imgMoveUv[type,z,1] + imgMoveUv[type,0,3] - imgMoveUv[type,0,1];
					materialIndex = imgMoveUv[type,z,4];
					break;
				}
			}
			
		} else if(funType == FUN_TYPE_ANIMATION){
			minX = imgMoveUv[type,index,0];
			miny = imgMoveUv[type,index,1];
			maxX = imgMoveUv[type,index,2];
			maxy = imgMoveUv[type,index,3];
			materialIndex = imgMoveUv[type,index,4];
		} else {
			
			minX = imgUv[type,index,0];
			miny = imgUv[type,index,1];
			maxX = imgUv[type,index,2];
			maxy = imgUv[type,index,3];
			materialIndex = imgUv[type,index,4];
		}

		if(materialIndex != nowTextureIndex){
			nowTextureIndex = (int)materialIndex;
			this.renderer.sharedMaterials = new Material[]{myMaters[nowTextureIndex]};
		}
		isWitch = !isWitch;

		Mesh msNow = isWitch? mesh1 : mesh2;
		// Pixel coordinates become UVs by dividing by 2048, with y flipped. Cropping example: minX
		// 0, maxX 100, xScaleFloat 0.3 spans u pixels 70 to 100, or 0 to 30 when isBack is set.
		vertices0.Set(( maxX - (maxX - minX)*(isBack? 1 : xScaleFloat))/2048, (2048-maxy)/2048);
		vertices1.Set(( maxX - (maxX - minX)*(isBack? 1 : xScaleFloat))/2048, (2048-miny)/2048);
		vertices2.Set(( maxX - (maxX - minX)*(isBack? 1-xScaleFloat : 0))/2048, (2048-maxy)/2048);
		vertices3.Set(( maxX - (maxX - minX)*(isBack? 1-xScaleFloat : 0))/2048, (2048-miny)/2048);
		
		Vector2[] uvx = msNow.uv;

		// Only UV slots 6, 7, 10 and 11 are rewritten, so the mesh needs at least 12 UVs. Swapping
		// left and right corners mirrors the image when it is not facing left.
		uvx[11] = isFaceLeft? vertices1 : vertices3;
		uvx[10] = isFaceLeft? vertices3 : vertices1;
		uvx[7] = isFaceLeft? vertices0 : vertices2;
		uvx[6] = isFaceLeft? vertices2 : vertices0;

		msNow.uv = uvx;
		nowMf.mesh = msNow;
	}

	/// <summary>
	/// Hiding moves the object to world x = -50; showing puts it back at the x captured by the last
	/// setType.
	/// </summary>
	public void SetVisible(bool isVisible){

		if(isVisible){
			this.transform.position = new Vector3(oldPositionX,this.transform.position.y , this.transform.position.z);
		} else {
			this.transform.position = new Vector3(-50, this.transform.position.y, this.transform.position.z);
		}
	}

	/// <summary>
	/// Divides the target scale by the parent's local scale so the two multiply to the given
	/// values. Example: a target of 2 under a parent scaled 4 gives a local scale of 0.5.
	/// </summary>
	public void backToOldScale(float scaleX,float scaleY,float localPositionZ){
		this.transform.localScale = new Vector3(scaleX/this.transform.parent.localScale.x, scaleY/this.transform.parent.localScale.y, this.transform.localScale.z);
		this.transform.localPosition = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y,localPositionZ);
	}
}
