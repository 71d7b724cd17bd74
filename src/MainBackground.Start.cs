/*
 * Start runs once when the component starts and builds the whole play screen for one level in a
 * single pass. It first fixes camera, frame-rate and device flags, seeds Random from the clock,
 * and links six two-point Roads. It then creates every display piece through AddUIMainShow,
 * CreateNumberShowCon and CreateOneTrimEffect, parenting pieces so groups can be moved or hidden
 * together. It reads this level's map choices and monster list from prefs keyed by userStr[4],
 * lays out two hidden tiles per board cell, and turns on teach state depending on userStr[6].
 * Finally it reports the level to the Android activity, arms a five-second start wait, and decides
 * whether the level's talk must still play.
 */
using UnityEngine;

public partial class MainBackground : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		nowMf = GetComponent<MeshFilter> ();
		// Both arrays start all zero except their last slot, which is the only one given a
		// starting value here.
		tdShowKeyTo = new int[4];
		tdShowKeyTo [3] = 3;
		destoryShow = new int[4];
		destoryShow [3] = 23;
		getToolChance = new int[6];
		getThingLevel = new int[4];
		deleteHaveCombox = false;
		// The board is 9 columns by 8 rows, 72 cells; the tile loop and the canTouch_teach array
		// near the end take their sizes from these two fields, so both must be set before that
		// loop.
		tdBoardHeight = 8;
		tdBoardWidth = 9;
		loadTrimImgUV ();
		// All four tool counts start at 999, and these are the values toolsNumber shows when the
		// tool buttons are built below.
		for (int i=0; i<4; i++) {
			toolsleftNumbers [i] = 999;
		}
		// The seed text is day, hour, minute, second and millisecond joined with no padding; for
		// day 7 at 13:05:09.042 it is "7135942". Up to eleven digits can result, so it is parsed
		// as a long and then cast to int, where values above int.MaxValue wrap in the default
		// unchecked cast.
		string nameStr = System.DateTime.Now.Day.ToString ();
		nameStr += System.DateTime.Now.Hour.ToString ();
		nameStr += System.DateTime.Now.Minute.ToString ();
		nameStr += System.DateTime.Now.Second.ToString ();
		nameStr += System.DateTime.Now.Millisecond.ToString ();
		// Four x,y pairs at even and odd indexes; the attack-number loop reads pairs 0 to 2 and
		// places each readout 0.7 below its pair's y.
		middleButtonPosition = new float[8]{-6f, 11.975f, -1.7f, 11.975f, 3f, 11.975f, 5f, 11.975f};
		// Even indexes hold x as getW_720(value) - 9 and odd indexes hold y as 24 -
		// getH_1280(value), so the y argument counts downward from 24; tool button i later reads
		// indexes 2i and 2i+1.
		toolButtonShowPosition [0] = getW_720 (311) - 9;
		toolButtonShowPosition [2] = getW_720 (424) - 9;
		toolButtonShowPosition [4] = getW_720 (544) - 9;
		toolButtonShowPosition [6] = getW_720 (662) - 9;
		toolButtonShowPosition [1] = 24 - getH_1280 (496);
		toolButtonShowPosition [3] = 24 - getH_1280 (495);
		toolButtonShowPosition [5] = 24 - getH_1280 (496);
		toolButtonShowPosition [7] = 24 - getH_1280 (495);
		// Same even-x, odd-y layout as toolButtonShowPosition.
		petLevelShowPosition [0] = -5.9f;
		petLevelShowPosition [2] = -1.5f;
		petLevelShowPosition [4] = 3f;
		petLevelShowPosition [6] = 5f;
		petLevelShowPosition [1] = 9.975f;
		petLevelShowPosition [3] = 9.975f;
		petLevelShowPosition [5] = 9.975f;
		petLevelShowPosition [7] = 9.975f;
		petBloodShowPosition [0] = 1.75f;
		petBloodShowPosition [1] = 9.85f;
		Application.runInBackground = true;
		attackNumber = new float[4];
		// Seeding here means the random map pick further down differs between runs started at
		// different clock values.
		Random.seed = (int)long.Parse (nameStr);
		nowBackground = this;
		// 0.5625 is 9/16, which forces a portrait 9:16 camera aspect whatever the screen shape.
		Camera.main.aspect = 0.5625f;
		Application.targetFrameRate = 60;
		// isWindows is true for any desktop device type, not only Windows.
		if (SystemInfo.deviceType == DeviceType.Desktop) {
			isWindows = true;
		} else {
			isWindows=false;
		}
		monsterBackground = AddUIMainShow (0 ,0, 30, 1, 1, 0, 0);
		myMap = new Map ();
		myMap.CreateNoUseThing ();
		InitTheStr(KEY_SKILL_DATA_1,"0",null,skillData_1);
		InitTheStr(KEY_SKILL_DATA_1_GROW,"0",null,skillData_1_grow);
		ProcessLevelStr ();
		// An empty saved value means no time was stored, so SaveBackGetPowerTime(-1) is called.
		// Otherwise the text must parse as a double, or double.Parse throws and Start stops here
		// with everything below unbuilt.
		string lastGetPowerTimeStr = ReadJustPrefsStr (KEY_LAST_POWER);
		if (lastGetPowerTimeStr.Length < 1) {
			SaveBackGetPowerTime (-1);
		} else {
			lastGetPowerTime = double.Parse (lastGetPowerTimeStr);
		}
		tdCenterPositionY = 1;
		// Six Roads are built as three pairs, and each head field gets exactly one next node
		// through addNextRoad. The first three run from left x (-6, -4, -7) to x 39, and the _2
		// set runs from right x (5, 2, 5) to x -9, each at slightly shifted heights.
		firstRoad = new Road (-6, 18.5f , 0.5f);
		Road nowRoad = firstRoad;
		Road newRoad = new Road (39, 19, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		secondRoad = new Road (-4, 16.3f, 0.5f);
		nowRoad = secondRoad;
		newRoad = new Road (39, 16, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		thirdRoad = new Road (-7, 14, 0.5f);
		nowRoad = thirdRoad;
		newRoad = new Road (39, 13, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		firstRoad_2 = new Road (5, 18.5f , 0.5f);
		nowRoad = firstRoad_2;
		newRoad = new Road (-9, 19, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		secondRoad_2 = new Road (2, 15.3f, 0.5f);
		nowRoad = secondRoad_2;
		newRoad = new Road (-9, 16, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		thirdRoad_2 = new Road (5, 13.5f, 0.5f);
		nowRoad = thirdRoad_2;
		newRoad = new Road (-9, 13, 0.5f);
		nowRoad.addNextRoad (newRoad);
		nowRoad = newRoad;
		CreateSkillEffectShow ();
		RemoveSkillEffectShow ();
		lastCreateMonsterTime = Time.time;
		
		// tdShow
		UnityEngine.Vector3 aPosition = new UnityEngine.Vector3 (8.5f, -3.5f, 30);
		GameObject tdPicShow = (GameObject)Instantiate (tdShowPrefab, aPosition, tdShowPrefab.transform.rotation);
		// getScore and otherScore are twins placed at x -6 and x 5; both are zeroed and hidden.
		getScore = CreateNumberShowCon (0 - 6, 9, -10, 5, 2, 7, 5);
		getScore.SetNumber (0);
		getScore.setActive (false); 
		otherScore = CreateNumberShowCon (0 + 5, 9, -10, 5, 2, 7, 5);
		otherScore.SetNumber (0);
		otherScore.setActive (false);

		isMyTurn = true;
		timeToFight = true;
		timeIHave = 5;
		nowWinState = 0;
		xOffset_firstPosition = 0;
		xOffset_fristPosition_real = 0;
		
		// The score readout is parented to its background after both exist, so moving
		// addScoreBackground carries the number with it. Both start parked at -30,-30.
		addScoreShow = CreateNumberShowCon (-30, -30, -1, 3, 1, 7, 4);
		addScoreBackground = AddUIMainShow (-30, -30, 0, 1f, 0.3f, 0, 0);
		addScoreShow.SetParent (addScoreBackground.transform);
		
		UIMainShow targetUI = null;
		
		// Old start cover: goal row i sits i * getH_1280(65) below the first row, and every row is
		// placed relative to tempYPosition, so that field must already hold its value when Start
		// gets here.
		allCover = AddUIMainShow (0, 8, -29.5f, 18, 36, 96, 0);
		startCoverBack = AddUIMainShow (0, tempYPosition, -30, getW_720 (720), getH_1280 (318), 93, 0);
		targetUI = AddUIMainShow (0, tempYPosition + getH_1280 (95), -31, getW_720 (264), getH_1280 (52), 88, 0);
		targetUI.transform.parent = startCoverBack.transform;
		// Both goal rows come from one loop. number_1_cover uses slots i and i+2, so it needs at
		// least four entries, and the i+2 readout starts hidden.
		for (int i=0; i<2; i++) {
			targetUI = AddUIMainShow (0 - getW_720 (150), tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31, getW_720 (59), getH_1280 (59), 14, 0);
			targetUI.transform.parent = startCoverBack.transform;
			// Each icon is parented to its own frame rather than to the cover, so it follows that
			// frame.
			showLog_cover [i] = AddUIMainShow (0 - getW_720 (150), tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31.1f, getW_720 (59), getH_1280 (59), 73 + i, 0);
			showLog_cover [i].transform.parent = targetUI.transform;
			showCondition_cover [i] = AddUIMainShow (0, tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31.1f, getW_720 (264), getH_1280 (52), 89 + i, 0);
			showCondition_cover [i].transform.parent = startCoverBack.transform;
			deleteBow_cover [i] = AddUIMainShow (0 + getW_720 (38), tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31.2f, getW_720 (40), getH_1280 (40), 79, 0);
			deleteBow_cover [i].transform.parent = startCoverBack.transform;
			deleteBow_cover [i].gameObject.SetActive (false);
			number_1_cover [i] = CreateNumberShowCon (0 - getW_720 (44), tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31.2f, getW_720 (90), getH (35), 17, 4);
			number_1_cover [i].SetParent (startCoverBack.transform);
			number_1_cover [i].notShowZero = true;
			number_1_cover [i].SetMustCenter (true, getW_720 (90));
			number_1_cover [i].SetNumber (3);
			number_1_cover [i + 2] = CreateNumberShowCon (0 - getW_720 (94), tempYPosition + getH_1280 (50) - i * getH_1280 (65), -31.2f, getW_720 (45), getH (35), 17, 2);
			number_1_cover [i + 2].SetParent (startCoverBack.transform);
			number_1_cover [i + 2].notShowZero = true;
			number_1_cover [i + 2].SetMustCenter (true, getW_720 (45));
			number_1_cover [i + 2].SetNumber (3);
			number_1_cover [i + 2].setActive (false);
		}

		//start back cover new:
		startCoverBack_new = AddUIMainShow (0, tempYPosition, -30, getW_720 (720), getH_1280 (820), 195, 0);
		targetUI = AddUIMainShow (0, tempYPosition + getH_1280 (194), -31, getW_720 (278), getH_1280 (46), 205, 0);
		targetUI.transform.parent = startCoverBack_new.transform;
		targetUI = AddUIMainShow (getW_720 (190), tempYPosition - getH_1280 (370), -31, getW_720 (95), getH_1280 (25), 114, 0);
		targetUI.transform.parent = startCoverBack_new.transform;
		targetUI = AddUIMainShow (0, tempYPosition + getH_1280 (352), -31, getW_720 (84), getH_1280 (44), 216, 0);
		targetUI.transform.parent = startCoverBack_new.transform;
		targetUI = AddUIMainShow (0, tempYPosition - getH_1280 (14), -31, getW_720 (181), getH_1280 (39), 228, 0);
		targetUI.transform.parent = startCoverBack_new.transform;
		for (int i=0; i<2; i++) {
			targetUI = AddUIMainShow (0 - getW_720 (221), tempYPosition - getH_1280 (172) - i * getH_1280 (90), -31, getW_720 (59), getH_1280 (59), 14, 0);
			targetUI.transform.parent = startCoverBack_new.transform;
			showLog_cover_new [i] = AddUIMainShow (0 - getW_720 (221), tempYPosition - getH_1280 (172) - i * getH_1280 (90), -31.1f, getW_720 (59), getH_1280 (59), 73 + i, 0);
			showLog_cover_new [i].transform.parent = targetUI.transform;
			showCondition_cover_new [i] = AddUIMainShow (0 + getW_720 (20), tempYPosition - getH_1280 (172) - i * getH_1280 (90), -31.1f, getW_720 (420), getH_1280 (52), 89 + i, 0);
			showCondition_cover_new [i].transform.parent = startCoverBack_new.transform;
		}
		//the combo
		UIMainShow backShow;
		// The combo group is built around x 3, y 14, with every part parented to comboxShow.
		// Setting Transform.parent keeps world position, so the later move of comboxShow to (-3,
		// 7, -22) shifts every part by (-6, -7, -9) and keeps their layout.
		comboxShow = AddUIMainShow (3, 14f, -13, 0, 0, 6, 0);
		// This bar's x reads comboxShow's current localScale, so it must be computed after
		// comboxShow exists and before anything rescales it.
		backShow = AddUIMainShow (1.5f - comboxShow.transform.localScale.x / 2 + EditUnityUI.getW (332.5f), 14, -12.9f, EditUnityUI.getW (665), EditUnityUI.getH (94), 76, 0);
		backShow.transform.parent = comboxShow.transform;
		comboxTimes_back = AddUIMainShow (3 + getW (-26), 14, -13, 1, 1, 7, 0);
		comboxTimes_back.transform.parent = comboxShow.transform;
		comboxTimes_back.SetOldZoomScale ();
		comboxTimes = CreateNumberShowCon (3 + getW (-26), 14, -14, 1.5f, 1.5f, 12, 2);
		comboxTimes.SetParent (comboxTimes_back.transform);
		comboxTimes.notShowZero = true;
		comboxTimes.SetNumber (1);
		comboxPercent_back = AddUIMainShow (3 + getW (94), 13.7f, -13, 0, 0, 7, 0);
		comboxPercent_back.transform.parent = comboxShow.transform;
		comboxPercent_back.SetOldZoomScale ();
		comboxPercent = CreateNumberShowCon (3 + getW (94), 13.7f, -14, 2.5f, 1.5f, 16, 3);
		comboxPercent.SetParent (comboxPercent_back.transform);
		comboxPercent.notShowZero = true;
		comboxPercent.SetNumber (140);
		
		comboxShow.gameObject.SetActive (false);
		comboxShow.transform.position=new Vector3(-3,7,-22);

		
		chooseSoldierBack_1 = AddUIMainShow (0, 10.575f, -20.1f, 18, 5.7f, 11, 0);
		backShow = AddUIMainShow (0, 24 - getH_1280 (91) / 2, -5, getW_720 (720), getH_1280 (91), 147, 0);
		// For each goal i, every element is shifted by i * getW_720(86) in x and parented to
		// background_condition[i]. time_condition uses slots i, i+2 and i+4, so it needs six
		// entries.
		for (int i=0; i<2; i++) {
			background_condition [i] = AddUIMainShow (getW_720 (250) - 9 + i * getW_720 (86), 24 - getH_1280 (24), -6, getW_720 (59), getH_1280 (59), 14, 0);
			targetUI = AddUIMainShow (getW_720 (250) - 9 + i * getW_720 (86), 24 - getH_1280 (50), -6.1f, getW_720 (63), getH_1280 (30), 146, 0);
			targetUI.transform.parent = background_condition [i].transform;
			log_condition [i] = AddUIMainShow (getW_720 (250) - 9 + i * getW_720 (86), 24 - getH_1280 (24), -6.1f, getW_720 (59), getH_1280 (59), 73 + i, 0);
			log_condition [i].transform.parent = background_condition [i].transform;
			number_condition [i] = CreateNumberShowCon (getW_720 (250) - 9 + i * getW_720 (86), 24 - getH_1280 (50), -6.2f, getW_720 (40), getH_1280 (22), 17, 2);
			number_condition [i].SetParent (background_condition [i].transform);
			number_condition [i].notShowZero = true;
			number_condition [i].SetMustCenter (true, getW_720 (40));
			number_condition [i].SetNumber (i);
			star_condition [i] = AddUIMainShow (getW_720 (290) - 9 + i * getW_720 (86), 24 - getH_1280 (27), -6.3f, getW_720 (33), getH_1280 (30), 75, 0);
			star_condition [i].transform.parent = background_condition [i].transform;
			time_condition [i] = CreateNumberShowCon (getW_720 (230) - 9 + i * getW_720 (86), 24 - getH_1280 (50), -6.2f, getW_720 (33), getH_1280 (18), 17, 2);
			time_condition [i].SetParent (background_condition [i].transform);
			time_condition [i].SetNumber (i);
			time_condition [i + 2] = CreateNumberShowCon (getW_720 (269) - 9 + i * getW_720 (86), 24 - getH_1280 (50), -6.2f, getW_720 (33), getH_1280 (18), 17, 2);
			time_condition [i + 2].SetParent (background_condition [i].transform);
			time_condition [i + 2].SetNumber (i);
			time_condition [i + 4] = CreateNumberShowCon (getW_720 (250) - 9 + i * getW_720 (86), 24 - getH_1280 (50), -6.2f, getW_720 (18), getH_1280 (20), 14, 1);
			time_condition [i + 4].SetParent (background_condition [i].transform);
			time_condition [i + 4].SetNumber (2);
		}
		petHeadShow = AddUIMainShow (getW_720 (89) - 9, 24 - getH_1280 (523), -20, getW_720 (142), getH_1280 (149), 24, 0);

		// Each tool's blast effect is moved to z -20.6, just in front of its button at -20.5,
		// before it is parented. The count readout sits getW_720(15) right of the button and
		// getH_1280(30) below it.
		for (int i = 0; i < 4; i++) {
			toolsButton [i] = AddUIMainShow (toolButtonShowPosition [i * 2], toolButtonShowPosition [i * 2 + 1], -20.5f, getW_720 (68), getH_1280 (68), 18 + i, 1);
			toolsBombShow [i] = CreateOneTrimEffect (toolButtonShowPosition [i * 2], toolButtonShowPosition [i * 2 + 1], 149, 3, null, false, getH_1280 (90), true);
			toolsBombShow [i].SetChangeImgCd(0.088f);
			toolsBombShow [i].transform.position = new UnityEngine.Vector3 (toolsBombShow [i].transform.position.x, toolsBombShow [i].transform.position.y, -20.6f);
			toolsBombShow [i].transform.parent = toolsButton [i].transform;
			toolsNumber [i] = CreateNumberShowCon (toolButtonShowPosition [i * 2] + getW_720 (15), toolButtonShowPosition [i * 2 + 1] - getH_1280 (30), -21, getW_720 (80), getH_1280 (40), 17, 3);
			toolsNumber [i].notShowZero = true;
			toolsNumber [i].SetMustCenter (true, getW_720 (80));
			toolsNumber [i].SetNumber (toolsleftNumbers[i]);
			toolsNumber [i].SetParent (toolsButton [i].transform);
		}
		// Both hint panels start inactive and are children of tool buttons 0 and 1, so hiding
		// either button also hides its hint.
		toolHint_destory = AddUIMainShow (0, 24 - getH_1280 (395), -20.6f, getW_720(640), getH_1280(121), 176, 0);
		toolHint_destory.transform.parent = toolsButton [0].transform;
		toolHint_destory.gameObject.SetActive (false);
		toolHint_hammer = AddUIMainShow (0, 24 - getH_1280 (395), -20.6f, getW_720(640), getH_1280(121), 177, 0);
		toolHint_hammer.transform.parent = toolsButton [1].transform;
		toolHint_hammer.gameObject.SetActive (false);

		AddUIMainShow (8.5f, 23.35f, -10.1f, EditUnityUI.getW (59), EditUnityUI.getH (59), 14, 0);
		AddUIMainShow (8.5f, 23.35f, -10.2f, EditUnityUI.getW (59), EditUnityUI.getH (59), 70, 0);
		
		bossStar = AddUIMainShow (7.75f, 23.35f, -10.3f, getW_720 (33), getH_1280 (30), 75, 0);
		
		bossBloodBack = AddUIMainShow (bossBloodPositionX, 23.35f, -9.9f, 7, 0.6f, 9, 0);
		bossBloodShow = AddUIMainShow (bossBloodPositionX, 23.35f, -10f, 7, 0.6f, 10, 0);
		petBloodBack = AddUIMainShow (1.75f, 9.85f, -20.2f, petBloodScaleX, petBloodScaleY, 23, 0);
		petBloodShow [0] = AddUIMainShow (1.75f, 9.85f, -20.3f, petBloodScaleX, petBloodScaleY, 4, 0);
		// Three soldier slots: the choose effects and monster2times start far off-screen at -100
		// or -300, while attackNumberShows sit under the first three middleButtonPosition pairs
		// and start hidden.
		for(int i=0;i<3;i++)
		{
			chooseSoldierShow[i]=CreateOneTrimEffect (-100, -100, 689, 3, null, false, 2f, true);
			chooseSoldierBottom[i] = CreateOneTrimEffect (-100, -100, 681, 3, null, false, 5f, true);
			attackNumberShows [i] = CreateNumberShowCon (middleButtonPosition[i*2], middleButtonPosition[i*2+1] - 0.7f, -11, 4, 1, 13, 6);
			attackNumberShows [i].notShowZero = true;
			attackNumberShows [i].setActive (false);
			monster2times[i] = CreateNumberShowCon (-300, -300, 11, 2, 3, 13, 1);
		}
		
		deleteCountShow = CreateNumberShowCon (-6, 10, -20, 4, 1.5f, 7, 2);
		deleteOtherTimesShow = CreateNumberShowCon (-1, 10, -20, 4, 1.5f, 3, 2);
		deleteOtherCountShow = CreateNumberShowCon (4, 10, -20, 5, 1.5f, 5, 3);
		deleteCountShow.setActive (false);
		deleteOtherTimesShow.setActive (false);
		deleteOtherCountShow.setActive (false);
		turnStartTime_turn = Time.time;
		numberShow_1 = CreateNumberShowCon (-2.5f, 22.5f, 0, 2f, 2f, 5, 2);
		numberShow_2 = CreateNumberShowCon (0, 22.5f, 0, 2f, 2f, 3, 2);
		numberShow_3 = CreateNumberShowCon (2.5f, 22.5f, 0, 2f, 2f, 5, 2);
		numberShow_1.setActive (false);  
		numberShow_2.setActive (false);  
		numberShow_3.setActive (false);  
		numberShow_1.notShowZero = true;
		numberShow_2.notShowZero = true;
		numberShow_3.notShowZero = true;
		mySoldierCount = CreateNumberShowCon (4.5f, 22.5f, 0, 2f, 2f, 5, 2);
		otherSoldierCount = CreateNumberShowCon (7f, 22.5f, 0, 2f, 2f, 3, 2);
		mySoldierCount.setActive (false);  
		otherSoldierCount.setActive (false);  
		mySoldierCount.notShowZero = true;
		otherSoldierCount.notShowZero = true;
		mySoldierCount.SetNumber (0);
		otherSoldierCount.SetNumber (0);
		togherTimeLeft_turn = CreateNumberShowCon (-7, 22.5f, 0, 2f, 2f, 5, 3);
		togherTimeLeft_turn.setActive (false);
		fightTimeLeft_turn = CreateNumberShowCon (-4, 22.5f, 0, 2f, 2f, 3, 2);
		fightTimeLeft_turn.setActive (false);
		fightTimeLeft_turn.SetNumber (0);
		
		nowSetButton = AddUIMainShow (EditUnityUI.getP_X (41), EditUnityUI.getP_Y (41), -23, EditUnityUI.getW (109), EditUnityUI.getH (104), 148, 1);
		nowLevelNumber = CreateNumberShowCon (EditUnityUI.getP_X (107), EditUnityUI.getP_Y (30), -23, EditUnityUI.getW (44), EditUnityUI.getH (30), 20, 3);
		nowLevelNumber.notShowZero = true;
		nowLevelNumber.SetMustCenter (true, EditUnityUI.getW (44));
		// The level is shown as userStr[4] + 1, the same value that is later sent to the Android
		// side as levelId.
		nowLevelNumber.SetNumber (userStr [4] + 1);
		// allFreeze is parked at x -300 rather than deactivated.
		allFreeze = AddUIMainShow (-300, 2.7f, -36, 18, 21.625f, 51, 0);
		// Every settings piece is parented to main_set, and the five buttons are appended to
		// buttonLists_set in the order out, retry, voice, music, play, so index 0 is out_set and
		// index 4 is play_set.
		main_set = AddUIMainShow (0, EditUnityUI.getP_Y (640), -37.9f, 18, 32, 48, 0);
		UIMainShow back_set = AddUIMainShow (EditUnityUI.getP_X (390), EditUnityUI.getP_Y (518), -38, EditUnityUI.getW (505), EditUnityUI.getH (577), 52, 0);
		back_set.transform.parent = main_set.transform;
		out_set = AddUIMainShow (EditUnityUI.getP_X (276), EditUnityUI.getP_Y (328), -38.1f, EditUnityUI.getW (123), EditUnityUI.getH (127), 59, 0);
		out_set.transform.parent = main_set.transform;
		buttonLists_set.Add (out_set);
		retry_set = AddUIMainShow (EditUnityUI.getP_X (413), EditUnityUI.getP_Y (329), -38.1f, EditUnityUI.getW (103), EditUnityUI.getH (110), 63, 0);
		retry_set.transform.parent = main_set.transform;
		buttonLists_set.Add (retry_set);
		voice_set = AddUIMainShow (EditUnityUI.getP_X (520), EditUnityUI.getP_Y (384), -38.1f, EditUnityUI.getW (93), EditUnityUI.getH (94), 55, 0);
		voice_set.transform.parent = main_set.transform;
		buttonLists_set.Add (voice_set);
		music_set = AddUIMainShow (EditUnityUI.getP_X (568), EditUnityUI.getP_Y (506), -38.1f, EditUnityUI.getW (79), EditUnityUI.getH (86), 67, 0);
		music_set.transform.parent = main_set.transform;
		buttonLists_set.Add (music_set);
		play_set = AddUIMainShow (EditUnityUI.getP_X (371), EditUnityUI.getP_Y (534), -38.1f, EditUnityUI.getW (217), EditUnityUI.getH (228), 53, 0);
		play_set.transform.parent = main_set.transform;
		buttonLists_set.Add (play_set);
		
		// This runs only after all five settings buttons exist and are in buttonLists_set.
		NowIsSet (false);
		mapWordShow = AddUIMainShow (0, 16.6f, 20.9f, 18, 14.8f, 100, 0);
		
		LoadAudio ();
		

		
		showFPS = CreateNumberShowCon (0, 22.5f, -30, 2f, 2f, 5, 2);
		// Each entry of numberContain is cast to WordMoney, so that list must hold only WordMoney
		// objects. Each renderer is switched on before the whole counter is hidden.
		for (int i=0; i<showFPS.numberContain.Count; i++) {
			(((WordMoney)showFPS.numberContain [i]).GetComponent ("Renderer") as Renderer).enabled = true;
		}
		showFPS.setActive (false);
		showFPS.SetNumber (0);

		myUi = CreateNoEditUnityUI ();
		SetResourceRecycle ();
		nowLevelData = new LevelData ();
		// Saved map choices for this level are indexes separated by '_'. Random.Range with int
		// bounds excludes the upper bound, so for "3_7_12" temp is 0, 1 or 2, and mapIndex becomes
		// 3, 7 or 12 with equal odds. Every piece must parse as an int. With empty text, mapIndex
		// keeps LevelData's default.
		string wordIndex = ReadPlayerPrefsStr (KEY_LEVEL_MAP + userStr [4], false);
		if (wordIndex.Length > 0) {
			string[] wordZhe = wordIndex.Split ('_');
			int temp = Random.Range (0, wordZhe.Length);
			nowLevelData.mapIndex = int.Parse (wordZhe [temp]);
		}
		
		
		// Monster entries are separated by ','. Empty pieces are dropped, so "a,,b," yields a and
		// b in that order, and an empty string yields an empty list.
		string monsterStr = ReadPlayerPrefsStr (KEY_LEVEL_MONSTER + userStr [4], false);
		string[] monsterZhe = monsterStr.Split (',');
		for (int i=0; i<monsterZhe.Length; i++) {
			if (monsterZhe [i].Length > 0) {
				nowLevelData.sordierLists.Add (monsterZhe [i]);	
			}
		}
		nowWinState = 0;

		// isWaitingStart stays false while the pet, step and tile setup below runs, and is set
		// true only once the start delay is armed.
		isWaitingStart = false;
		myUi.winState = 0;
		
		createFirstPet ();
		judgeStep ();
		judgeSetTd ();
		// Teach state is on whenever userStr[6] is below 36. A nonzero value under 36 starts at
		// teachIndex_teach 40. Zero alone also turns on the special show and, further down, sets
		// the tool counts to 1, 3, 1, 1.
		if(userStr[6]<36){
			isTeach=true;
			if(userStr[6]!=0){
				teachIndex_teach=40;
			}
		}
		if(userStr[6]==0){
			isHaveSpecialShow_main=true;
		}
		TdShow aShow = null;
		// The loop walks the board column by column: cell (i,j) is entry i * tdBoardHeight + j in
		// each list, so column 2, row 5 is entry 21. Each cell gets an inactive fog tile at z
		// -12.6 and an inactive not-use tile at z 23. The two teach covers are added only if
		// isTeach is already decided, so that check must stay before this loop.
		for (int i = 0; i<tdBoardWidth; i++) {
			for (int j = 0; j<tdBoardHeight; j++) {
				aShow = CreateOneTdShowFromPrefab (i * tdScaleX + tdStartPositionX, tdStartPositionY - j * tdScaleY, -12.6f, 318, 0, tdScaleY);
				tdFogShowLists.Add (aShow);
				aShow.gameObject.SetActive (false);
				aShow = CreateOneTdShowFromPrefab (i * tdScaleX + tdStartPositionX, tdStartPositionY - j * tdScaleY, 23f, 318, 0, tdScaleY);
				tdNotUseShowLists.Add (aShow);
				aShow.gameObject.SetActive (false);
				aShow.notActive=true;
				if(isTeach){
					targetUI = AddUIMainShow (i * tdScaleX + tdStartPositionX, tdStartPositionY - j * tdScaleY, -14f, tdScaleX, tdScaleY, 158, 0);
					targetUI.gameObject.SetActive (false);
					notShowzCoverLists.Add (targetUI);
					targetUI = AddUIMainShow (i * tdScaleX + tdStartPositionX, tdStartPositionY - j * tdScaleY, 22.1f, tdScaleX, tdScaleY, 181, 0);
					targetUI.gameObject.SetActive (false);
					highDownCoverLists.Add (targetUI);
				}
			}
			
		}
		if (isTeach) {
			// One entry per board cell, 72 for the 9 by 8 board, all zero at creation.
			canTouch_teach = new int[tdBoardWidth * tdBoardHeight];

			int[] showTemp__teach=new int[]{0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				0, 1, 2, 3,
				0, 1, 2, 3, 
				0, 1, 2, 3, 
				2, 1, 2, 3,
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 
				0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3};
			// Array assignment shares the array rather than copying it, so later writes through
			// teachJewelGet_teach change this same table.
			teachJewelGet_teach=showTemp__teach;
			
			// The hand and its animated effect start parked at x 300. The effect is pinned at z
			// -27.9, just in front of the hand at -28, before it is parented.
			handUI = AddUIMainShow (300, 0, -28, getW_720(184), getH_1280(197), 5, 3);

			TrimEffectTran handEffect = CreateOneTrimEffect (300, 0, 783, 3, null, false, 2.75f, false);
			handEffect.transform.position = new Vector3 (300, 0, -27.9f);
			handEffect.transform.parent = handUI.transform;
			handEffect.SetChangeImgCd(0.088f);
			// Each cover is two identical stacked pieces, with the second parented to the first,
			// so the pair moves and toggles as one.
			halfCover_teach = AddUIMainShow (0, 17, -25, 24, 16, 158, 0);
			targetUI = AddUIMainShow (0, 17, -25, 24, 16, 158, 0);
			targetUI.transform.parent = halfCover_teach.transform;
			allCover_teach = AddUIMainShow (0, 8, -25, 24, 32, 158, 0);
			targetUI = AddUIMainShow (0, 8, -25, 24, 32, 158, 0);
			targetUI.transform.parent = allCover_teach.transform;
			if(userStr[6]==0){
				for(int i=0;i<4;i++){
					userToolNumber [i] = 1;
				}
				userToolNumber [1] = 3;
			}
		}
		// This runs after both tile lists and the teach covers are filled.
		judgeSetFog ();
		// The Android class and current activity are fetched once and kept in cls and ddd; later
		// calls reuse them while cls is non-null. A desktop has no activity to call.
		if (!isWindows) {
		if (cls == null) {
			cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
		}

		// levelId is set as a static int on the activity's class before DoLevel is called, so the
		// Java side already sees the new level when DoLevel runs.
		ddd.SetStatic<int>("levelId", userStr[4]+1);
		ddd.Call("DoLevel");
		}
		intTheCondition ();
		// The start wait ends five seconds of game time after this point.
		startGameTime=Time.time+5;
		isWaitingStart=true;
		// startCoverBack turns a quarter turn about the z axis around a pivot at x -9 on its lower
		// edge (tempYPosition minus half of getH_1280(318)). startCoverBack_new is pushed to x
		// 300, out of view.
		startCoverBack.transform.RotateAround(new Vector3(-9,tempYPosition-getH_1280(318)/2,startCoverBack.transform.position.z),Vector3.back,0-90);
		startCoverBack_new.transform.position=new Vector3(300,startCoverBack_new.transform.position.y,startCoverBack_new.transform.position.z);
		// Only when userStr[6] was zero: a dark backing plus two panels that start at x -18 and x
		// 18. The upper panel is sent toward x 0 over 0.7, and the text starts empty with its time
		// stamp one second ahead.
		if (isHaveSpecialShow_main) {
			heiBack_main = AddUIMainShow (0, 8, -38.5f, 18, 32, 119, 0);
			heiUp_main = AddUIMainShow (-18, 24 - getH_1280 (285), -38.6f, 18, getH_1280 (570), 115, 0);
			heiUp_main.SetMoveToWhere (0, 24 - getH_1280 (285), 0.7f, false);
			startShowSpecialWord ();
			heiDown_main = AddUIMainShow (18, 24 - getH_1280 (830), -38.6f, 18, getH_1280 (520), 116, 0);
			GameObject mainWordObject = AddTextPrefab (-8, 24 - getH_1280 (1090), -38.7f, 0.5f, 0.5f, string.Empty, 1, 1, 1);
			mainWordObject.transform.parent = heiBack_main.transform;
			word_main = mainWordObject.GetComponent ("TextMesh") as TextMesh;
			word_main.anchor = TextAnchor.UpperLeft;
			word_main.alignment = TextAlignment.Left;
			word_main.text = string.Empty;
			isWait_main = true;
		}
		// The talk pieces are built at on-screen coordinates and parented first; the panel is then
		// moved to x 200, carrying its children, while the talk cover starts at x 300.
		cover_myTalk = AddUIMainShow (300, 8, -29.5f, 18, 38, 96, 0);

		back_myTalk = AddUIMainShow (0, 11.5f, -38, getW_720(720), getH_1280(216), 129, 0);
		back_myTalk.SetFaceLeft (false);
		continue_myTalk = AddUIMainShow(7,9.5f,-38.1f,getW(95),getH(25),114,0);
		continue_myTalk.transform.parent=back_myTalk.transform;
		continue_myTalk.SetFaceLeft(true);
		
		headShow_myTalk = AddUIMainShow(-5.75f,13.5f,-38.1f,getW_720(300),getH_1280(300),132,0);
		headShow_myTalk.transform.parent=back_myTalk.transform;
		headShow_myTalk.SetFaceLeft(false);
		
		GameObject talkWordObject = AddTextPrefab (-2.5f, 13.5f, -38.7f, HT_UI_MAIN.wordPix_x, HT_UI_MAIN.wordPix_y, string.Empty, 1, 0.9647059f, 0.5176471f);
		talkWordObject.transform.parent = back_myTalk.transform;
		word_myTalk = talkWordObject.GetComponent ("TextMesh") as TextMesh;
		word_myTalk.anchor = TextAnchor.UpperLeft;
		word_myTalk.alignment = TextAlignment.Left;
		word_myTalk.lineSpacing = HT_UI_MAIN.wordLengthPix;
		
		back_myTalk.transform.position=new Vector3(200,back_myTalk.transform.position.y,back_myTalk.transform.position.z);
		// Only the last decimal digit of this level's levelAlreadyTalk entry decides: 21 gives 1,
		// so there is no wait, and 30 gives 0, so isWait_talk is true. A negative level index
		// skips the array read and always waits.
		if(userStr[4]>=0)
		{
		if (levelAlreadyTalk[userStr[4]]%10 > 0) {
			
			isWait_talk = false;
		} else {
			
			isWait_talk = true;
		}
		}else{
			isWait_talk = true;
		}
		// This runs last, after the teach branch may already have set userToolNumber.
		initToolNumber();
		
	}
}
