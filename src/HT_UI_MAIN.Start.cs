/*
 * Builds the whole main menu in one pass when the scene starts. It first seeds the random
 * generator from the clock and loads saved player data into shared arrays such as userStr, the pet
 * arrays, levelStar and userStarReward. It then creates every panel up front as UIShow,
 * UIMainShow, TrimEffectTran and NumberShowContain objects, each parented under its panel's
 * background, and registers each panel's buttons in a list whose order is fixed here. Level
 * buttons sit on three stacked background segments whose art and layout depend on
 * changeToSecondTree and changeToDarkTree. After construction it selects the main panel, starts
 * audio, refreshes numbers and level locks, resumes the tutorial or restores the scroll position,
 * and may then switch to another panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class HT_UI_MAIN : MonoBehaviour {
	void Start () {
		// The seed string joins day, hour, minute, second and millisecond with no padding; for
		// example day 5 at 14:03:09.250 gives "5"+"14"+"3"+"9"+"250" = "51439250".
		string randomstr = DateTime.Now.Day.ToString();
		randomstr+=DateTime.Now.Hour.ToString();
		randomstr+=DateTime.Now.Minute.ToString();
		randomstr+=DateTime.Now.Second.ToString();
		randomstr+=DateTime.Now.Millisecond.ToString();
		// long.Parse is used because the joined string can reach 11 digits, e.g. "31235959999",
		// which is beyond int range; the cast keeps the low 32 bits in C#'s default unchecked
		// context. Seeding happens here, before the Random.Range draws at the end of Start.
		UnityEngine.Random.seed= (int)(long.Parse(randomstr));
		
		// The static-style handle to this instance is set before any builder below runs, so code
		// reached from those builders can already see it.
		nowHT_UI=this;
		isGoToTheLevel=true;
		// Trim image UV data is loaded before the first CreateOneTrimEffect call further down.
		MainBackground.loadTrimImgUV();
		//手机持续运行 防止休眠
		Application.runInBackground=true;
		Application.targetFrameRate=60;
		// 0.5625 is 9:16, the same ratio as the 18 by 32 size given to the full-screen
		// backgrounds, and the -9 / 16f offsets used for level buttons below treat the view as 18
		// wide and 32 tall.
		Camera.main.aspect=0.5625f;
		//宠物显示
		petTypeKeyToUIShowType[0]=160;//通过在petTypeKeyToUIShowType这个数组中的位置，返回的宠物类型，找到对应的UIShow类型值
		petTypeKeyToUIShowType[1]=164;
		
		petTypeKeyToName[0] = 0;//返回宠物类型对应的文字
		petTypeKeyToName[1] = 1;
		
		// DeviceType.Desktop covers every desktop platform, so isWindows becomes true on any
		// desktop build, not only on one operating system.
		if(SystemInfo.deviceType==UnityEngine.DeviceType.Desktop) {isWindows=true;	}else{isWindows=false;	}
		
		// Each load pairs a prefs key with a default string and the array to fill. Indexes of
		// userStr read later in Start include 0 (money shown by moneyNsc), 1 (power), 3
		// (diamonds), 4, 5 (star total), 6 (tutorial step), 7 (music), 9, 11, 13, 14 and 15.
		MainBackground.InitUserInfoStr(KEY_PET_LEVEL,"0",null,petLevels);
		MainBackground.InitUserInfoStr(KEY_PET_SKILL_LEVEL,"0",null,petSkillLevels);
		MainBackground.InitUserInfoStr(KEY_USER_INFO,"0_0_300",null,userStr);
		MainBackground.InitUserInfoStr(KEY_PET_UNLOCK,"0",null,petUnlock);
		// Pets 0 and 2 are forced to unlocked after loading, whatever the saved array holds.
		petUnlock[0]=1;petUnlock[2]=1;
		MainBackground.InitUserInfoStr(KEY_USER_LEVEL_STAR,"0_0_0",null,levelStar);
		// The star total is recomputed from the per-level stars on every start, e.g. levelStar
		// {3,2,1,0} gives userStr[5]=6; starNsc shows it and the star-shortage check at the end
		// compares it with levelStarNeed.
		userStr[5]=0;for(int i=0;i<levelStar.Length;i++){userStr[5]+=levelStar[i];	}
		
		string lastPowerStr=MainBackground.ReadJustPrefsStr(KEY_LAST_POWER);
		// An empty stored string would make double.Parse throw a FormatException, so that case
		// goes to SaveBackGetPowerTime(-1) instead of parsing.
		if(lastPowerStr.Length<1)
		{
			SaveBackGetPowerTime(-1);
		}
		else
		{
			// The stored text is parsed back into lastGetPowerTime; a non-numeric stored string
			// would throw here.
			lastGetPowerTime=double.Parse(lastPowerStr);
		}
		
		MainBackground.InitUserInfoStr(KEY_PET_TOOL_NUMBER,"0_0_0_0",null,userToolNumber);//血瓶，无敌，怒气，复活
		
		MainBackground.InitTheStr(KEY_PET_TEMP_DATA,"0",petTempData);
		MainBackground.InitTheStr(KEY_PET_TEMP_DATA_GROW,"0",petTempDataGrow);
		MainBackground.InitTheStr(KEY_PET_LEVEL_COST,"0",petLevelsCost);
		MainBackground.InitTheStr(KEY_PET_SKILL_LEVEL_COST,"0",petSkillLevelsCost);
		MainBackground.InitTheStr(KEY_MY_STAR_REWARD,"0",userStarReward);
		MainBackground.InitTheStr(KEY_LEVEL_STAR_NEED,"0",levelStarNeed);
		//已经领取过的奖励，变成负数，可以再领取视频宝箱
		for(int i=0;i<userStr[9];i++)
		{
			if(userStarReward.Length>i*5&&userStarReward[i*5]!=0)
			{
				userStarReward[i*5]*=-1;
			}
		}
		// Runs only after userStarReward and levelStarNeed are loaded and the reward signs are
		// flipped; starAll later displays nextStarGetNeed.
		calNextStarNeed();
		
		MainBackground.InitTheStr(KEY_MY_WEEK_REWARD,"0",userWeekReward);
		
		// Pet data is set up after every pet array above is loaded and before the pet panels are
		// built further down.
		InitThePetData_pet();
		
		// The start screen background and its start button are created only when isStart is false.
		if(!isStart)
		{
			background_start=AddUIShow(0,0,-39f,18,32,0,0);
			startButton_start=AddUIShow(0,-8,-39.1f,0,0,172,1);
		}
		
		// Layer order comes from z: the sky at 30.2 sits behind the 20-z background container, the
		// main show at 18 and the segments at 17.7 to 17.9.
		mainUISky=AddUIShow(0,0,30.2f,18,32,284,0);
		mainUIBackground=AddUIShow(0,0,20,1,1,149,0);
		moveBackgroud_main=AddUIShow(0,0,20,1,1,149,0);
		// Children of moveBackgroud_main move with it, so shifting that one transform scrolls the
		// main show, the three segments, the dark background and the level buttons, while buttons
		// parented straight to mainUIBackground stay put.
		moveBackgroud_main.transform.parent=mainUIBackground.transform;//移动容器
		mainUIMainShow=AddUIShow(0,0,18,18,32,343,0);//下面的树、底色、季节
		mainUIMainShow.transform.parent=moveBackgroud_main.transform;
		
		//水帘洞
		repeatShow_main_1=AddUIShow(0,getH(1280)/2+getH(1060)/2,17.7f,getW(720),getH(1065),342,0);//下面的树、底色、季节
		// Segments are stacked upward from getH(1280)/2+getH(1060)/2, one getH(1060) step apart,
		// but each is getH(1065) tall, so neighbours overlap by about getH(5) and leave no seam.
		repeatShow_main_1.transform.parent=moveBackgroud_main.transform;
		// Segment 2 is one getH(1060) step above segment 1, and segment 3 below is one more step
		// above that.
		repeatShow_main_2=AddUIShow(0,getH(1280)/2+getH(1060)/2+getH(1060),17.8f,getW(720),getH(1065),342,0);//下面的树、底色、季节
		repeatShow_main_2.transform.parent=moveBackgroud_main.transform;
		repeatShow_main_3=AddUIShow(0,getH(1280)/2+getH(1060)/2+getH(1060)+getH(1060),17.9f,getW(720),getH(1065),342,0);//下面的树、底色、季节
		repeatShow_main_3.transform.parent=moveBackgroud_main.transform;
		
		// Starts at x -300, far outside the 18-unit-wide view; the changeToDarkTree branches below
		// can move it onto a segment.
		darkBackground_main=AddUIShow(-300,0,30.1f,18,32,344,0);//重复背景 这个是偏暗的，用于显示黑暗遮罩
		darkBackground_main.transform.parent=moveBackgroud_main.transform;
		starBackground_main=AddUIShow(-300,0,30f,18,32,285,0);
		starBackground_main.transform.parent=darkBackground_main.transform;
		
		//三段背景上关卡按钮位置的起始下标
		int levelPositionStart_1=0;
		// levelButtonPosition holds 48 values, four layouts of six (x,y) pairs, so valid starts
		// are 0, 12, 24 and 36; each segment picks its layout through these offsets.
		int levelPositionStart_2=0;
		int levelPositionStart_3=0;
		//修改树的图片
		if(changeToSecondTree>=4&&changeToSecondTree<=9)
		{
			// Segment 1 holds levels 4 to 9, segment 2 levels 10 to 15 and segment 3 levels 16 to
			// 21 (see the otherData values below). The range that contains changeToSecondTree
			// decides from which segment onward the art becomes type 341 with layout 12.
			repeatShow_main_1.setType(341);
			repeatShow_main_2.setType(341);
			repeatShow_main_3.setType(341);
			levelPositionStart_1=12;
			levelPositionStart_2=12;
			levelPositionStart_3=12;
		}
		else if(changeToSecondTree>=10&&changeToSecondTree<=15)
		{
			// With changeToSecondTree in 10 to 15, segment 1 keeps its art and layout 0, and only
			// segments 2 and 3 switch.
			repeatShow_main_2.setType(341);
			repeatShow_main_3.setType(341);
			levelPositionStart_2=12;
			levelPositionStart_3=12;
		}
		else if(changeToSecondTree>=16&&changeToSecondTree<=21)
		{
			// With changeToSecondTree in 16 to 21, only segment 3 switches; any other value leaves
			// all three segments unchanged.
			repeatShow_main_3.setType(341);
			levelPositionStart_3=12;
		}
		
		//随着关卡的解锁，后面的背景和树会变成另一种类型
		if(changeToDarkTree>=4&&changeToDarkTree<=9)
		{
			// This block runs after the second-tree block, so its types and offsets overwrite
			// those choices. The segment holding changeToDarkTree gets type 340 with layout 24,
			// and every later segment gets type 339 with layout 36. Example: changeToDarkTree=12
			// gives segment 1 unchanged, segment 2 at 340/24 and segment 3 at 339/36.
			repeatShow_main_1.setType(340);
			repeatShow_main_2.setType(339);
			repeatShow_main_3.setType(339);
			levelPositionStart_1=24;
			levelPositionStart_2=36;
			levelPositionStart_3=36;
			
			// The dark background is only relocated while relativeMoveBackgroundX_main is above
			// 1000. It is then moved onto the segment where the dark art starts, keeping its own
			// z.
			if(relativeMoveBackgroundX_main>1000)
			{
				darkBackground_main.transform.position=new Vector3(repeatShow_main_1.transform.position.x,repeatShow_main_1.transform.position.y,darkBackground_main.transform.position.z);
				// The dark background's new place is recorded as that segment's local y inside the
				// scrolling container.
				relativeMoveBackgroundX_main=repeatShow_main_1.transform.localPosition.y;
			}
		}
		else if(changeToDarkTree>=10&&changeToDarkTree<=15)
		{
			repeatShow_main_2.setType(340);
			repeatShow_main_3.setType(339);
			levelPositionStart_2=24;
			levelPositionStart_3=36;
			
			if(relativeMoveBackgroundX_main>1000)
			{
				darkBackground_main.transform.position=new Vector3(repeatShow_main_2.transform.position.x,repeatShow_main_2.transform.position.y,darkBackground_main.transform.position.z);
				// Same relocation as above, onto segment 2.
				relativeMoveBackgroundX_main=repeatShow_main_2.transform.localPosition.y;
			}
		}
		else if(changeToDarkTree>=16&&changeToDarkTree<=21)
		{
			repeatShow_main_3.setType(340);
			levelPositionStart_3=24;
			
			if(relativeMoveBackgroundX_main>1000)
			{
				darkBackground_main.transform.position=new Vector3(repeatShow_main_3.transform.position.x,repeatShow_main_3.transform.position.y,darkBackground_main.transform.position.z);
				// Same relocation as above, onto segment 3.
				relativeMoveBackgroundX_main=repeatShow_main_3.transform.localPosition.y;
			}
		}
		
		//计算树的位置
		waterTreePosition[0]=getW(598);
		// Sixteen values, eight (x,y) pairs, with even indexes converted by getW and odd ones by
		// getH.
		waterTreePosition[1]=getH(558);
		waterTreePosition[2]=getW(166);
		waterTreePosition[3]=getH(718);
		waterTreePosition[4]=getW(186);
		waterTreePosition[5]=getH(120);
		waterTreePosition[6]=getW(549);
		waterTreePosition[7]=getH(963);
		waterTreePosition[8]=getW(167);
		waterTreePosition[9]=getH(359);
		waterTreePosition[10]=getW(544);
		waterTreePosition[11]=getH(969);
		waterTreePosition[12]=getW(576);
		waterTreePosition[13]=getH(479);
		waterTreePosition[14]=getW(185);
		waterTreePosition[15]=getH(287);
		//三个关卡开始的位置，用于产生关卡
		levelButtonPosition_bottom[0]=getW(333);
		// Six (x,y) pairs; the loop below reads only pairs 3 to 5, indexes 6 to 11.
		levelButtonPosition_bottom[1]=getH(1014);
		levelButtonPosition_bottom[2]=getW(575);
		levelButtonPosition_bottom[3]=getH(824);
		
		levelButtonPosition_bottom[4]=getW(461);
		levelButtonPosition_bottom[5]=getH(813);
		levelButtonPosition_bottom[6]=getW(374);
		levelButtonPosition_bottom[7]=getH(547);
		
		levelButtonPosition_bottom[8]=getW(262);
		levelButtonPosition_bottom[9]=getH(413);
		levelButtonPosition_bottom[10]=getW(240);
		levelButtonPosition_bottom[11]=getH(163);
		//每个关卡按钮的位置
		levelButtonPosition[0]=getW(427);
		// Layout 0 occupies indexes 0 to 11, layout 1 12 to 23, layout 2 24 to 35 and layout 3 36
		// to 47, each as six x,y pairs.
		levelButtonPosition[1]=getH(919);
		levelButtonPosition[2]=getW(325);
		levelButtonPosition[3]=getH(748);
		levelButtonPosition[4]=getW(529);
		levelButtonPosition[5]=getH(549);
		levelButtonPosition[6]=getW(348);
		levelButtonPosition[7]=getH(428);
		levelButtonPosition[8]=getW(238);
		levelButtonPosition[9]=getH(231);
		levelButtonPosition[10]=getW(406);
		levelButtonPosition[11]=getH(129);
		
		levelButtonPosition[12]=getW(174);
		levelButtonPosition[13]=getH(860);
		levelButtonPosition[14]=getW(383);
		levelButtonPosition[15]=getH(741);
		levelButtonPosition[16]=getW(508);
		levelButtonPosition[17]=getH(565);
		levelButtonPosition[18]=getW(258);
		levelButtonPosition[19]=getH(515);
		levelButtonPosition[20]=getW(382);
		levelButtonPosition[21]=getH(378);
		levelButtonPosition[22]=getW(527);
		levelButtonPosition[23]=getH(143);
		
		levelButtonPosition[24]=getW(268);
		levelButtonPosition[25]=getH(837);
		levelButtonPosition[26]=getW(527);
		levelButtonPosition[27]=getH(756);
		levelButtonPosition[28]=getW(382);
		levelButtonPosition[29]=getH(581);
		levelButtonPosition[30]=getW(236);
		levelButtonPosition[31]=getH(396);
		levelButtonPosition[32]=getW(536);
		levelButtonPosition[33]=getH(296);
		levelButtonPosition[34]=getW(381);
		levelButtonPosition[35]=getH(98);
		
		levelButtonPosition[36]=getW(552);
		levelButtonPosition[37]=getH(916);
		levelButtonPosition[38]=getW(243);
		levelButtonPosition[39]=getH(762);
		levelButtonPosition[40]=getW(503);
		levelButtonPosition[41]=getH(562);
		levelButtonPosition[42]=getW(188);
		levelButtonPosition[43]=getH(446);
		levelButtonPosition[44]=getW(395);
		levelButtonPosition[45]=getH(392);
		levelButtonPosition[46]=getW(252);
		levelButtonPosition[47]=getH(181);
		
		//产生底部的三个按钮
		UIShow tempUIShow;
		NumberShowContain tempNSC;
		// Pixel positions are turned into view coordinates by subtracting 9 from x and taking 16
		// minus y, half of the 18 by 32 view, so y is measured down from the top edge.
		for (int i=3;i<6;i++)
		{
			//产生关卡数量标志
			tempUIShow=AddUIShow(levelButtonPosition_bottom[i*2]-9, 16f-levelButtonPosition_bottom[i*2+1], 17f,0,0,272,1);
			tempUIShow.transform.parent=mainUIMainShow.transform;
			// Levels are added to levelShowLists in order 1, 2, 3 here and then 4 to 21 below, so
			// levelShowLists[n] is level n+1; otherData carries the same level number.
			levelShowLists.Add(tempUIShow);tempUIShow.otherData=i-3+1;
			//产生星星显示
			UIShow tempStarShow;
			for (int j=0;j<3;j++)
			{
				// Three stars per level, placed at x offsets -0.7, 0 and +0.7. Because each level
				// adds exactly three in the same order, level L owns levelStarShowLists[(L-1)*3]
				// to [(L-1)*3+2].
				tempStarShow=AddUIShow(levelButtonPosition_bottom[i*2]-9-0.7f +j*0.7f,			16f-levelButtonPosition_bottom[i*2+1]-getH(55),16f,getW(35),getH(30),332,0);
				tempStarShow.transform.parent=tempUIShow.transform;
				levelStarShowLists.Add(tempStarShow);
			}
			//产生关卡文字
			tempNSC=CreateNumberShowCon(levelButtonPosition_bottom[i*2]-9,			16f-levelButtonPosition_bottom[i*2+1]-getH(10),16f,			1.5f,1,8,2);
			// The number is parented to its level button so it moves and hides with it.
			tempNSC.SetParent(tempUIShow.transform);
			tempNSC.notShowZero=true;
			tempNSC.SetMustCenter(true,1.5f);
			// Shows the level number, 1 to 3 for these bottom buttons; notShowZero is set just
			// before.
			tempNSC.SetNumber(i-3+1,false);
			levelNumberShowLists.Add(tempNSC);
		}
		
		TrimEffectTran tempTrimEffect;
		
		// Three fixed animated effects on the main show; each has its z forced afterwards, and
		// each gets 0.088 passed to SetChangeImgCd.
		tempTrimEffect=CreateOneTrimEffect(getP_X(370),getP_Y(1000),824,3,null,false,getH(194));
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,17.1f);
		tempTrimEffect.transform.parent=mainUIMainShow.transform;
		tempTrimEffect.SetChangeImgCd(0.088f);
		
		tempTrimEffect=CreateOneTrimEffect(getP_X(577),getP_Y(351),804,3,null,false,getH(122));
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,17.1f);
		tempTrimEffect.transform.parent=mainUIMainShow.transform;
		tempTrimEffect.SetChangeImgCd(0.088f);
		
		tempTrimEffect=CreateOneTrimEffect(getP_X(490),getP_Y(488),814,3,null,false,getH(16));
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,16.7f);
		tempTrimEffect.transform.parent=mainUIMainShow.transform;
		tempTrimEffect.SetChangeImgCd(0.088f);
		
		// Each pass adds two effects to one segment, so waterTreeLists ends with six entries in
		// order: seg1 804, seg1 814, seg2 804, seg2 814, seg3 804, seg3 814.
		for (int i=0;i<3;i++)
		{
			// All six start at the same point; updateWaterTreePosition is called near the end of
			// Start, after everything is built.
			tempTrimEffect=CreateOneTrimEffect(getP_X(490),getP_Y(488),804,3,null,false,getH(122));
			tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,18f);
			if(i<1)
			{
				tempTrimEffect.transform.parent=repeatShow_main_1.transform;
			}
			else if(i<2)
			{
				tempTrimEffect.transform.parent=repeatShow_main_2.transform;
			}
			else
			{
				tempTrimEffect.transform.parent=repeatShow_main_3.transform;
			}
			tempTrimEffect.SetChangeImgCd(0.088f);
			waterTreeLists.Add(tempTrimEffect);
			
			tempTrimEffect=CreateOneTrimEffect(getP_X(490),getP_Y(488),814,3,null,false,getH(16));
			tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,17f);
			if(i<1)
			{
				tempTrimEffect.transform.parent=repeatShow_main_1.transform;
			}
			else if(i<2)
			{
				tempTrimEffect.transform.parent=repeatShow_main_2.transform;
			}
			else
			{
				tempTrimEffect.transform.parent=repeatShow_main_3.transform;
			}
			tempTrimEffect.SetChangeImgCd(0.088f);
			waterTreeLists.Add(tempTrimEffect);
		}
		
		//*************产生水帘洞的关卡
		for (int i=0;i<6;i++)
		{
			//产生关卡数量标志
			tempUIShow=AddUIShow(levelButtonPosition[levelPositionStart_1+i*2]-9, repeatShow_main_1.transform.position.y+repeatShow_main_1.transform.localScale.y/2-levelButtonPosition[levelPositionStart_1+i*2+1],17f,0,0,272,1);
			// y is the segment's world y plus half its height, which is its top edge, minus the
			// layout's pixel y. So buttons follow wherever the segment was stacked, and the layout
			// offset picked above chooses which pixel table applies.
			tempUIShow.transform.parent=repeatShow_main_1.transform;
			// Segment 1 buttons carry levels 4 to 9, continuing levelShowLists after the three
			// bottom levels.
			levelShowLists.Add(tempUIShow);tempUIShow.otherData=4+i;
			//产生星星显示
			UIShow tempStarShow;
			for (int j=0;j<3;j++)
			{
				// Same three-star spacing as the bottom buttons, placed getH(55) below the level
				// button.
				tempStarShow=AddUIShow(
					levelButtonPosition[levelPositionStart_1+i*2]-9-0.7f +j*0.7f, 
					repeatShow_main_1.transform.position.y
					+repeatShow_main_1.transform.localScale.y/2
					-levelButtonPosition[levelPositionStart_1+i*2+1]
					-getH(55),
					17f,getW(35),getH(30),332,1);
				tempStarShow.transform.parent=tempUIShow.transform;
				levelStarShowLists.Add(tempStarShow);
			}
			//产生关卡文字
			tempNSC=CreateNumberShowCon(
				levelButtonPosition[levelPositionStart_1+i*2]-9,repeatShow_main_1.transform.position.y+repeatShow_main_1.transform.localScale.y/2-levelButtonPosition[levelPositionStart_1+i*2+1]-getH(10),
				16f,			1.5f,1,8,3);
			tempNSC.SetParent(tempUIShow.transform);
			tempNSC.notShowZero=true;
			tempNSC.SetMustCenter(true,1.5f);
			// The shown number matches otherData, so the label and the level id cannot drift
			// apart.
			tempNSC.SetNumber(4+i,false);
			levelNumberShowLists.Add(tempNSC);
		}
		// Segment 2 repeats the same construction with levelPositionStart_2 and levels 10 to 15.
		for (int i=0;i<6;i++)
		{
			//产生关卡数量标志
			tempUIShow=AddUIShow(levelButtonPosition[levelPositionStart_2+i*2]-9, repeatShow_main_2.transform.position.y+repeatShow_main_2.transform.localScale.y/2-levelButtonPosition[levelPositionStart_2+i*2+1],17f,0,0,272,1);
			tempUIShow.transform.parent=repeatShow_main_2.transform;
			// Levels 10 to 15 take levelShowLists indexes 9 to 14.
			levelShowLists.Add(tempUIShow);tempUIShow.otherData=10+i;
			//产生星星显示
			UIShow tempStarShow;
			for (int j=0;j<3;j++)
			{
				tempStarShow=AddUIShow(
					levelButtonPosition[levelPositionStart_2+i*2]-9-0.7f +j*0.7f, 
					repeatShow_main_2.transform.position.y+repeatShow_main_2.transform.localScale.y/2-levelButtonPosition[levelPositionStart_2+i*2+1]-getH(55),
					17f,getW(35),getH(30),332,1);
				tempStarShow.transform.parent=tempUIShow.transform;
				levelStarShowLists.Add(tempStarShow);
			}
			//产生关卡文字
			tempNSC=CreateNumberShowCon(
				levelButtonPosition[levelPositionStart_2+i*2]-9,repeatShow_main_2.transform.position.y+repeatShow_main_2.transform.localScale.y/2-levelButtonPosition[levelPositionStart_2+i*2+1]-getH(10),			16f,			1.5f,1,8,3);
			tempNSC.SetParent(tempUIShow.transform);
			tempNSC.notShowZero=true;
			tempNSC.SetMustCenter(true,1.5f);
			tempNSC.SetNumber(10+i,false);
			levelNumberShowLists.Add(tempNSC);
		}
		// Segment 3 repeats it with levelPositionStart_3 and levels 16 to 21, the last entries of
		// each list.
		for (int i=0;i<6;i++)
		{
			//产生关卡数量标志
			tempUIShow=AddUIShow(levelButtonPosition[levelPositionStart_3+i*2]-9, repeatShow_main_3.transform.position.y+repeatShow_main_3.transform.localScale.y/2-levelButtonPosition[levelPositionStart_3+i*2+1],17f,0,0,272,1);
			tempUIShow.transform.parent=repeatShow_main_3.transform;
			// Levels 16 to 21 fill levelShowLists indexes 15 to 20, for 21 entries in all.
			levelShowLists.Add(tempUIShow);tempUIShow.otherData=16+i;
			//产生星星显示
			UIShow tempStarShow;
			for (int j=0;j<3;j++)
			{
				tempStarShow=AddUIShow(
					levelButtonPosition[levelPositionStart_3+i*2]-9-0.7f +j*0.7f, 
					repeatShow_main_3.transform.position.y+repeatShow_main_3.transform.localScale.y/2-levelButtonPosition[levelPositionStart_3+i*2+1]-getH(55),
					17f,getW(35),getH(30),332,1);
				tempStarShow.transform.parent=tempUIShow.transform;
				levelStarShowLists.Add(tempStarShow);
			}
			//产生关卡文字
			tempNSC=CreateNumberShowCon(
				levelButtonPosition[levelPositionStart_3+i*2]-9,repeatShow_main_3.transform.position.y+repeatShow_main_3.transform.localScale.y/2-levelButtonPosition[levelPositionStart_3+i*2+1]-getH(10),			16f,			1.5f,1,8,3);
			tempNSC.SetParent(tempUIShow.transform);
			tempNSC.notShowZero=true;
			tempNSC.SetMustCenter(true,1.5f);
			tempNSC.SetNumber(16+i,false);
			levelNumberShowLists.Add(tempNSC);
		}
		
		//产生选中场景的特效
		nowChooseLevelEffect=CreateOneTrimEffect(300,0,104,3,null,false,2.3f);
		nowChooseLevelEffect.SetChangeImgCd(0.088f);
		nowChooseLevelEffect.transform.position=new Vector3(300,0,15);
		
		//***************************** 主UI界面
		//产生游戏中心按钮
		gameCenterButton_mainUI=AddUIShow(getP_X(93),getP_Y(480),15f,0,0,394,1);
		gameCenterButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(gameCenterButton_mainUI);
		//产生体力按钮
		valityButton_mainUI=AddUIShow(getP_X(93),getP_Y(65),15f,0,0,188,1);
		valityButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(valityButton_mainUI);
		tempTrimEffect=CreateOneTrimEffect(getP_X(93),getP_Y(65),149,3,null,false,getH(90),true);//产生体力底部显示
		tempTrimEffect.transform.position=new Vector3((getP_X(93)),(getP_Y(65)),14.9f);
		tempUIShow=AddUIShow(getP_X(93),getP_Y(116),14.9f,0,0,143,0);
		tempUIShow.transform.parent=mainUIBackground.transform;
		valityShow_mainUI=AddUIShow(getP_X(93),getP_Y(116),15f,0,0,156,0);
		valityShow_mainUI.transform.parent=mainUIBackground.transform;
		
		starGet_mainUI=CreateOneTrimEffect(getP_X(93),getP_Y(190),675,3,null,false,getH(90));
		// starGet_mainUI shares the star button's position at z 14.8 and starts inactive.
		starGet_mainUI.transform.parent=mainUIBackground.transform;starGet_mainUI.transform.position=new Vector3(getP_X(93),getP_Y(190),14.8f);starGet_mainUI.gameObject.SetActive(false);
		//产生怪物币按钮
		starButton_mainUI=AddUIShow(getP_X(93),getP_Y(190),15f,0,0,190,1);
		starButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(starButton_mainUI);
		tempTrimEffect=CreateOneTrimEffect(getP_X(93),getP_Y(190),149,3,null,false,getH(90),true);//产生怪物币底部显示
		tempTrimEffect.transform.position=new Vector3((getP_X(93)),(getP_Y(190)),14.9f);
		tempUIShow=AddUIShow(getP_X(93),getP_Y(241),14.9f,0,0,143,0);
		tempUIShow.transform.parent=mainUIBackground.transform;
		starShow_mainUI=AddUIShow(getP_X(93),getP_Y(241),15f,0,0,153,0);
		starShow_mainUI.transform.parent=mainUIBackground.transform;
		
		
		//产生金币按钮
		goldButton_mainUI=AddUIShow(getP_X(618),getP_Y(65),15f,0,0,194,1);
		goldButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(goldButton_mainUI);
		tempTrimEffect=CreateOneTrimEffect(getP_X(618),getP_Y(65),149,3,null,false,getH(90),true);
		tempTrimEffect.transform.position=new Vector3((getP_X(618)),(getP_Y(65)),14.9f);
		tempUIShow=AddUIShow(getP_X(618),getP_Y(116),14.9f,0,0,166,0);
		tempUIShow.transform.parent=mainUIBackground.transform;
		//产生钻石按钮
		diamondButton_mainUI=AddUIShow(getP_X(618),getP_Y(190),15f,0,0,192,1);
		diamondButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(diamondButton_mainUI);
		tempTrimEffect=CreateOneTrimEffect(getP_X(618),getP_Y(190),149,3,null,false,getH(90),true);
		tempTrimEffect.transform.position=new Vector3((getP_X(618)),(getP_Y(190)),14.9f);
		tempUIShow=AddUIShow(getP_X(618),getP_Y(241),14.9f,0,0,143,0);
		tempUIShow.transform.parent=mainUIBackground.transform;
		//产生每日签到按钮
		giveButton_mainUI=AddUIShow(getP_X(93),getP_Y(350),15f,0,0,141,1);
		giveButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(giveButton_mainUI);
		//产生首次充值按钮
		firstChargeButton_mainUI=AddUIShow(getP_X(618),getP_Y(350),15f,0,0,10,3);
		firstChargeButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(firstChargeButton_mainUI);
		
		
		
		//产生体力数字
		powerNsc=CreateNumberShowCon(getP_X(30),getP_Y(116),12f,getW(100),getH(33),18,4);
		powerNsc.SetParent(mainUIBackground.transform);powerNsc.notShowZero=true;
		// The bar length is power over 10, e.g. userStr[1]=7 gives 0.7; the fixed 10 drawn two
		// lines below is the same divisor.
		setPowerShowLength(userStr[1]/10f);
		powerNsc.SetNumber(userStr[1],false);
		tempNSC=CreateNumberShowCon(getP_X(90),getP_Y(116),12f,getW(25),getH(33),14,1);
		tempNSC.SetParent(mainUIBackground.transform);tempNSC.SetNumber(3,false);
		// A fixed 10 shown beside the power value, after the symbol drawn by the NumberShowContain
		// just above.
		tempNSC=CreateNumberShowCon(getP_X(120),getP_Y(116),12f,getW(50),getH(33),18,2);
		tempNSC.SetParent(mainUIBackground.transform);tempNSC.SetNumber(10,false);
		
		
		//产生怪物币数字
		starNsc=CreateNumberShowCon(getP_X(30),getP_Y(241),12f,getW(100),getH(33),18,5);
		starNsc.SetParent(mainUIBackground.transform);starNsc.notShowZero=true;
		// Shows the star total recomputed near the top of Start.
		starNsc.SetNumber(userStr[5],false);
		tempNSC=CreateNumberShowCon(getP_X(90),getP_Y(241),12f,getW(25),getH(33),14,1);
		tempNSC.SetParent(mainUIBackground.transform);tempNSC.SetNumber(3,false);
		// starAll shows nextStarGetNeed, which calNextStarNeed computed earlier; here SetNumber
		// gets true rather than false.
		starAll=CreateNumberShowCon(getP_X(125),getP_Y(241),12f,getW(55),getH(33),18,3);
		starAll.SetParent(mainUIBackground.transform);
		starAll.SetNumber(nextStarGetNeed,true);
		//产生金币数字
		moneyNsc=CreateNumberShowCon(getP_X(601),getP_Y(116),12f,getW(119),getH(33),18,7);
		moneyNsc.SetParent(mainUIBackground.transform);moneyNsc.notShowZero=true;
		// Money comes from userStr[0] and, below, diamonds from userStr[3].
		moneyNsc.SetNumber(userStr[0],false);
		//产生钻石数字
		diamondNsc=CreateNumberShowCon(getP_X(618),getP_Y(241),12f,getW(85),getH(33),18,5);
		diamondNsc.SetParent(mainUIBackground.transform);diamondNsc.notShowZero=true;
		diamondNsc.SetNumber(userStr[3],false);
		
		
		//产生设置按钮
		setButton_mainUI=AddUIShow(getP_X(77),getP_Y(1053),13f,0,0,159,1);
		setButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(setButton_mainUI);
		
		
		//产生云
		for (int i=0;i<10;i++)
		{
			// Ten clouds alternate between x 77 and 500 at pixel y -100 and go into cloudLists;
			// InitTheCloud runs only after the list is full.
			tempUIShow=AddUIShow(getP_X(i%2==0?77:500),getP_Y(-100),20f,0,0,274,0);cloudLists.Add(tempUIShow);//产生和复用云
		}
		InitTheCloud();
		// Base height for the cloud rows: the main show's top (its y plus 16), less half a segment
		// and 100 pixels.
		float tempMoveBackgroundY=mainUIMainShow.transform.position.y+16f-getH(1060)/2-getH(100);
		for (int i=0;i<10;i++)
		{
			// A row of ten clouds 100 pixels apart is placed 67 segment heights up, offset by
			// layout 0's second button y, and parented to the scrolling container.
			tempUIShow=AddUIShow(getP_X(77+i*100),tempMoveBackgroundY+67*getH(1060)+getH(1060)/2-levelButtonPosition[3]+getH(100),15.5f,0,0,274,0);tempUIShow.transform.parent=moveBackgroud_main.transform;
			noShowLevelCloud.Add(tempUIShow);
		}
		for (int i=0;i<10;i++)
		{
			// A second row sits 20 segment heights up, offset by layout 0's fourth button y; both
			// rows go into noShowLevelCloud.
			tempUIShow=AddUIShow(getP_X(77+i*100),tempMoveBackgroundY+20*getH(1060)+getH(1060)/2-levelButtonPosition[7]+getH(100),15.5f,0,0,274,0);tempUIShow.transform.parent=moveBackgroud_main.transform;
			noShowLevelCloud.Add(tempUIShow);
		}
		
		
		int canNotGoPositionStart=0;
		// The two conditions cover every int, so the first applies when (changeToSecondTree-1)/6
		// is above 66, else the second. Integer division: changeToSecondTree 10 gives 9/6 = 1, so
		// the start is 12.
		if(66<(changeToSecondTree-1)/6)
		{
			canNotGoPositionStart=0;
		}
		else if(66>=(changeToSecondTree-1)/6)
		{
			canNotGoPositionStart=12;
		}
		
		// Index start+11 is the y of the sixth button in that layout, e.g. 23 (getH(143)) for
		// start 12. The result is the negated height of that button 66 segments up, less a further
		// getH(200).
		canNotGoLevelMoveBackLowPositionY=-1*(66*getH(1060)+getH(1060)/2-levelButtonPosition[canNotGoPositionStart+10+1])-getH(200);

		tempUIShow=AddUIShow(getP_X(509),getP_Y(1204),14.9f,0,0,144,0);
		tempUIShow.transform.parent=mainUIBackground.transform;
		//产生商店按钮
		shopButton_mainUI=AddUIShow(getP_X(473),getP_Y(990+22),13f,0,0,149,1);
		shopButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(shopButton_mainUI);
		//产生宠物按钮
		petButton_mainUI=AddUIShow(getP_X(620),getP_Y(1053),13f,0,0,151,1);
		petButton_mainUI.transform.parent=mainUIBackground.transform;mainUIButtonLists.Add(petButton_mainUI);
		
		
		//************************************** 输入数字的界面
		background_inputNumber=AddUIShow(0,0,0,24,36,211,0);
		tempUIShow=AddUIShow(0,getP_Y(340),-1,0,0,76,0);
		tempUIShow.transform.parent=background_inputNumber.transform;//黑色背景
		UIMainShow tempUIMainShow;
		tempUIMainShow=AddUIMainShow(0,getP_Y(210),-1.2f,getW(121),getH(44),186,0);
		tempUIMainShow.transform.parent=background_inputNumber.transform;
		please_inputNumber=AddUIMainShow(0,getP_Y(290),-1.2f,getW(344),getH(40),193,0);
		please_inputNumber.transform.parent=background_inputNumber.transform;
		getResult_inputNumber=AddUIMainShow(0,getP_Y(340),-1.2f,getW(248),getH(88),188,0);
		getResult_inputNumber.transform.parent=background_inputNumber.transform;
		// The result display starts inactive.
		getResult_inputNumber.gameObject.SetActive(false);
		//产生取消按钮
		cancle_inputNumber=AddUIShow(0-getW(87),getP_Y(500),-2,0,0,22,1);
		cancle_inputNumber.transform.parent=background_inputNumber.transform;buttonLists_inputNumber.Add(cancle_inputNumber);
		//产生确认按钮
		sure_inputNumber=AddUIShow(0+getW(87),getP_Y(500),-2,0,0,24,1);
		// Cancel is added before confirm, so buttonLists_inputNumber[0] is cancel and [1] is
		// confirm; the dialogs below keep that order.
		sure_inputNumber.transform.parent=background_inputNumber.transform;buttonLists_inputNumber.Add(sure_inputNumber);
		
		//*************充值界面
		background_makeSureDiamand=AddUIShow(0,0,0,18,32,211,0);tempUIShow=AddUIShow(0,getP_Y(510),-1,0,0,76,0);
		// Diamond confirmation: dark frame plus notice sprite, with cancel at index 0 and confirm
		// at index 1 in its list.
		tempUIShow.transform.parent=background_makeSureDiamand.transform;//黑色背景
		wordNotice_makeSureDiamand=AddUIShow(0,getP_Y(510),-1.1f,0,0,79,0);
		wordNotice_makeSureDiamand.transform.parent=background_makeSureDiamand.transform;//文字
		//产生取消按钮
		cancle_makeSureDiamand=AddUIShow(0-getW(87),getP_Y(670),-2,0,0,22,1);
		cancle_makeSureDiamand.transform.parent=background_makeSureDiamand.transform;buttonLists_makeSureDiamand.Add(cancle_makeSureDiamand);
		//产生确认按钮
		sure_makeSureDiamand=AddUIShow(0+getW(87),getP_Y(670),-2,0,0,24,1);
		sure_makeSureDiamand.transform.parent=background_makeSureDiamand.transform;buttonLists_makeSureDiamand.Add(sure_makeSureDiamand);
		
		
		//*************解锁界面
		background_makeSureLevel=AddUIShow(0,0,0,18,32,211,0);tempUIShow=AddUIShow(0,getP_Y(510),-1,0,0,76,0);
		// Level unlock confirmation: frame, two sprites and a cost number, then cancel and
		// confirm.
		tempUIShow.transform.parent=background_makeSureLevel.transform;//黑色背景
		tempUIShow=AddUIShow(0,getP_Y(429),-1.2f,0,0,279,0);
		tempUIShow.transform.parent=background_makeSureLevel.transform;
		tempUIShow=AddUIShow(0,getP_Y(510),-1.2f,0,0,165,0);
		tempUIShow.transform.parent=background_makeSureLevel.transform;
		// The cost number is made right after the panel exists so it can be parented to
		// background_makeSureLevel.
		costNumber_makeSureLevel=CreateNumberShowCon(0+getW(20),getP_Y(510),-1.4f,getW(75),getH(25),18,6);costNumber_makeSureLevel.SetParent(background_makeSureLevel.transform);
		costNumber_makeSureLevel.notShowZero=true;
		costNumber_makeSureLevel.SetNumber(5555,false);//文字
		//产生取消按钮
		cancle_makeSureLevel=AddUIShow(0-getW(87),getP_Y(670),-2,0,0,22,1);
		cancle_makeSureLevel.transform.parent=background_makeSureLevel.transform;buttonLists_makeSureLevel.Add(cancle_makeSureLevel);
		//产生确认按钮
		sure_makeSureLevel=AddUIShow(0+getW(87),getP_Y(670),-2,0,0,24,1);
		sure_makeSureLevel.transform.parent=background_makeSureLevel.transform;buttonLists_makeSureLevel.Add(sure_makeSureLevel);
		
		
		
		
		//*************普通充值界面
		background_makeSure=AddUIShow(0,0,0,18,32,211,0);tempUIShow=AddUIShow(0,getP_Y(510),-1,0,0,76,0);
		// Normal purchase confirmation with icon, amount, an optional fraction display and a
		// price.
		tempUIShow.transform.parent=background_makeSure.transform;//黑色背景
		tempUIShow=AddUIShow(0,getP_Y(385),-1.1f,0,0,77,0);
		tempUIShow.transform.parent=background_makeSure.transform;
		tempUIShow=AddUIShow(0,getP_Y(489),-1.1f,0,0,100,0);
		tempUIShow.transform.parent=background_makeSure.transform;
		getLog_makeSure=AddUIShow(0,getP_Y(489),-1.2f,0,0,145,0);
		getLog_makeSure.transform.parent=background_makeSure.transform;
		// A fixed symbol left of the amount and the amount itself; notShowZero hides a zero
		// amount.
		getNumberPre_makeSure=CreateNumberShowCon(0+getW(20)-getW(60),getP_Y(520),-1.3f,getW(20),getH(25),14,1);getNumberPre_makeSure.SetParent(background_makeSure.transform);
		getNumberPre_makeSure.SetNumber(4,false);
		getNumber_makeSure=CreateNumberShowCon(0+getW(20),getP_Y(520),-1.3f,getW(100),getH(25),19,5);getNumber_makeSure.SetParent(background_makeSure.transform);
		getNumber_makeSure.notShowZero=true;
		getNumber_makeSure.SetNumber(4444,false);//得到多少个
		// havedot50_makeSure holds a fixed 50 as a child, so showing or hiding this one object
		// toggles both together.
		havedot50_makeSure=AddUIShow(0+getW(10),getP_Y(522),-1.3f,getW(9),getH(15),395,0);
		havedot50_makeSure.transform.parent=background_makeSure.transform;
		tempNSC=CreateNumberShowCon(0+getW(20)+getW(22),getP_Y(520),-1.4f,getW(40),getH(25),19,2);tempNSC.SetParent(havedot50_makeSure.transform);
		tempNSC.SetNumber(50,false);
		priceBottom_makeSure=AddUIShow(0,getP_Y(590),-1.1f,0,0,99,0);
		priceBottom_makeSure.transform.parent=background_makeSure.transform;
		// The price number sits on priceBottom_makeSure at the same pixel y 590, one z step in
		// front.
		costNumber_makeSure=CreateNumberShowCon(0+getW(20),getP_Y(590),-1.2f,getW(75),getH(25),18,4);costNumber_makeSure.SetParent(background_makeSure.transform);
		costNumber_makeSure.notShowZero=true;
		costNumber_makeSure.SetNumber(5555,false);//多少钱
		//产生取消按钮
		cancle_makeSure=AddUIShow(0-getW(87),getP_Y(670),-2,0,0,22,1);
		cancle_makeSure.transform.parent=background_makeSure.transform;buttonLists_makeSure.Add(cancle_makeSure);
		//产生确认按钮
		sure_makeSure=AddUIShow(0+getW(87),getP_Y(670),-2,0,0,24,1);
		// Cancel is index 0 and confirm index 1 of buttonLists_makeSure.
		sure_makeSure.transform.parent=background_makeSure.transform;buttonLists_makeSure.Add(sure_makeSure);
		
		
		
		
		//**************超值礼包界面
		owlShow=CreateOneTrimEffect(getP_X(644),getP_Y(1002),709,3,null,false,6.25f);
		// The owl effect's z is pushed to -20, in front of the panels built at z 0 to -6.
		owlShow.transform.position=new Vector3(owlShow.transform.position.x,owlShow.transform.position.y,-20);
		
		// Gift panel: title, text rows, an icon and amount, then close and buy buttons.
		background_superGift=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		tempUIMainShow=AddUIMainShow(getP_X(373),getP_Y(303),-1,getW(160),getH(50),220,0);
		tempUIMainShow.transform.parent=background_superGift.transform;//超值礼包
		tempUIMainShow=AddUIMainShow(getP_X(373),getP_Y(397),-1,getW(362),getH(43),209,0);
		tempUIMainShow.transform.parent=background_superGift.transform;
		tempUIMainShow=AddUIMainShow(getP_X(373),getP_Y(397),-1,getW(362),getH(43),209,0);
		tempUIMainShow.transform.parent=background_superGift.transform;
		
		tempUIMainShow=AddUIMainShow(getP_X(473),getP_Y(559),-1,getW(240),getH(45),206,0);
		tempUIMainShow.transform.parent=background_superGift.transform;
		tempUIMainShow=AddUIMainShow(getP_X(473),getP_Y(659),-1,getW(190),getH(54),215,0);
		tempUIMainShow.transform.parent=background_superGift.transform;
		tempUIShow=AddUIShow(0-getW(80),getP_Y(610),-1.1f,0,0,100,0);
		tempUIShow.transform.parent=background_superGift.transform;
		// getLog_superGift sits on the white base sprite 100 at the same spot, 0.1 in front.
		getLog_superGift=AddUIShow(0-getW(80),getP_Y(610),-1.2f,0,0,188,0);
		getLog_superGift.transform.parent=background_superGift.transform;
		getNumberPre_superGift=CreateNumberShowCon(0-getW(60)-getW(65),getP_Y(651),-1.3f,getW(25),getH(35),14,1);getNumberPre_superGift.SetParent(background_superGift.transform);
		// Non-centred alignment with width getW(20) for the leading symbol, unlike the centred
		// numbers elsewhere.
		getNumberPre_superGift.SetMustCenter(false,getW(20));
		getNumberPre_superGift.SetNumber(4,false);
		// The amount passes true as SetNumber's second argument.
		getNumber_superGift=CreateNumberShowCon(0-getW(60),getP_Y(651),-1.3f,getW(105),getH(45),19,3);getNumber_superGift.SetParent(background_superGift.transform);
		getNumber_superGift.notShowZero=true;
		getNumber_superGift.SetNumber(666,true);
		
		tempUIMainShow=AddUIMainShow(getP_X(373),getP_Y(303),-1,getW(160),getH(50),220,0);
		tempUIMainShow.transform.parent=background_superGift.transform;
		cancle_superGift=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		cancle_superGift.transform.parent=background_superGift.transform;buttonLists_superGift.Add(cancle_superGift);
		sure_superGift=AddUIShow(0+getW(13),getP_Y(910),-2,0,0,196,1);
		// buttonLists_superGift holds close at index 0 and buy at index 1.
		sure_superGift.transform.parent=background_superGift.transform;buttonLists_superGift.Add(sure_superGift);
		
		
		
		//**************打开某一个链接
		background_openUrl=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		
		// Link panel: a frame sprite, a close button and an open button.
		tempUIMainShow=AddUIMainShow(getP_X(353),getP_Y(603),-1,getW(552),getH(172),229,0);
		tempUIMainShow.transform.parent=background_openUrl.transform;//背景框框
		closeUrl_openUrl=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		closeUrl_openUrl.transform.parent=background_openUrl.transform;buttonLists_openUrl.Add(closeUrl_openUrl);
		// Only the close button goes into buttonLists_openUrl; openUrl_openUrl is a UIMainShow
		// kept in its own field.
		openUrl_openUrl=AddUIMainShow(0+getW(13),getP_Y(910),-2,getW(204),getH(76),230,1);
		openUrl_openUrl.transform.parent=background_openUrl.transform;
		
		
		
		//**************免责声明
		background_mianze=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		// Text objects take their colour as three 0-to-1 channels. The text passed at creation is
		// replaced right after by Word.UI_WORD entries.
		GameObject tempText=AddTextPrefab(0,getP_Y(510),-2,0.7f,0.7f,Word.PET_DESCRIBE[0],0.5058824f,0.32156864f,0.10980392f);
		tempText.transform.parent=background_mianze.transform;
		TextMesh tempTextMesh=tempText.GetComponent<TextMesh>();
		tempTextMesh.anchor=TextAnchor.MiddleCenter;
		tempTextMesh.alignment=TextAlignment.Center;
		// The first block is centre-aligned; the second below is anchored at its middle but
		// left-aligned inside.
		tempTextMesh.text=Word.UI_WORD[1];
		
		tempText=AddTextPrefab(0,getP_Y(710),-2,0.7f,0.7f,Word.PET_DESCRIBE[0],0.5058824f,0.32156864f,0.10980392f);
		tempText.transform.parent=background_mianze.transform;
		tempTextMesh=tempText.GetComponent<TextMesh>();
		tempTextMesh.anchor=TextAnchor.MiddleCenter;
		tempTextMesh.alignment=TextAlignment.Left;
		tempTextMesh.text=
			Word.UI_WORD[2];
		//产生取消按钮
		closeUrl_mianze=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// The disclaimer panel has only a close button in its list.
		closeUrl_mianze.transform.parent=background_mianze.transform;buttonLists_mianze.Add(closeUrl_mianze);
		
		
		//*************选择消耗怪物币复活界面
		background_makeSureTool=AddUIShow(0,0,0,18,32,211,0);tempUIShow=AddUIShow(0,getP_Y(510),-1,0,0,76,0);
		// Tool purchase dialog with icon, count, price, minus and plus buttons and a count
		// display.
		tempUIShow.transform.parent=background_makeSureTool.transform;//黑色背景
		tempUIShow=AddUIShow(0,getP_Y(385),-1.1f,0,0,77,0);
		tempUIShow.transform.parent=background_makeSureTool.transform;
		tempUIShow=AddUIShow(0-getW(90),getP_Y(489),-1.1f,0,0,100,0);
		tempUIShow.transform.parent=background_makeSureTool.transform;
		
		getLog_makeSureTool=AddUIShow(0-getW(90),getP_Y(489),-1.2f,0,0,145,0);
		getLog_makeSureTool.transform.parent=background_makeSureTool.transform;
		
		priceBottom_makeSureTool=AddUIShow(0-getW(90),getP_Y(590),-1.1f,0,0,99,0);
		priceBottom_makeSureTool.transform.parent=background_makeSureTool.transform;
		
		// This NumberShowContain is local, so nothing outside Start can update it after creation.
		NumberShowContain getToolNumPrice_makeSureTool=CreateNumberShowCon(0-getW(90),getP_Y(526),-1.3f,getW(30),getH(40),14,1);getToolNumPrice_makeSureTool.SetParent(background_makeSureTool.transform);
		getToolNumPrice_makeSureTool.SetNumber(4,false);
		// Centred within getW(55) and blank when zero, starting at 1.
		getToolShowNumber_makeSureTool=CreateNumberShowCon(0-getW(53),getP_Y(526),-1.3f,getW(60),getH(40),19,2);getToolShowNumber_makeSureTool.SetParent(background_makeSureTool.transform);
		getToolShowNumber_makeSureTool.notShowZero=true;
		getToolShowNumber_makeSureTool.SetMustCenter(true,getW(55));
		getToolShowNumber_makeSureTool.SetNumber(1,false);
		// The price is shifted left by getW(90), the same offset the icon and price base use.
		costNumber_makeSureTool=CreateNumberShowCon(0+getW(20)-getW(90),getP_Y(590),-1.2f,getW(75),getH(25),18,4);costNumber_makeSureTool.SetParent(background_makeSureTool.transform);
		costNumber_makeSureTool.notShowZero=true;
		costNumber_makeSureTool.SetNumber(5555,false);//文字
		
		toolName_makeSureTool=AddUIShow(0+getW(62),getP_Y(445),-1.2f,0,0,85,0);
		toolName_makeSureTool.transform.parent=background_makeSureTool.transform;
		
		tempUIShow=AddUIShow(0+getW(70),getP_Y(510),-1.2f,getW(102),0,206,0);
		tempUIShow.transform.parent=background_makeSureTool.transform;
		
		loseNumber_makeSureTool=AddUIShow(0+getW(24),getP_Y(510),-1.3f,0,0,2,1);
		// The minus button is added first, at index 0 of buttonLists_makeSureTool.
		loseNumber_makeSureTool.transform.parent=background_makeSureTool.transform;buttonLists_makeSureTool.Add(loseNumber_makeSureTool);
		addNumber_makeSureTool=AddUIShow(0+getW(124),getP_Y(510),-1.3f,0,0,74,1);
		// The plus button is index 1; cancel and confirm below take indexes 2 and 3.
		addNumber_makeSureTool.transform.parent=background_makeSureTool.transform;buttonLists_makeSureTool.Add(addNumber_makeSureTool);
		
		//产生装备数量
		getToolNumber_makeSureTool=CreateNumberShowCon(0+getW(75),getP_Y(510),-1.5f,getW(40),getH(35),18,2);getToolNumber_makeSureTool.SetParent(background_makeSureTool.transform);
		getToolNumber_makeSureTool.notShowZero=true;
		getToolNumber_makeSureTool.SetNumber(11,false);
		
		//产生取消按钮
		cancle_makeSureTool=AddUIShow(0-getW(87),getP_Y(670),-2,0,0,22,1);
		cancle_makeSureTool.transform.parent=background_makeSureTool.transform;buttonLists_makeSureTool.Add(cancle_makeSureTool);
		//产生确认按钮
		sure_makeSureTool=AddUIShow(0+getW(87),getP_Y(670),-2,0,0,24,1);
		// Confirm ends the list at index 3.
		sure_makeSureTool.transform.parent=background_makeSureTool.transform;buttonLists_makeSureTool.Add(sure_makeSureTool);
		
		
		
		
		//********************商店界面
		background_shop=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		//产生页面按钮
		pageLeftButton_shop=AddUIShow(getP_X(198),getP_Y(388),-1,0,0,101,1);
		// Page tabs go into showCheckBoxLists in order left, centre, right, indexes 0 to 2.
		pageLeftButton_shop.transform.parent=background_shop.transform;showCheckBoxLists.Add(pageLeftButton_shop);
		pageCenterButton_shop=AddUIShow(getP_X(373),getP_Y(388),-1,0,0,103,1);
		pageCenterButton_shop.transform.parent=background_shop.transform;showCheckBoxLists.Add(pageCenterButton_shop);
		pageRightButton_shop=AddUIShow(getP_X(545),getP_Y(388),-1,0,0,97,1);
		pageRightButton_shop.transform.parent=background_shop.transform;showCheckBoxLists.Add(pageRightButton_shop);
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,96,0);
		tempUIShow.transform.parent=background_shop.transform;
		//加载3个选择界面
		giftShopBack_shop=AddUIShow(0,getP_Y(740),-0.5f,0,0,1,0);giftShopBack_shop.transform.parent=background_shop.transform;
		toolShopBack_shop=AddUIShow(0,getP_Y(740),-0.5f,0,0,1,0);toolShopBack_shop.transform.parent=background_shop.transform;
		diamondShopBack_shop=AddUIShow(0,getP_Y(740),-0.5f,0,0,1,0);diamondShopBack_shop.transform.parent=background_shop.transform;
		//产生道具界面的道具按钮
		UIShow tempToolButton;
		// Eight tool buttons in a 4-wide grid: column i%4 adds getW(150) and row i/4 (integer
		// division) moves down getH(227). Example: i=5 is column 1, row 1.
		for (int i=0;i<8;i++)
		{
			tempToolButton=AddUIShow(getP_X(135)+getW(150)*(i%4),getP_Y(525)-i/4*getH(227),-1,0,0,100,1);
			tempToolButton.transform.parent=toolShopBack_shop.transform;
			shopToolButtonLists.Add(tempToolButton);
			// Each tool's icon sprite is 88+i, so the order here must match the tool order used by
			// toolOnePrice[i].
			tempUIShow=AddUIShow(getP_X(135)+getW(150)*(i%4),getP_Y(538)-i/4*getH(227),-1,0,0,88+i,0);
			tempUIShow.transform.parent=tempToolButton.transform;
			tempUIShow=AddUIShow(getP_X(135)+getW(150)*(i%4),getP_Y(624)-i/4*getH(227),-1,0,0,99,0);
			tempUIShow.transform.parent=tempToolButton.transform;
			tempNSC=CreateNumberShowCon(getP_X(145)+getW(150)*(i%4),getP_Y(625)-i/4*getH(227),-1.2f,getW(28),getH(35),18,2);tempNSC.SetParent(tempToolButton.transform);
			tempNSC.notShowZero=true;
			tempNSC.SetNumber(toolOnePrice[i],false);
			// Only tools 4 and 5 get an extra mark sprite, 65 for tool 4 and 64 for tool 5.
			if(i>=4&&i<=5)
			{
				tempUIShow=AddUIShow(getP_X(185)+getW(150)*(i%4),getP_Y(565)-i/4*getH(227),-1.1f,0,0,i==4?65:64,0);
				tempUIShow.transform.parent=tempToolButton.transform;
			}
		}
		
		
		tempUIShow=AddUIShow(getP_X(352),getP_Y(525),-1,0,0,4,1);
		// Two gift buttons go into shopGiftButtonLists; the third sprite is not a button.
		tempUIShow.transform.parent=giftShopBack_shop.transform;shopGiftButtonLists.Add(tempUIShow);
		tempUIShow=AddUIShow(getP_X(352),getP_Y(702),-1,0,0,7,1);
		tempUIShow.transform.parent=giftShopBack_shop.transform;shopGiftButtonLists.Add(tempUIShow);
		tempUIShow=AddUIShow(getP_X(352),getP_Y(857),-1,0,0,6,0);
		tempUIShow.transform.parent=giftShopBack_shop.transform;
		
		
		// Four diamond rows, each getH(134) below the last; row i uses sprites 26+i and 32+i and
		// the price shopDiamondkeyTo[i].
		for (int i=0;i<4;i++)
		{
			tempUIShow=AddUIShow(0,getP_Y(566)-getH(134)*i,-1,0,0,41,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			tempUIShow=AddUIShow(getP_X(175),getP_Y(502)-getH(134)*i,-1,0,0,40,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			tempUIShow=AddUIShow(getP_X(320),getP_Y(470)-getH(134)*i,-1,0,0,38,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			tempUIShow=AddUIShow(getP_X(390),getP_Y(470)-getH(134)*i,-1,0,0,26+i,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			
			tempUIShow=AddUIShow(getP_X(352),getP_Y(531)-getH(134)*i,-1,0,0,198,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			tempUIShow=AddUIShow(getP_X(352),getP_Y(531)-getH(134)*i,-1.1f,0,0,32+i,0);
			tempUIShow.transform.parent=diamondShopBack_shop.transform;
			
			tempUIShow=AddUIShow(getP_X(547),getP_Y(520)-getH(134)*i,-1,0,0,196,1);//购买
			// shopDiamondButtonLists[i] is row i's buy button, in the same order as
			// shopDiamondkeyTo.
			tempUIShow.transform.parent=diamondShopBack_shop.transform;shopDiamondButtonLists.Add(tempUIShow);
			tempNSC=CreateNumberShowCon(getP_X(218),getP_Y(539)-getH(134)*i,-1.2f,getW(60),getH(30),18,3);//钱数
			tempNSC.SetParent(diamondShopBack_shop.transform);tempNSC.notShowZero=true;
			tempNSC.SetMustCenter(true,getW(60));
			tempNSC.SetNumber(shopDiamondkeyTo[i],false);
		}
		
		
		//产生取消按钮
		closeButton_shop=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// The shop's close button is the only entry in shopUIButtonLists.
		closeButton_shop.transform.parent=background_shop.transform;shopUIButtonLists.Add(closeButton_shop);
		
		
		//********************设置 偏好设置 音效开关 成就
		background_set=AddUIShow(getP_X(401),getP_Y(717),0,0,0,46,0);
		// The settings panel's children are listed in setButtonLists_set further down, in a fixed
		// order.
		closeButton_set=AddUIShow(getP_X(309),getP_Y(525),-1,0,0,49,1);//关闭
		closeButton_set.transform.parent=background_set.transform;
		questionButton_set=AddUIShow(getP_X(444),getP_Y(522),-1,0,0,59,1);//帮助
		questionButton_set.transform.parent=background_set.transform;
		voice_set=AddUIShow(getP_X(547),getP_Y(580),-1,0,0,44,1);//音效
		voice_set.transform.parent=background_set.transform;
		backMusic_set=AddUIShow(getP_X(593),getP_Y(700),-1,0,0,61,1);//背景声音
		backMusic_set.transform.parent=background_set.transform;
		askCustom_set=AddUIShow(getP_X(401),getP_Y(728),-1,0,0,53,1);
		askCustom_set.transform.parent=background_set.transform;
		askCustom_set=AddUIShow(getP_X(401),getP_Y(728),-1,0,0,53,1);//联系客服
		askCustom_set.transform.parent=background_set.transform;
		
		moreGame_set=AddUIShow(getP_X(386),getP_Y(912),-1,getW(235),getH(80),396,1);
		moreGame_set.transform.parent=background_set.transform;
		// Order is close, help, sound, music, customer contact, more games, indexes 0 to 5.
		setButtonLists_set.Add(closeButton_set);
		setButtonLists_set.Add(questionButton_set);
		setButtonLists_set.Add(voice_set);
		setButtonLists_set.Add(backMusic_set);
		setButtonLists_set.Add(askCustom_set);
		setButtonLists_set.Add(moreGame_set);
		
		
		//宠物界面
		int petPanelHeight=1280;
		// Pet panel root with a full cover and a picture backdrop that is getW(1752) wide.
		background_pet=AddUIShow(0,0,0,0,0,1,0);
		cover_pet=AddUIShow(0,0,1,getW(1280),getH(petPanelHeight),211,0);
		cover_pet.transform.parent=background_pet.transform;
		// The backdrop is wider than the 720-pixel layout used elsewhere, and several pets below
		// sit at pixel x 827 to 1332, past that width.
		pictureBack_pet=AddUIShow((getW(1500)-18)/2,0,0,getW(1752),getH(petPanelHeight),187,0);//在中间产生框框
		pictureBack_pet.transform.parent=background_pet.transform;
		tempUIShow=AddUIShow(0-getW(40),getP_Y(70),-1,0,0,121,0);
		tempUIShow.transform.parent=background_pet.transform;
		
		
		// Seven pet buttons with otherData 0 to 6, added in that order to petShowListsButton_pet.
		tempUIShow=AddUIShow(getP_X(417),getP_Y(467)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=0;petShowListsButton_pet.Add(tempUIShow);
		// Pet k's animation uses petShowKeyTo[2k], and the next line passes petShowKeyTo[2k+1]
		// with 3 and 10 to setRandomTimeChangeTime.
		tempTrimEffect=CreateOneTrimEffect(getP_X(417),getP_Y(467)+getH(20),petShowKeyTo[0],3,null,false,getH(250),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[1],3,10);
		// The lock is parented to the pet's effect, and petLockShowLists_pet[k] pairs with
		// petShowListsButton_pet[k] because both are added once per pet in the same order.
		tempUIShow=AddUIShow(getP_X(417),getP_Y(467)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(572),getP_Y(732)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=1;petShowListsButton_pet.Add(tempUIShow);
		tempTrimEffect=CreateOneTrimEffect(getP_X(572),getP_Y(732)+getH(20),petShowKeyTo[2],3,null,false,getH(250),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[3],3,10);
		tempUIShow=AddUIShow(getP_X(572),getP_Y(732)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(214),getP_Y(871)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=2;petShowListsButton_pet.Add(tempUIShow);
		tempTrimEffect=CreateOneTrimEffect(getP_X(214),getP_Y(871)+getH(20),petShowKeyTo[4],3,null,false,getH(250),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[5],3,10);
		tempUIShow=AddUIShow(getP_X(214),getP_Y(871)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(898),getP_Y(368)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=3;petShowListsButton_pet.Add(tempUIShow);
		// Pets 3, 5 and 6 use an effect height of getH(200); the others use getH(250).
		tempTrimEffect=CreateOneTrimEffect(getP_X(898),getP_Y(368)+getH(20),petShowKeyTo[6],3,null,false,getH(200),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[7],3,10);
		tempUIShow=AddUIShow(getP_X(898),getP_Y(368)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(827),getP_Y(633)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=4;petShowListsButton_pet.Add(tempUIShow);
		tempTrimEffect=CreateOneTrimEffect(getP_X(827),getP_Y(633)+getH(20),petShowKeyTo[8],3,null,false,getH(250),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[9],3,10);
		tempUIShow=AddUIShow(getP_X(827),getP_Y(633)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(1093),getP_Y(953)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=5;petShowListsButton_pet.Add(tempUIShow);
		tempTrimEffect=CreateOneTrimEffect(getP_X(1093),getP_Y(953)+getH(20),petShowKeyTo[10],3,null,false,getH(200),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[11],3,10);
		tempUIShow=AddUIShow(getP_X(1093),getP_Y(953)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		tempUIShow=AddUIShow(getP_X(1332),getP_Y(595)+getH(20),-4,getW(200),getH(250),1,1);
		tempUIShow.transform.parent=pictureBack_pet.transform;tempUIShow.otherData=6;petShowListsButton_pet.Add(tempUIShow);
		tempTrimEffect=CreateOneTrimEffect(getP_X(1332),getP_Y(595)+getH(20),petShowKeyTo[12],3,null,false,getH(200),true);
		tempTrimEffect.transform.parent=tempUIShow.transform;
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempTrimEffect.setRandomTimeChangeTime(petShowKeyTo[13],3,10);
		tempTrimEffect.transform.position=new Vector3(tempTrimEffect.transform.position.x,tempTrimEffect.transform.position.y,-4.1f);
		tempUIShow=AddUIShow(getP_X(1332),getP_Y(595)+getH(-40),-4.2f,0,0,119,0);//锁
		tempUIShow.transform.parent=tempTrimEffect.transform;petLockShowLists_pet.Add(tempUIShow);
		
		// The pet panel's close button goes into petUIButtonLists.
		closeButton_pet=AddUIShow(getP_X(60),getP_Y(55),-6,0,0,117,1);//按钮
		closeButton_pet.transform.parent=background_pet.transform;petUIButtonLists.Add(closeButton_pet);
		
		
		
		//************宠物解锁界面
		background_petSure=AddUIShow(0,0,0,0,0,76,0);
		// Pet unlock dialog: name, price icon, price and two buttons.
		petName_petSure=AddUIShow(0,0+getH(86),-1,0,0,125,0); petName_petSure.transform.parent=background_petSure.transform;
		moneyType_petSure=AddUIShow(0-getW(50),0,-2,0,0,192,0);
		moneyType_petSure.transform.parent=background_petSure.transform;
		tempUIShow=AddUIShow(0,0,-1,0,0,198,0);
		tempUIShow.transform.parent=background_petSure.transform;
		uplockMoney_petSure=CreateNumberShowCon(0+getW(20),0,-2,getW(75),getH(30),18,3);uplockMoney_petSure.SetParent(background_petSure.transform);
		uplockMoney_petSure.notShowZero=true;
		// The unlock price passes true as SetNumber's second argument.
		uplockMoney_petSure.SetNumber(23,true);
		see_petSure=AddUIShow(0-getW(96),0-getH(102),-1,0,0,123,1);//查看
		see_petSure.transform.parent=background_petSure.transform;sureButtonLists_petSure.Add(see_petSure);
		unlock_petSure=AddUIShow(0+getW(96),0-getH(102),-1,0,0,130,1);//解锁
		// sureButtonLists_petSure holds view at index 0 and unlock at index 1.
		unlock_petSure.transform.parent=background_petSure.transform;sureButtonLists_petSure.Add(unlock_petSure);
		
		
		
		//************选中某一个宠物后，显示的宠物详细界面
		background_petInfo=AddUIShow(0,0,0,0,0,140,0);
		// Pet detail panel; the head effect is forced to z -2 under background_petInfo.
		petHeadShow_petInfo=CreateOneTrimEffect(getP_X(213),getP_Y(388),petShowKeyTo[0],3,null,false,getH(250),true);
		petHeadShow_petInfo.transform.position=new Vector3(getP_X(213),getP_Y(388),-2);
		petHeadShow_petInfo.transform.parent=background_petInfo.transform;
		petName_petInfo=AddUIShow(getP_X(365),getP_Y(226),-3,0,0,129,0);petName_petInfo.transform.parent=background_petInfo.transform;
		// Description text anchored upper-left, so longer text grows down and right from a fixed
		// corner.
		tempText=AddTextPrefab(getP_X(126),getP_Y(572),-2,getW(20),getH(20),Word.PET_DESCRIBE[0],0.5058824f,0.32156864f,0.10980392f);
		tempText.transform.parent=background_petInfo.transform;petDescribeText_petInfo=tempText.GetComponent<TextMesh>();
		petDescribeText_petInfo.anchor=TextAnchor.UpperLeft;
		petDescribeText_petInfo.alignment=TextAlignment.Left;
		skillLog_petInfo=AddUIShow(getP_X(176),getP_Y(874),-3,0,0,205,0);
		skillLog_petInfo.transform.parent=background_petInfo.transform;
		tempUIShow=AddUIShow(getP_X(374),getP_Y(882),-3,0,0,206,0);
		tempUIShow.transform.parent=background_petInfo.transform;
		// Adds a 4-pixel shift to all five skill boxes at once, which sit about 55 pixels apart.
		float movePetBoxBecauseLength=4;
		skillBoxShow_petInfo[0]=AddUIShow(getP_X(263+movePetBoxBecauseLength),getP_Y(882),-3.1f,0,0,134,0);
		skillBoxShow_petInfo[0].transform.parent=background_petInfo.transform;
		skillBoxShow_petInfo[1]=AddUIShow(getP_X(318+movePetBoxBecauseLength),getP_Y(882),-3.1f,0,0,135,0);
		skillBoxShow_petInfo[1].transform.parent=background_petInfo.transform;
		skillBoxShow_petInfo[2]=AddUIShow(getP_X(373+movePetBoxBecauseLength),getP_Y(882),-3.1f,0,0,136,0);
		skillBoxShow_petInfo[2].transform.parent=background_petInfo.transform;
		skillBoxShow_petInfo[3]=AddUIShow(getP_X(430+movePetBoxBecauseLength),getP_Y(882),-3.1f,0,0,137,0);
		skillBoxShow_petInfo[3].transform.parent=background_petInfo.transform;
		skillBoxShow_petInfo[4]=AddUIShow(getP_X(485+movePetBoxBecauseLength),getP_Y(882),-3.1f,0,0,138,0);
		skillBoxShow_petInfo[4].transform.parent=background_petInfo.transform;
		levelUpButton_petInfo=AddUIShow(getP_X(565),getP_Y(331),-3,0,0,202,1);//升级按钮
		// Level-up is index 0 of petInfoButtonLists, skill-up index 1 and close index 2.
		levelUpButton_petInfo.transform.parent=background_petInfo.transform;petInfoButtonLists.Add(levelUpButton_petInfo);
		skillUpButton_petInfo=AddUIShow(getP_X(535),getP_Y(882),-3.2f,0,0,202,1);
		skillUpButton_petInfo.transform.parent=background_petInfo.transform;petInfoButtonLists.Add(skillUpButton_petInfo);
		// The skill description is sized with getW for both axes, unlike the pet description,
		// which uses getW and getH.
		tempText=AddTextPrefab(getP_X(136),getP_Y(934),-2,getW(20),getW(20),Word.PET_SKILL_DESCRIBE[0],0.5058824f,0.32156864f,0.10980392f);
		tempText.transform.parent=background_petInfo.transform;skillDescribeText_petInfo=tempText.GetComponent<TextMesh>();
		skillDescribeText_petInfo.anchor=TextAnchor.UpperLeft;
		skillDescribeText_petInfo.alignment=TextAlignment.Left;
		
		petLvel_petInfo_2=CreateNumberShowCon(getP_X(443),getP_Y(289),-3,getW(56),getH(40),18,2);petLvel_petInfo_2.SetParent(background_petInfo.transform);
		
		// The level shows as current value, a symbol and a fixed 10, mirroring the power display.
		petLvel_petInfo=CreateNumberShowCon(getP_X(375),getP_Y(335),-3,getW(56),getH(40),18,2);petLvel_petInfo.notShowZero=true;
		petLvel_petInfo.SetParent(background_petInfo.transform);
		tempNSC=CreateNumberShowCon(getP_X(417),getP_Y(335),-3,getW(28),getH(40),14,1);tempNSC.SetParent(background_petInfo.transform);
		tempNSC.SetNumber(3,false);
		tempNSC=CreateNumberShowCon(getP_X(459),getP_Y(335),-3,getW(56),getH(40),18,2);tempNSC.SetParent(background_petInfo.transform);
		tempNSC.SetNumber(10,false);
		// Attack, health and defence use digit type 8 with four digits, blank when zero.
		petAttack_petInfo=CreateNumberShowCon(getP_X(463),getP_Y(392),-3,getW(78),getH(30),8,4);petAttack_petInfo.notShowZero=true;petAttack_petInfo.SetParent(background_petInfo.transform);
		petBlood_petInfo=CreateNumberShowCon(getP_X(515),getP_Y(442),-3,getW(78),getH(30),8,4);petBlood_petInfo.notShowZero=true;petBlood_petInfo.SetParent(background_petInfo.transform);
		petDefence_petInfo=CreateNumberShowCon(getP_X(554),getP_Y(488),-3,getW(78),getH(30),8,4);petDefence_petInfo.notShowZero=true;petDefence_petInfo.SetParent(background_petInfo.transform);
		//产生取消按钮
		closeButton_petInfo=AddUIShow(getP_X(636),getP_Y(235),-6,0,0,147,1);
		closeButton_petInfo.transform.parent=background_petInfo.transform;petInfoButtonLists.Add(closeButton_petInfo);
		
		
		
		
		//*******购买道具的界面
		background_byGold=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		// Gold shop panel with three items side by side 181 pixels apart.
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,12,0);
		tempUIShow.transform.parent=background_byGold.transform;
		
		// Icon and title sprite tables indexed by the column i.
		int[] goldIconTypes=new int[]{17,94,95};//各种类型
		int[] goldTitleTypes=new int[]{16,11,10};
		
		for (int i=0;i<3;i++)
		{
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(476),-1,0,0,goldTitleTypes[i],0);
			tempUIShow.transform.parent=background_byGold.transform;
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(576),-1,0,0,100,0);
			tempUIShow.transform.parent=background_byGold.transform;
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(576),-1,0,0,goldIconTypes[i],0);
			tempUIShow.transform.parent=background_byGold.transform;
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(666),-1,0,0,99,0);
			tempUIShow.transform.parent=background_byGold.transform;
			
			tempNSC=CreateNumberShowCon(getP_X(192)+getW(181)*i,getP_Y(666),-1.2f,getW(60),getH(30),18,3);tempNSC.notShowZero=true;tempNSC.SetParent(background_byGold.transform);
			// Prices come from tempNumber_byGold[i+3], indexes 3 to 5.
			tempNSC.SetNumber(tempNumber_byGold[i+3],false);//价格
			
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(750),-1,0,0,196,1);
			// buttonLists_byGold holds the three buy buttons at indexes 0 to 2 and close at 3.
			tempUIShow.transform.parent=background_byGold.transform;buttonLists_byGold.Add(tempUIShow);
		}
		
		tempUIShow=AddUIShow(getP_X(289),getP_Y(849),-1,0,0,14,0);
		tempUIShow.transform.parent=background_byGold.transform;
		
		//产生取消按钮
		closeButton_byGold=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		closeButton_byGold.transform.parent=background_byGold.transform;buttonLists_byGold.Add(closeButton_byGold);
		
		
		//***************获得界面
		background_byGive=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		// Daily sign-in panel with a streak day number and two reward slots.
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,108,0);
		tempUIShow.transform.parent=background_byGive.transform;//每日签到 
		tempUIShow=AddUIShow(getP_X(373),getP_Y(397),-1,0,0,113,0);
		tempUIShow.transform.parent=background_byGive.transform;
		tempUIShow=AddUIShow(getP_X(373),getP_Y(462),-1,0,0,114,0);
		tempUIShow.transform.parent=background_byGive.transform;//连续签到第 []天
		
		
		// The streak day value starts at 1.
		dayShow_byGive=CreateNumberShowCon(getP_X(373),getP_Y(462),-1.2f,getW(25),getH(36),18,1);//日
		dayShow_byGive.notShowZero=true;
		dayShow_byGive.SetParent(background_byGive.transform);
		dayShow_byGive.SetNumber(1,false);
		
		//left
		tempUIShow=AddUIShow(getP_X(300),getP_Y(562),-1,0,0,100,0);//白底
		tempUIShow.transform.parent=background_byGive.transform;
		
		tempNSC=CreateNumberShowCon(getP_X(266),getP_Y(602),-3,getW(20),getH(30),14,1);tempNSC.SetParent(background_byGive.transform);
		tempNSC.SetNumber(4,false);
		
		// The first slot's amount passes true to SetNumber; a fixed symbol sits to its left.
		firstThingNumber_byGive=CreateNumberShowCon(getP_X(326),getP_Y(602),-3,getW(100),getH(30),19,5);firstThingNumber_byGive.SetParent(background_byGive.transform);
		firstThingNumber_byGive.SetNumber(4,true);
		
		firstThing_byGive=AddUIShow(getP_X(296),getP_Y(562),-2,0,0,192,0);//钻石
		firstThing_byGive.transform.parent=background_byGive.transform;
		// The reward effect is moved to z -0.9 inside the panel and starts inactive.
		getEffect_byGive=CreateOneTrimEffect(0,getP_Y(532),112,3,null,false,getH(400));//获得红包特效
		getEffect_byGive.transform.parent=background_byGive.transform;getEffect_byGive.transform.position=new Vector3(0,getP_Y(562),(-0.9f));
		getEffect_byGive.gameObject.SetActive(false);
		
		
		
		tempUIShow=AddUIShow(getP_X(438),getP_Y(562),-1,0,0,100,0);
		tempUIShow.transform.parent=background_byGive.transform;
		
		tempNSC=CreateNumberShowCon(getP_X(412),getP_Y(602),-3,getW(20),getH(30),14,1);tempNSC.SetParent(background_byGive.transform);
		tempNSC.SetNumber(4,false);
		
		secondThingNumber_byGive=CreateNumberShowCon(getP_X(472),getP_Y(602),-3,getW(100),getH(30),19,5);secondThingNumber_byGive.SetParent(background_byGive.transform);
		secondThingNumber_byGive.SetNumber(4,true);

		secondThing_byGive=AddUIShow(getP_X(442),getP_Y(562),-2,0,0,194,0);
		secondThing_byGive.transform.parent=background_byGive.transform;
		
		
		// Cover x is getP_X(120) plus i times getW(83), or getW(84) from i=5 on. So the whole
		// offset changes at 5: i=4 uses 4*getW(83), i=5 uses 5*getW(84).
		for (int i=0;i<getCover_byGive.Length;i++)
		{
			getCover_byGive[i]=AddUIShow(getP_X(120)+i*getW(83+(i>4?1:0)),getP_Y(826),-2,0,0,106,0);
			getCover_byGive[i].transform.parent=background_byGive.transform;
		}
		
		tempUIShow=AddUIShow(getP_X(373),getP_Y(626),-1,0,0,109,0);
		tempUIShow.transform.parent=background_byGive.transform;//绿色
		tempUIShow=AddUIShow(getP_X(373),getP_Y(826),-1,0,0,111,0);//已领取   已错过  未领取
		tempUIShow.transform.parent=background_byGive.transform;
		
		tempUIShow=AddUIShow(getP_X(327),getP_Y(936),-1,0,0,112,0);
		tempUIShow.transform.parent=background_byGive.transform;
		
		// The claim button passes 3 as its last argument; getBack_byGive shares its place,
		// slightly in front, and starts inactive.
		getButton_byGive=AddUIShow(0+getW(3),getP_Y(700),-2,0,0,8,3);
		getButton_byGive.transform.parent=background_byGive.transform;buttonLists_byGive.Add(getButton_byGive);
		getBack_byGive=AddUIShow(0+getW(3),getP_Y(700),-1.9f,0,0,298,1);
		getBack_byGive.transform.parent=background_byGive.transform;
		getBack_byGive.gameObject.SetActive(false);
		
		//产生取消按钮
		closeButton_byGived=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// buttonLists_byGive holds claim at index 0 and close at index 1.
		closeButton_byGived.transform.parent=background_byGive.transform;buttonLists_byGive.Add(closeButton_byGived);
		
		
		
		//***************首冲界面
		background_firstCharge=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		// First-charge panel: title, text sprites, six reward icons and a buy button.
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,393,0);
		tempUIShow.transform.parent=background_firstCharge.transform;//首冲双倍大礼
		tempUIShow=AddUIShow(getP_X(373),getP_Y(397),-1,0,0,382,0);
		tempUIShow.transform.parent=background_firstCharge.transform;
		tempUIShow=AddUIShow(getP_X(373),getP_Y(500),-1,0,0,381,0);
		tempUIShow.transform.parent=background_firstCharge.transform;
		tempUIShow=AddUIShow(getP_X(156),getP_Y(600),-1,0,0,390,0);
		tempUIShow.transform.parent=background_firstCharge.transform;
		
		
		int[] firstChargeIconTypes=new int[]{188,88,89,90,91,192};
		// Six (x,y) pairs, mirrored about x 369: 157/581, 237/501 and 325/413, with y 706, 664,
		// 632, 632, 664, 706.
		int[] firstChargeIconPositions=new int[]{157,706,237,664,325,632,413,632,501,664,581,706};
		
		// Each icon gets a base effect, an icon and a symbol plus amount 20 pixels lower; all of
		// them are children of the panel.
		for(int i=0;i<6;i++)
		{
			tempTrimEffect=CreateOneTrimEffect(getP_X(firstChargeIconPositions[i*2]),getP_Y(firstChargeIconPositions[i*2+1]),149,3,null,false,getH(90),true);//产生底部显示
			tempTrimEffect.transform.position=new Vector3((getP_X(firstChargeIconPositions[i*2])),(getP_Y(firstChargeIconPositions[i*2+1])),-1.5f);
			tempTrimEffect.transform.parent=background_firstCharge.transform;
			
			tempUIShow=AddUIShow(getP_X(firstChargeIconPositions[i*2]),getP_Y(firstChargeIconPositions[i*2+1]),-1.6f,0,0,firstChargeIconTypes[i],0);
			tempUIShow.transform.parent=background_firstCharge.transform;
			
			tempNSC=CreateNumberShowCon(getP_X(firstChargeIconPositions[i*2]),getP_Y(firstChargeIconPositions[i*2+1]+20),-1.7f,getW(25),getH(40),14,1);
			tempNSC.SetParent(background_firstCharge.transform);
			tempNSC.SetNumber(4,false);
			
			tempNSC=CreateNumberShowCon(getP_X(firstChargeIconPositions[i*2]+35),getP_Y(firstChargeIconPositions[i*2+1]+20),-1.7f,getW(50),getH(40),19,2);
			tempNSC.SetParent(background_firstCharge.transform);
			// The first icon shows 30 and the other five show 6.
			tempNSC.SetNumber((i==0)?30:6,true);
		}
		
		tempUIMainShow=AddUIMainShow(getP_X(564),getP_Y(787),-1.7f,getW(299),getH(86),191,0);
		tempUIMainShow.transform.parent=background_firstCharge.transform;
		
		tempUIMainShow
				=AddUIMainShow(getP_X(378),getP_Y(746),-1.6f,getW(230),getH(230),125,0);
		tempUIMainShow.transform.parent=background_firstCharge.transform;
		tempUIMainShow.SetFaceLeft(false);
		tempUIShow=AddUIShow(getP_X(373),getP_Y(789),-1,0,0,109,0);
		tempUIShow.transform.parent=background_firstCharge.transform;//绿色
		getEffect_firstCharge=CreateOneTrimEffect(0,getP_Y(695),112,3,null,false,getH(400));//获得红包特效
		// The reward effect is placed at pixel y 725, although it was created at 695.
		getEffect_firstCharge.transform.parent=background_firstCharge.transform;getEffect_firstCharge.transform.position=new Vector3(0,getP_Y(725),(-0.9f));
		tempUIShow=AddUIShow(0+getW(20),getP_Y(772),-1.1f,0,0,384,0);//文字1
		tempUIShow.transform.parent=background_firstCharge.transform;
		
		getButton_firstCharge=AddUIShow(0+getW(13),getP_Y(910),-2,0,0,196,1);
		getButton_firstCharge.transform.parent=background_firstCharge.transform;buttonLists_firstCharge.Add(getButton_firstCharge);
		
		//产生取消按钮
		closeButton_firstCharge=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// buttonLists_firstCharge holds buy at index 0 and close at index 1.
		closeButton_firstCharge.transform.parent=background_firstCharge.transform;buttonLists_firstCharge.Add(closeButton_firstCharge);
		
		
		
		
		//***************获得界面星星够了
		background_byStar=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		
		// Star reward panel, laid out like the sign-in panel with two reward slots.
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,15,0);
		tempUIShow.transform.parent=background_byStar.transform;
		tempUIShow=AddUIShow(getP_X(373),getP_Y(387),-1,0,0,13,0);//你现有的星星
		tempUIShow.transform.parent=background_byStar.transform;
		// The number starts at 20 with notShowZero set.
		needNumber_byStar=CreateNumberShowCon(getP_X(277),getP_Y(387),-1.2f,getW(45),getH(36),18,3);
		needNumber_byStar.SetParent(background_byStar.transform);
		needNumber_byStar.notShowZero=true;
		needNumber_byStar.SetNumber(20,false);
		
		tempUIShow=AddUIShow(getP_X(363),getP_Y(726),-0.3f,0,0,139,0);
		tempUIShow.transform.parent=background_byStar.transform;
		
		getButton_byStar=AddUIShow(getP_X(363),getP_Y(686),-1,0,0,8,3);
		getButton_byStar.transform.parent=background_byStar.transform;buttonLists_byStar.Add(getButton_byStar);
		
		// getBack_byStar overlays the claim button at z -0.9 and starts inactive.
		getBack_byStar=AddUIShow(getP_X(363),getP_Y(686),-0.9f,0,0,298,1);
		getBack_byStar.transform.parent=background_byStar.transform;
		getBack_byStar.gameObject.SetActive(false);
		
		
		
		
		tempUIShow=AddUIShow(getP_X(363),getP_Y(835),-1,0,0,18,0);
		tempUIShow.transform.parent=background_byStar.transform;
		tempUIShow=AddUIShow(getP_X(296),getP_Y(539),-2,0,0,100,0);//白底
		tempUIShow.transform.parent=background_byStar.transform;
		
		tempNSC=CreateNumberShowCon(getP_X(266),getP_Y(579),-3,getW(20),getH(30),14,1);tempNSC.SetParent(background_byStar.transform);
		tempNSC.SetNumber(4,false);
		
		firstThingNumber_byStar=CreateNumberShowCon(getP_X(326),getP_Y(579),-3,getW(100),getH(30),19,5);firstThingNumber_byStar.SetParent(background_byStar.transform);
		firstThingNumber_byStar.SetNumber(4,true);
		
		firstThing_byStar=AddUIShow(getP_X(296),getP_Y(539),-2,0,0,192,0);//钻石
		firstThing_byStar.transform.parent=background_byStar.transform;
		
		
		tempUIShow=AddUIShow(getP_X(442),getP_Y(539),-2,0,0,100,0);
		tempUIShow.transform.parent=background_byStar.transform;
		
		tempNSC=CreateNumberShowCon(getP_X(412),getP_Y(579),-3,getW(20),getH(30),14,1);tempNSC.SetParent(background_byStar.transform);
		tempNSC.SetNumber(4,false);
		
		secondThingNumber_byStar=CreateNumberShowCon(getP_X(472),getP_Y(579),-3,getW(100),getH(30),19,5);secondThingNumber_byStar.SetParent(background_byStar.transform);
		secondThingNumber_byStar.SetNumber(4,true);

		secondThing_byStar=AddUIShow(getP_X(442),getP_Y(539),-2,0,0,194,0);
		secondThing_byStar.transform.parent=background_byStar.transform;
		
		//产生取消按钮
		closeButton_byStar=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// buttonLists_byStar holds claim at index 0 and close at index 1.
		closeButton_byStar.transform.parent=background_byStar.transform;buttonLists_byStar.Add(closeButton_byStar);
		
		
		
		
		
		
		
		//***************获得界面满体力
		background_byVality=AddUIShow(0,getP_Y(678),0,0,0,133,0);
		// Power panel: a countdown of hours, minutes and seconds plus three buy columns.
		tempUIShow=AddUIShow(getP_X(373),getP_Y(303),-1,0,0,69,0);
		tempUIShow.transform.parent=background_byVality.transform;//获得体力
		tempUIShow=AddUIShow(getP_X(373),getP_Y(400),-1,0,0,70,0);
		tempUIShow.transform.parent=background_byVality.transform;
		
		// Three two-digit fields separated by two fixed symbols.
		leftHour_byVality=CreateNumberShowCon(getP_X(262),getP_Y(400),-1.2f,getW(30),getH(40),18,2);
		leftHour_byVality.SetParent(background_byVality.transform);//小时数
		
		
		tempNSC=CreateNumberShowCon(getP_X(285),getP_Y(396),-1.2f,getW(30),getH(40),14,1);tempNSC.SetParent(background_byVality.transform);//分隔符
		tempNSC.SetNumber(2,false);
		
		
		leftMinute_byVality=CreateNumberShowCon(getP_X(311),getP_Y(400),-1.2f,getW(30),getH(40),18,2);
		leftMinute_byVality.SetParent(background_byVality.transform);//分钟数
		
		
		tempNSC=CreateNumberShowCon(getP_X(339),getP_Y(396),-1.2f,getW(30),getH(40),14,1);tempNSC.SetParent(background_byVality.transform);//分割符
		tempNSC.SetNumber(2,false);
		
		leftSecond_byVality=CreateNumberShowCon(getP_X(364),getP_Y(400),-1.2f,getW(30),getH(40),18,2);
		leftSecond_byVality.SetParent(background_byVality.transform);//秒数

		// Per-column sprite tables for title, icon and mark.
		int[] valityTitleTypes=new int[]{67,68,73};
		int[] valityIconTypes=new int[]{66,92,93};
		int[] valityMarkTypes=new int[]{63,65,64};
		
		for(int i=0;i<3;i++)
		{
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(476),-1,0,0,valityTitleTypes[i],0);//领取体力
			tempUIShow.transform.parent=background_byVality.transform;
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(576),-1,0,0,100,0);
			tempUIShow.transform.parent=background_byVality.transform;
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(576),-1,0,0,valityIconTypes[i],0);
			tempUIShow.transform.parent=background_byVality.transform;
			
			tempUIShow=AddUIShow(getP_X(220)+getW(181)*i,getP_Y(616),-1.1f,0,0,valityMarkTypes[i],0);
			tempUIShow.transform.parent=background_byVality.transform;
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(666),-1,0,0,99,0);
			tempUIShow.transform.parent=background_byVality.transform;
			
			tempNSC=CreateNumberShowCon(getP_X(192)+getW(181)*i,getP_Y(666),-1.2f,getW(60),getH(30),18,3);tempNSC.notShowZero=true;tempNSC.SetParent(background_byVality.transform);
			// Prices come from tempNumber_byVality[i+3], indexes 3 to 5.
			tempNSC.SetNumber(tempNumber_byVality[i+3],false);
			
			
			tempUIShow=AddUIShow(getP_X(172)+getW(181)*i,getP_Y(750),-1,0,0,196,1);
			tempUIShow.transform.parent=background_byVality.transform;buttonLists_byVality.Add(tempUIShow);
			
		}
		
		tempUIShow=AddUIShow(getP_X(289),getP_Y(849),-1,0,0,71,0);
		tempUIShow.transform.parent=background_byVality.transform;
		//产生取消按钮
		closeButton_byVality=AddUIShow(getP_X(652),getP_Y(304),-6,0,0,147,1);
		// buttonLists_byVality holds three buy buttons at 0 to 2 and close at 3.
		closeButton_byVality.transform.parent=background_byVality.transform;buttonLists_byVality.Add(closeButton_byVality);
		
		
		

		//战前面板界面
		background_fightBefore=AddUIShow(0,0+getH(20),0,0,0,133,0);
		
		// Pre-fight panel, shifted up getH(20) from centre, with a level number, three pet slots,
		// three chooser buttons, arrows, start and close.
		tempUIShow=AddUIShow(getP_X(376),getP_Y(240),-1,0,0,180,0);
		tempUIShow.transform.parent=background_fightBefore.transform;
		// The level number is centred within getW(80) and blank when zero.
		leveNumber_fihtBefore=CreateNumberShowCon(getP_X(383),getP_Y(238),-2,getW(100),getH(45),17,3);//关卡
		leveNumber_fihtBefore.SetParent(background_fightBefore.transform);
		leveNumber_fihtBefore.notShowZero=true;
		leveNumber_fihtBefore.SetMustCenter(true,getW(80));
		
		tempUIShow=AddUIShow(0,getP_Y(315),-1,0,0,169,0);
		tempUIShow.transform.parent=background_fightBefore.transform;
		tempUIShow=AddUIShow(0,getP_Y(500),-1,0,0,170,0);
		tempUIShow.transform.parent=background_fightBefore.transform;
		
		//大头
		petButton_1_fightBefore=AddUIShow(getP_X(163),getP_Y(496),-2,getW(144),getH(174),1,1);
		// Large pet slots 1 to 3 become fightBeforeButtonLists indexes 0 to 2.
		petButton_1_fightBefore.transform.parent=background_fightBefore.transform;petButton_1_fightBefore.SetFaceLeft(false);fightBeforeButtonLists.Add(petButton_1_fightBefore);
		petButton_2_fightBefore=AddUIShow(getP_X(358),getP_Y(496),-2,getW(144),getH(174),1,1);
		petButton_2_fightBefore.transform.parent=background_fightBefore.transform;petButton_2_fightBefore.SetFaceLeft(false);fightBeforeButtonLists.Add(petButton_2_fightBefore);
		petButton_3_fightBefore=AddUIShow(getP_X(566),getP_Y(496),-2,getW(144),getH(174),1,1);
		petButton_3_fightBefore.transform.parent=background_fightBefore.transform;petButton_3_fightBefore.SetFaceLeft(false);fightBeforeButtonLists.Add(petButton_3_fightBefore);
		
		//大头显示的图片
		petButton_1_Show_fightBefore=CreateOneTrimEffect(getP_X(163),getP_Y(496),petShowKeyTo[0] ,3,null,false,getH(174));petButton_1_Show_fightBefore.transform.parent=petButton_1_fightBefore.transform;
		// Each slot's effect is a child of its slot at z -2.1; the slots use petShowKeyTo[0], [2]
		// and [4].
		petButton_1_Show_fightBefore.transform.position=new Vector3(getP_X(163),getP_Y(496),-2.1f);
		petButton_2_Show_fightBefore=CreateOneTrimEffect(getP_X(358),getP_Y(496),petShowKeyTo[2] ,3,null,false,getH(174));petButton_2_Show_fightBefore.transform.parent=petButton_2_fightBefore.transform;
		petButton_2_Show_fightBefore.transform.position=new Vector3(getP_X(358),getP_Y(496),-2.1f);
		petButton_3_Show_fightBefore=CreateOneTrimEffect(getP_X(566),getP_Y(496),petShowKeyTo[4] ,3,null,false,getH(174));petButton_3_Show_fightBefore.transform.parent=petButton_3_fightBefore.transform;
		petButton_3_Show_fightBefore.transform.position=new Vector3(getP_X(566),getP_Y(496),-2.1f);
		
		petBottomButton_1_fightBefore=AddUIShow(getP_X(163),getP_Y(849),-2,0,0,petHeadShowKeyTo[0],1);
		// Bottom pet buttons use petHeadShowKeyTo[0..2] and become list indexes 3 to 5.
		petBottomButton_1_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(petBottomButton_1_fightBefore);
		petBottomButton_2_fightBefore=AddUIShow(getP_X(358),getP_Y(849),-2,0,0,petHeadShowKeyTo[1],1);
		petBottomButton_2_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(petBottomButton_2_fightBefore);
		petBottomButton_3_fightBefore=AddUIShow(getP_X(566),getP_Y(849),-2,0,0,petHeadShowKeyTo[2],1);
		petBottomButton_3_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(petBottomButton_3_fightBefore);
		
		leftButton_fightBefore=AddUIShow(getP_X(31),getP_Y(837),-2,getW(47),getW(104),20,1);//左移按钮
		// Left and right arrows take indexes 6 and 7; start and close below take 8 and 9.
		leftButton_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(leftButton_fightBefore);
		rightButton_fightBefore=AddUIShow(getP_X(678),getP_Y(837),-2,getW(47),getW(104),19,1);//右移按钮
		rightButton_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(rightButton_fightBefore);
		
		// A check mark per bottom button, parented to it so it hides with it.
		petBottomGou_fightBefore[0]=AddUIShow(getP_X(85),getP_Y(797),-3,0,0,167,0);petBottomGou_fightBefore[0].transform.parent=petBottomButton_1_fightBefore.transform;
		petBottomGou_fightBefore[1]=AddUIShow(getP_X(286),getP_Y(797),-3,0,0,167,0);petBottomGou_fightBefore[1].transform.parent=petBottomButton_2_fightBefore.transform;
		petBottomGou_fightBefore[2]=AddUIShow(getP_X(474),getP_Y(797),-3,0,0,167,0);petBottomGou_fightBefore[2].transform.parent=petBottomButton_3_fightBefore.transform;
		
		tempUIShow=AddUIShow(getP_X(89),getP_Y(729),-2,0,0,168,0);tempUIShow.transform.parent=petBottomButton_1_fightBefore.transform;
		
		tempUIShow=AddUIShow(getP_X(290),getP_Y(729),-2,0,0,168,0);tempUIShow.transform.parent=petBottomButton_2_fightBefore.transform;
		
		tempUIShow=AddUIShow(getP_X(491),getP_Y(729),-2,0,0,168,0);tempUIShow.transform.parent=petBottomButton_3_fightBefore.transform;
		
		// Each bottom button gets a two-digit level centred within getW(40) and blank when zero.
		petLevelNum_fightBefore[0]=CreateNumberShowCon(getP_X(129),getP_Y(729),-2.1f,getW(40),getH(30),18,2);		petLevelNum_fightBefore[0].SetParent(petBottomButton_1_fightBefore.transform);
		petLevelNum_fightBefore[0].notShowZero=true;petLevelNum_fightBefore[0].SetMustCenter(true,getW(40));petLevelNum_fightBefore[0].SetNumber(10,false);
		petLevelNum_fightBefore[1]=CreateNumberShowCon(getP_X(330),getP_Y(729),-2.1f,getW(40),getH(30),18,2);		petLevelNum_fightBefore[1].SetParent(petBottomButton_2_fightBefore.transform);
		petLevelNum_fightBefore[1].notShowZero=true;petLevelNum_fightBefore[1].SetMustCenter(true,getW(40));petLevelNum_fightBefore[1].SetNumber(10,false);
		petLevelNum_fightBefore[2]=CreateNumberShowCon(getP_X(531),getP_Y(729),-2.1f,getW(40),getH(30),18,2);		petLevelNum_fightBefore[2].SetParent(petBottomButton_3_fightBefore.transform);
		petLevelNum_fightBefore[2].notShowZero=true;petLevelNum_fightBefore[2].SetMustCenter(true,getW(40));petLevelNum_fightBefore[2].SetNumber(10,false);
		
		tempUIShow=AddUIShow(getP_X(192),getP_Y(729),-2,0,0,171,0);tempUIShow.transform.parent=petBottomButton_1_fightBefore.transform;
		
		tempUIShow=AddUIShow(getP_X(393),getP_Y(729),-2,0,0,171,0);tempUIShow.transform.parent=petBottomButton_2_fightBefore.transform;
		
		tempUIShow=AddUIShow(getP_X(594),getP_Y(729),-2,0,0,171,0);tempUIShow.transform.parent=petBottomButton_3_fightBefore.transform;
		
		
		
		
		// Pet names are children of their bottom buttons.
		petName_fightBefore[0]=AddUIShow(getP_X(151),getP_Y(689),-3,0,0,129,0);
		petName_fightBefore[0].transform.parent=petBottomButton_1_fightBefore.transform;
		petName_fightBefore[1]=AddUIShow(getP_X(352),getP_Y(689),-3,0,0,129,0);
		petName_fightBefore[1].transform.parent=petBottomButton_2_fightBefore.transform;
		petName_fightBefore[2]=AddUIShow(getP_X(540),getP_Y(689),-3,0,0,129,0);
		petName_fightBefore[2].transform.parent=petBottomButton_3_fightBefore.transform;
		
		// Fifteen icons, five per bottom button. x = 154 + (i%5)*19 + (i/5)*201 and the sprite is
		// 175+i%5; for i=7 that is x 393, sprite 177, under the second button.
		for(int i=0;i<15;i++)
		{
			tempUIShow=AddUIShow(getP_X(154+i%5*19+i/5*201),getP_Y(729),-4,0,0,175+i%5,0);
			if(i<5)
			{
				tempUIShow.transform.parent=petBottomButton_1_fightBefore.transform;
			}
			else if(i<10)
			{
				tempUIShow.transform.parent=petBottomButton_2_fightBefore.transform;
			}
			else
			{
				tempUIShow.transform.parent=petBottomButton_3_fightBefore.transform;
			}
			// levelShowButtonLists_fightBefore[0..4] belong to pet 1, [5..9] to pet 2 and [10..14]
			// to pet 3.
			levelShowButtonLists_fightBefore.Add(tempUIShow);
		}
		
		//产生开始战斗按钮
		startFight_fightBefore=AddUIShow(0,getP_Y(1012),-2,0,0,163,1);
		startFight_fightBefore.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(startFight_fightBefore);
		//产生取消按钮
		closeFightBeforeButton=AddUIShow(getP_X(652),getP_Y(239),-6,0,0,147,1);
		// Close is the last entry of fightBeforeButtonLists, index 9.
		closeFightBeforeButton.transform.parent=background_fightBefore.transform;fightBeforeButtonLists.Add(closeFightBeforeButton);
		
		
		//**************** 帮助界面
		background_help=AddUIShow(0,0,0,18,32,284,0);//UI背景
		// Help panel: three picture rows getH(250) apart, each with a title and a description.
		tempUIShow=AddUIShow(getP_X(325),getP_Y(70),-1,0,0,354,1);
		tempUIShow.transform.parent=background_help.transform;
		tempUIShow=AddUIShow(getP_X(364),getP_Y(47),-2,0,0,355,1);
		tempUIShow.transform.parent=background_help.transform;
		
		// Pixel y of each row's text, indexed the same as Word.HELP_WORD_TITLE and Word.HELP_WORD.
		int[] helpWordY=new int[]{143,466,712};
		for(int i=0;i<3;i++)
		{
			tempUIShow=AddUIShow(0,getP_Y(372)-getH(250)*i,-0.5f,18,getH(157),211,1);
			tempUIShow.transform.parent=background_help.transform;//黑色背景
			// pic_help[i] overlays the dark strip for row i; both are 18 wide and getH(157) tall.
			pic_help[i]=AddUIShow(0,getP_Y(372)-getH(250)*i,-1,18,getH(157),345,0);//产生图片背景
			pic_help[i].transform.parent=background_help.transform;
			
			tempText=AddTextPrefab(getP_X(14),getP_Y(helpWordY[i]),-2,getW(20),getH(20),Word.HELP_WORD_TITLE[i],1,1,1);
			tempText.transform.parent=background_help.transform;wordTitle_help[i]=tempText.GetComponent<TextMesh>();
			wordTitle_help[i].anchor=TextAnchor.UpperLeft;
			wordTitle_help[i].alignment=TextAlignment.Left;
			// Descriptions start at x 100, to the right of titles at x 14, and share the title's
			// y.
			tempText=AddTextPrefab(getP_X(100),getP_Y(helpWordY[i]),-2,getW(20),getH(20),Word.HELP_WORD[i],1,0.9607843f,0.40784314f);//图片下面描述
			tempText.transform.parent=background_help.transform;word_help[i]=tempText.GetComponent<TextMesh>();
			word_help[i].anchor=TextAnchor.UpperLeft;
			word_help[i].alignment=TextAlignment.Left;
		}
		nextButton_help=AddUIShow(getP_X(360),getP_Y(1085),-1,0,0,351,1);//下一页
		nextButton_help.transform.parent=background_help.transform;buttonLists_help.Add(nextButton_help);
		
		closeButton_help=AddUIShow(getP_X(69),getP_Y(60),-1,0,0,117,1);
		// buttonLists_help holds next at index 0 and close at index 1.
		closeButton_help.transform.parent=background_help.transform;buttonLists_help.Add(closeButton_help);
		
		
		//**************星星不够界面
		background_starEnough=AddUIShow(0,0,0,18,32,211,0);
		// Star-shortage panel showing current stars, a symbol and required stars, plus a buy
		// button and close.
		tempUIShow=AddUIShow(getP_X(381),getP_Y(400),-0.1f,0,0,76,0);
		tempUIShow.transform.parent=background_starEnough.transform;
		tempUIShow=AddUIShow(getP_X(374),getP_Y(291),-1,0,0,372,0);
		tempUIShow.transform.parent=background_starEnough.transform;
		tempUIShow=AddUIShow(getP_X(291),getP_Y(380),-1,0,0,371,0);
		tempUIShow.transform.parent=background_starEnough.transform;
		
		tempNSC=CreateNumberShowCon(getP_X(310),getP_Y(360),-2,getW(20),getH(30),14,1);
		tempNSC.SetParent(background_starEnough.transform);
		tempNSC.SetNumber(3,false);
		// Both numbers start at 400; the required value passes true to SetNumber.
		nowStar_starEnough=CreateNumberShowCon(getP_X(276),getP_Y(360),-2,getW(55),getH(30),18,3);
		nowStar_starEnough.SetParent(background_starEnough.transform);
		nowStar_starEnough.notShowZero=true;
		nowStar_starEnough.SetNumber(400,false);
		needStar_starEnough=CreateNumberShowCon(getP_X(346),getP_Y(360),-2,getW(55),getH(30),18,3);
		needStar_starEnough.SetParent(background_starEnough.transform);
		needStar_starEnough.notShowZero=true;
		needStar_starEnough.SetNumber(400,true);
		
		
		// getMoneyButton_starEnough is index 0 of buttonLists_starEnough, and the sprite added
		// later is its child.
		getMoneyButton_starEnough=AddUIShow(getP_X(383),getP_Y(531),-1,0,0,369,1);//购买怪物币界面
		getMoneyButton_starEnough.transform.parent=background_starEnough.transform;buttonLists_starEnough.Add(getMoneyButton_starEnough);
		tempNSC=CreateNumberShowCon(getP_X(274),getP_Y(529),-1.2f,getW(30),getH(45),8,1);
		tempNSC.SetParent(background_starEnough.transform);tempNSC.SetNumber(1,false);
		tempUIShow=AddUIShow(getP_X(309),getP_Y(531),-1.2f,0,0,366,0);
		tempUIShow.transform.parent=getMoneyButton_starEnough.transform;
		
		// Close is index 1 of buttonLists_starEnough.
		closeButton_starEnough=AddUIShow(getP_X(487),getP_Y(385),-1,0,0,367,1);//X
		closeButton_starEnough.transform.parent=background_starEnough.transform;buttonLists_starEnough.Add(closeButton_starEnough);
		
		
		//对话框
		back_myTalk=AddUIMainShow(0,3.5f,-38,getW(720),getH(216),129,0);
		// The dialog box and its children are built at z -38, in front of everything else, and the
		// root is then moved to x 200, outside the view, until something brings it back.
		back_myTalk.SetFaceLeft(false);
		continue_myTalk=AddUIMainShow(7,1.5f,-38.1f,getW(95),getH(25),114,0);//继续
		continue_myTalk.transform.parent=back_myTalk.transform;continue_myTalk.SetFaceLeft(true);
		headShow_myTalk=AddUIMainShow(-5.75f,5.5f,-38.1f,getW(300),getH(300),132,0);//头像
		headShow_myTalk.transform.parent=back_myTalk.transform;headShow_myTalk.SetFaceLeft(false);
		// Text size comes from wordPix_x and wordPix_y and line spacing from wordLengthPix, all
		// set outside Start.
		GameObject talkText=AddTextPrefab(-2.5f,5.5f,-38.7f,wordPix_x,wordPix_y,"",1,0.9647059f,0.5176471f);
		talkText.transform.parent=back_myTalk.transform;word_myTalk=talkText.GetComponent<TextMesh>();
		word_myTalk.anchor=TextAnchor.UpperLeft;
		word_myTalk.alignment=TextAlignment.Left;
		word_myTalk.lineSpacing=wordLengthPix;
		//平时隐藏对话框
		back_myTalk.transform.position=new Vector3(200,back_myTalk.transform.position.y,back_myTalk.transform.position.z);
		
		//触发新手指引
		if(userStr[6]>0&&userStr[6]<36)
		{
			// The tutorial runs only for stored steps 1 to 35; 0 and 36 or more skip it.
			isTeach=true;
		}
		else
		{
			isTeach=false;
		}
		//新手指引部分
		if(isTeach)
		{
			// The pointer hand starts at x 300, outside the view, with a bubble effect as its
			// child.
			handUI=AddUIMainShow(300,0,-37,getW(184),getH(197),5,3);
			tempTrimEffect=CreateOneTrimEffect(300,0,783,3,null,false,2.75f);//产生气泡效果
			tempTrimEffect.transform.position=new Vector3(300,0,-36.9f);
			tempTrimEffect.transform.parent=handUI.transform;
			tempTrimEffect.SetChangeImgCd(0.088f);
			// Two identical full covers are stacked, the second as a child of the first.
			allCover_teach=AddUIMainShow(0,0,-35,24,38,158,0);//最大压黑
			UIMainShow tempUIMainShow1=AddUIMainShow(0,0,-35,24,38,158,0);
			tempUIMainShow1.transform.parent=allCover_teach.transform;
			if(userStr[6]>=11)
			{
				// Tutorial progress restarts at a checkpoint: stored steps 11 to 35 resume at 11,
				// steps 1 to 10 restart at 1.
				userStr[6]=11;
			}
			else
			{
				userStr[6]=1;
			}
		}
		
		
		// Runs only now, when all six water effects and the segment positions exist.
		updateWaterTreePosition();
		// Main panel first; the checks at the end of Start may switch to another panel.
		changeWitchPanel(WITCHPANEL_UI_MAIN);
		
		
		//声音
		myButton=CreateAudio(4);
		// Background music loops at half volume and starts playing; setBackgroundMusic then
		// receives whether userStr[7] is 0.
		myBack=CreateAudio(1);
		myBack.SetLoop(true);
		myBack.SetVolumn(0.5f);
		myBack.Play();
		setBackgroundMusic (userStr[7]==0);
		
		
		//每次进入游戏都执行一次数据更新，防止本地数据更新不及时
		InitMainUINumber();
		//关卡的开闭
		updateOpenLevel();
		
		
		//数据初始化完毕，就可以进行对话界面的任务了
		if(isTeach)
		{
			// Placed after the audio setup, InitMainUINumber and updateOpenLevel, so the tutorial
			// starts on a fully built menu.
			doNextTeach();
		}
		
		if(isMoveTree)
		{
			// On restore the stored scroll is applied in one jump rather than scrolled.
			isGoToTheLevel=true;//直接瞬移
			// userStr[14] stores the y position in thousandths, e.g. 12345 becomes 12.345.
			moveBackgroud_main.transform.position=new Vector3(moveBackgroud_main.transform.position.x,userStr[14]/1000f,moveBackgroud_main.transform.position.z);
			// repeatShowCount_main is reset to -1 before putLevelButton_level runs.
			repeatShowCount_main=-1;
			putLevelButton_level();
		}
		else
		{
			// When isMoveTree is false, Start only sets the flag and does not restore; the restore
			// branch runs whenever Start finds the flag already set.
			isMoveTree=true;
		}
		
		
		//如果玩家已经购买了首充，把相应的图标也删除
		if(userStr[15]==1)
		{
			// The button is also removed from mainUIButtonLists, so code that walks that list no
			// longer finds it.
			firstChargeButton_mainUI.gameObject.SetActive(false);mainUIButtonLists.Remove(firstChargeButton_mainUI);
		}
		
		
		//星星不够下一关时，跳转到星星不够的界面
		if(userStr[5]<levelStarNeed[userStr[4]]&&userStr[13]-1<userStr[4]&&userStr[4]<400)
		{
			// Needs fewer stars than levelStarNeed[userStr[4]], userStr[13] at or below
			// userStr[4], and userStr[4] under 400. Example: 40 stars, need 45, userStr[13]=10,
			// userStr[4]=10 gives 9<10, so the shortage panel opens for level 10.
			nowChooseLevel_starEnough=userStr[4];
			changeWitchPanel(WITCHPANEL_STAR_NOT_ENOUGH);
		}
		else if(userStr[11]>0)
		{
			// userStr[11] holds a panel id to open; it is cleared and saved before switching, so
			// the panel opens once, not on every start.
			int tempPanel=userStr[11];
			userStr[11]=0;
			MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
			if(tempPanel==WITCHPANEL_SHOP)
			{
				// When the stored panel is the shop, it opens on page 1.
				nowPageChoose_shop=1;
			}
			
			changeWitchPanel(tempPanel);
		}
		else if(userStr[15]==0&&!isTeach)
		{
			// Random.Range with int bounds excludes the upper one, so this is a 1-in-4 chance
			// (values 0 to 3) of opening first charge, only when it is unbought and no tutorial is
			// running.
			if(UnityEngine.Random.Range(0,4)==0)
			{
				changeWitchPanel(WITCHPANEL_FIRST_CHARGE);
			}else if(UnityEngine.Random.Range(0,6)==0)
			{
				
			}
		}
	}
}
