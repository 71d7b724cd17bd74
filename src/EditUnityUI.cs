/*
 * Runs the end-of-level result screens: a win panel that reveals stars and rewards one by one, and
 * a lose panel that offers a retry, a way out, or a purchase. Start builds both panels once and
 * parks them off screen. ShowPanel picks a panel, works out the rewards and saves the player
 * arrays through MainBackground. Update waits until winState is set and the main background is
 * ready, then shows the matching panel, turns mouse or touch input into world points, plays the
 * queued reveals and only then lets buttons act.
 */
using UnityEngine;

public class EditUnityUI : MonoBehaviour
//主控行为的管理
{
//公共变量
	[HideInInspector]
	public int winState=0;	//胜利的状态，0=无效还没胜败，1=胜利，2=失败
	public const int PANEL_NO_USE=0,	//胜利面板等
								 PANEL_SUCESS=1,	
								 PANEL_DIE=2;

	/// <summary>
	/// Parent of every win-panel sprite, so moving or scaling this one object moves or scales the
	/// whole win panel.
	/// </summary>
	public UIMainShow background_sucess=null;	//通关结算的背景
				/// <summary>
				/// Four reward slots; slot 3 is built larger and is revealed with its own flight
				/// animation.
				/// </summary>
				public UIMainShow[] star_sucess=new UIMainShow[4];
				public UIMainShow[] log_sucess=new UIMainShow[4];
				public NumberShowContain[] number_sucess=new NumberShowContain[4];
	public UIMainShow reDoButton_sucess=null;	//按钮的盒子
	public UIMainShow nextButton_sucess=null;	//按钮的盒子

	public UIMainShow getTool_die=null;	//获取道具的盒子
		/// <summary>
		/// Sprite keys picked per offer: headShowKey by petType, and doWhatKey, buyWordKey and
		/// getToolKey by endBuyType, so each array needs at least as many entries as the largest
		/// index used.
		/// </summary>
		int[] headShowKey=new int[]{122,121,120,123,124,125,128};
		int[] doWhatKey=new int[]{212,208,225};
		/// <summary>
		/// Indexed by endBuyType when it is 0 or 1; for endBuyType 2 index 2 is used when petType
		/// is 4 and index 3 otherwise, e.g. endBuyType=2, petType=6 gives index 3.
		/// </summary>
		int[] moneyShowKey=new int[]{199,202,199,201};
		int[] buyWordKey=new int[]{219,217,218};
		int[] getToolKey=new int[]{231,207,231};
	public UIMainShow background_die=null;	//通关结算的背景
	public UIMainShow reDoButton_die=null;	//按钮的盒子
	public UIMainShow outButton_die=null;	//按钮的盒子
	public UIMainShow buyWord_die=null;	//我要买
	public UIMainShow doWhat_die=null;	//原来的 我就来做
	public UIMainShow moneyShow_die=null;	//用你的钱一样 这是显示矿石还是钻石
	public UIMainShow headShow_die=null;	//显示头像
	public UIMainShow moonPackCover_die=null;	//那些没有的时候显示的月亮包装

	/// <summary>
	/// Filled by Start and hidden until showAndShowOk or allShow turns each one on.
	/// </summary>
	public UIMainShow[] stars=new UIMainShow[3];	//三颗星
	private Vector3 vTemp=new Vector3();
	int petType=0;	//宠物的类型
	public const string KEY_PET_FIRST_WIN="USER_FIRST_WIN";
	int[] userStr=new int[20];	//玩家的信息集合
	int[] petUnlock=new int[7];
	int[] petLevels=new int[7];
	int[] petSkillLevels=new int[7];
	int[] userToolNumber=new int[4];	//是有的道具的集合
	int endBuyType=0;	//那一种购买方式 0=没有，1=宠物，2=钻石，3=副本
	/// <summary>
	/// Indexed by userStr[4], so that value must stay within 0..400.
	/// </summary>
	int[] levelStar=new int[401];	//每一个关卡的星星数量
	/// <summary>
	/// The ones digit counts the first win and the tens digit marks a first three-star win, e.g. 0
	/// becomes 1 on a first win, then 11 if it was also three stars.
	/// </summary>
	int[] firstWin=new int[401];	//每一个关卡是否第一次胜利,十记录当前剩下的次数

	public MainBackground myMain;	//主背景
	public int nowPanel=0;	//当前正在显示的面板
	//##### 以下是用来控制触动和鼠标的变量
	private float firstTouchX,firstTouchY;	//第一次点击的点，并不是按下的点，随着拖动会修改
	private float oldTouchx,oldTouchy;	//上一次点击的点
	private bool oldTouchOk=false;	//上一次点击是否OK
	private bool lastIsTouch=false;	//这一次点击是否以前触动了
	private bool isPushButton=false;	//是否按下了按钮
	/// <summary>
	/// Cleared before the first scene load so a second tap in a later frame cannot spend a coin or
	/// load a scene again.
	/// </summary>
	bool loadMe=true;	//防止二次点击
	bool isMoved=false;	//是否拖动过了，拖动过了，比如战斗的时候就不能发动了

	/// <summary>
	/// Reveals the first entry in showOrder still marked 1, sets it to 2 and schedules the next
	/// reveal from nextShowTimeSave. It returns false while something was revealed and true once
	/// nothing is pending, and Update keeps buttons inactive until it returns true.
	/// </summary>
	public bool showAndShowOk(){
		int witchShow=-1;
		for(int i=0;i<showOrder.Length;i++){
			if(showOrder[i]==1){
				witchShow=i;
				break;
			}
		}
		if(witchShow>=0){
			// Entries 0-2 are the level stars, 3-5 are reward slots 0-2, and 6 is reward slot 3.
			if (witchShow<3) {
				stars[witchShow].gameObject.SetActive(true);
				// Stars fly in from above: star 0 starts at x=-2 and star 1 at x=5, while star 2
				// is reset to start at x=0 and land at pixel x 529.
				float xF=0-2+witchShow*7,
						xE=EditUnityUI.getP_X(210f)+witchShow*EditUnityUI.getW(160f);
				if (witchShow==2) {
					xF=0;
					xE=EditUnityUI.getP_X(529f);
				}
				stars[witchShow].transform.position=new Vector3(xF,20,stars[witchShow].transform.position.z);
				stars[witchShow].SetMoveToWhere(xE,EditUnityUI.getP_Y(579-allMove),0.2f,false);
			} else if(witchShow<6) {
				star_sucess[witchShow-3].gameObject.SetActive(true);
			} else {
				star_sucess[3].gameObject.SetActive(true);
				// Unparented so its world-space flight is not affected by the panel's zoom.
				star_sucess[3].transform.parent=null;
				star_sucess[3].transform.position=new Vector3(18f,22,star_sucess[3].transform.position.z);
				star_sucess[3].SetMoveToWhere(EditUnityUI.getP_X(157f)+3*EditUnityUI.getW(140f),EditUnityUI.getP_Y(735-allMove),0.5f,false);
			}
			showOrder[witchShow]=2;
			nextShowTime=Time.time+nextShowTimeSave[witchShow];
			return false;
		}
		return true;
	}
	/// <summary>
	/// Skips the reveal animation: every entry with a state above 0 is set to 0 and placed at its
	/// final position at once. Setting nextShowTime into the past lets Update move on to the
	/// buttons in the same frame.
	/// </summary>
	private void allShow(){
		int witchShow=0;
		for(int i=0;i<7;i++){
			if(showOrder[i]>0){
				showOrder[i]=0;
				witchShow=i;
				if (witchShow<3) {
				stars[witchShow].gameObject.SetActive(true);
				float xE=EditUnityUI.getP_X(210f)+witchShow*getW(160f);
				if (witchShow==2) {
					xE=EditUnityUI.getP_X(529f);
				}
				// Stops any flight still running so it cannot pull the star away from the final
				// spot set next.
				stars[witchShow].clearMoveTo();
				stars[witchShow].transform.position=new Vector3(xE,EditUnityUI.getP_Y(579-allMove),stars[witchShow].transform.position.z);
			} else if(witchShow<6) {
				star_sucess[witchShow-3].gameObject.SetActive(true);
			} else {
				star_sucess[3].gameObject.SetActive(true);
				star_sucess[3].transform.parent=null;
				star_sucess[3].clearMoveTo();
				star_sucess[3].transform.position=new Vector3(EditUnityUI.getP_X(157f)+3*EditUnityUI.getW(140f),EditUnityUI.getP_Y(735-allMove),star_sucess[3].transform.position.z);
			}
			
			}
		}
		nextShowTime=Time.time-10f;
	}
	/// <summary>
	/// Delay after each reveal, indexed like showOrder; the last slot waits longest.
	/// </summary>
	float[] nextShowTimeSave=new float[]{0.5f,0.5f,0.5f,0.3f,0.3f,0.3f,1.0f};
	/// <summary>
	/// Per reveal: 0 = nothing to show, 1 = waiting to be revealed, 2 = already revealed.
	/// </summary>
	private int[] showOrder=new int[7];
	float nextShowTime=0;	//下一次动作的时间
	float canPushTime=0;	//多久以后可以响应的时间
	public float winTime=-300f;

	/// <summary>
	/// Turns a pixel x on a 720-wide layout into world x from -9 to 9, e.g. 210 gives 210*0.025-9 =
	/// -3.75 and 360 gives 0.
	/// </summary>
	public static float getP_X(float x){
		return x*18.0f/720.0f-9.0f;
	}
	/// <summary>
	/// Turns a pixel y on a 1280-high layout into world y from 24 down to -8, e.g. 579-allMove =
	/// 659 gives 24-16.475 = 7.525.
	/// </summary>
	public static float getP_Y(float y){
		return 24.0f-y*32.0f/1280.0f;
	}
	/// <summary>
	/// Pixel width to world width with the same 0.025 scale as getP_X, e.g. 160 gives 4.
	/// </summary>
	public static float getW(float w){
		return w*18.0f/720.0f;
	}
	/// <summary>
	/// Pixel height to world height with the same 0.025 scale, e.g. 150 gives 3.75.
	/// </summary>
	public static float getH(float h){
		return h*32.0f/1280.0f;
	}

	public void Start(){
		// myMain must be set before any AddUIMainShow call below, which all go through it.
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		MainBackground.InitUserInfoStr("PET_UNLOCK","0",null,petUnlock);
		MainBackground.InitUserInfoStr("PET_LEVEL","0",null,petLevels);
		MainBackground.InitUserInfoStr("PET_SKILL_LEVEL","0",null,petSkillLevels);
		NumberShowContain numS=null;	//临时数字记录
		UIMainShow uiTemp=null;	//临时用来隐藏的盒子
		//#####把胜利的页面载入
		background_sucess=myMain.AddUIMainShow(0,getP_Y(617-allMove),-38,getW(625),getW(754),37,0);
		TrimEffectTran getEffect=myMain.CreateOneTrimEffect(0,16f,112,3,null,false,HT_UI_MAIN.getH(400),false);
		getEffect.transform.position=new Vector3(0,18f,-37.95f);
		getEffect.transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(0,getP_Y(328-allMove),-38.1f,0,0,38,0);
		uiTemp.transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(210),getP_Y(579-allMove),-38.1f,0,0,35,0);
		uiTemp.transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(370),getP_Y(579-allMove),-38.1f,0,0,35,0);
		uiTemp.transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(529),getP_Y(579-allMove),-38.1f,0,0,35,0);
		uiTemp.transform.parent=background_sucess.transform;
		// Each star sits on top of its empty frame at the same x and is hidden until its reveal.
		stars[0]=myMain.AddUIMainShow(getP_X(210),getP_Y(579-allMove),-38.2f,0,0,34,0);
		stars[0].gameObject.SetActive(false);
		stars[0].transform.parent=background_sucess.transform;
		stars[1]=myMain.AddUIMainShow(getP_X(370),getP_Y(579-allMove),-38.2f,0,0,34,0);
		stars[1].gameObject.SetActive(false);
		stars[1].transform.parent=background_sucess.transform;
		stars[2]=myMain.AddUIMainShow(getP_X(529),getP_Y(579-allMove),-38.2f,0,0,34,0);
		stars[2].gameObject.SetActive(false);
		stars[2].transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(0,getP_Y(765-allMove),-38.1f,getW(626),getH(172),30,0); 	//横
		uiTemp.transform.parent=background_sucess.transform;
		for(int i=0;i<4;i++){
			// Slot 3 gets a larger outer sprite plus an inner frame; the other slots use only the
			// frame size.
			if (i == 3) {
				star_sucess[i]=myMain.AddUIMainShow(getP_X(157f)+i*getW(140f),getP_Y(735-allMove),-38.2f,getW(194),getH(256),155,0);
				star_sucess[i].transform.parent=background_sucess.transform;
				uiTemp=myMain.AddUIMainShow(getP_X(157f)+i*getW(140f),getP_Y(765-allMove),-38.21f,getW(162),getH(157),154,0);
				uiTemp.transform.parent=star_sucess[i].transform;
			} else {
				star_sucess[i]=myMain.AddUIMainShow(getP_X(157f)+i*getW(140f),getP_Y(765-allMove),-38.2f,getW(162),getH(157),154,0);
				star_sucess[i].transform.parent=background_sucess.transform;
			}
			log_sucess[i]=myMain.AddUIMainShow(getP_X(157f)+i*getW(140f),getP_Y(765-allMove),-38.3f,getW(76),getH(78),43,0);
			log_sucess[i].transform.parent=star_sucess[i].transform;
			numS=myMain.CreateNumberShowCon(getP_X(127)+i*getW(140f),getP_Y(808-allMove),-38.3f,getW(30),getH(30),14,1);
			numS.SetParent(star_sucess[i].transform);
			// Placeholder values only; ShowPanel sets the real counts before the slots are shown.
			numS.SetNumber(4,false);
			number_sucess[i]=myMain.CreateNumberShowCon(getP_X(182)+i*getW(140f),getP_Y(808-allMove),-38.3f,getW(90),getH(35),19,5);
			number_sucess[i].SetParent(star_sucess[i].transform);
			number_sucess[i].SetNumber(40000,true);
		}
		uiTemp=myMain.AddUIMainShow(getP_X(236),getP_Y(886-allMove),-38.1f,0,0,40,0);
		uiTemp.transform.parent=background_sucess.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(474),getP_Y(886-allMove),-38.1f,0,0,33,0);
		uiTemp.transform.parent=background_sucess.transform;
		reDoButton_sucess=myMain.AddUIMainShow(getP_X(229),getP_Y(974-allMove),-38.1f,0,0,46,0);
		reDoButton_sucess.transform.parent=background_sucess.transform;
		nextButton_sucess=myMain.AddUIMainShow(getP_X(475),getP_Y(974-allMove),-38.1f,0,0,25,0);
		nextButton_sucess.transform.parent=background_sucess.transform;

		//#####把失败的页面载入
		background_die=myMain.AddUIMainShow(0,getP_Y(617-allMove),-38,getW(625),getH(754),37,0);
		uiTemp=myMain.AddUIMainShow(0,getP_Y(328-allMove),-38.1f,0,0,29,0);
		uiTemp.transform.parent=background_die.transform;
		buyWord_die=myMain.AddUIMainShow(0,getP_Y(579-allMove),-38.1f,0,0,217,0);
		buyWord_die.transform.parent=background_die.transform;
		uiTemp=myMain.AddUIMainShow(0,getP_Y(685-allMove),-38.1f,getW(500),getH(140),197,0);
		uiTemp.transform.parent=background_die.transform;
		headShow_die=myMain.AddUIMainShow(0-getW(70),getP_Y(685-allMove),-38.2f,getW(100),getH(130),headShowKey[0],0);
		headShow_die.transform.parent=background_die.transform;
		doWhat_die=myMain.AddUIMainShow(0+getW(70),getP_Y(645-allMove),-38.2f,0,0,208,0);
		doWhat_die.transform.parent=background_die.transform;
		moneyShow_die=myMain.AddUIMainShow(0+getW(70),getP_Y(720-allMove),-38.2f,0,0,202,0);
		moneyShow_die.transform.parent=background_die.transform;
		moonPackCover_die=myMain.AddUIMainShow(0,getP_Y(685-allMove),-38.3f,getW(500),getH(140),196,0);
		moonPackCover_die.transform.parent=background_die.transform;
		getTool_die=myMain.AddUIMainShow(0,getP_Y(800-allMove),-38.1f,0,0,231,1);
		getTool_die.transform.parent=background_die.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(236),getP_Y(886-allMove),-38.1f,0,0,40,0);
		uiTemp.transform.parent=background_die.transform;
		uiTemp=myMain.AddUIMainShow(getP_X(474),getP_Y(886-allMove),-38.1f,0,0,36,0);
		uiTemp.transform.parent=background_die.transform;
		reDoButton_die=myMain.AddUIMainShow(getP_X(229),getP_Y(974-allMove),-38.1f,0,0,46,0);
		reDoButton_die.transform.parent=background_die.transform;
		outButton_die=myMain.AddUIMainShow(getP_X(475),getP_Y(974-allMove),-38.1f,0,0,44,0);
		outButton_die.transform.parent=background_die.transform;

		// Both panels are built at their real positions, so this moves them off screen until a
		// result arrives.
		ShowPanel(PANEL_NO_USE);
	}
	/// <summary>
	/// Vertical offset in layout pixels subtracted from every y passed to getP_Y.
	/// </summary>
	int allMove=-80;
	bool isNotUseGetToolButton=false;	//是否“去购买”的按钮不用了

	/// <summary>
	///  更新购买的东西，包括背景，文字，购买的内容，价格
	/// </summary>
	private void updateBuyThing(){
		// Chooses the offer shown on the lose panel and sets its sprites. endBuyType ends as 0
		// when nothing can be offered, and the moon cover is shown in that case.
		petType=0;
		//##### 先确定要购买的东西是什么....
		endBuyType=Random.Range(0,2);	//随机0或者1
		if (endBuyType==1) {
			endBuyType=2;	//直接购买宠物
		}
		if (endBuyType==1) {
			petType=myMain.tdShowKeyTo[Random.Range(0,3)];	//随机1到3个宠物
			if(petType>=0){
				if(petType>=3){	//后两个要检查
					petType--;
				}
				if (petLevels[petType]<9 && petSkillLevels[petType]<4) {
					
				} else {
					endBuyType=0;	//改成购买没用的道具
				}
			} else {
				endBuyType=0;	//改成购买没用的道具
			}
		} else if(endBuyType==2){ 	
			// A coin flip sets which of pets 6 and 4 is tried first; a pet is offered only while
			// its petUnlock entry is 0, and if both are unlocked the offer drops to 0.
			if (Random.Range(0,2)==1) {
				if (petUnlock[6]==0) {
					petType=6;
				} else if (petUnlock[4]==0) {
					petType=4;
				} else {
					endBuyType=0;	//改成购买没用的道具
				}
			} else {							
				if (petUnlock[4]==0) {
					petType=4;
				} else if (petUnlock[6]==0) {
					petType=6;
				} else {
					endBuyType=0;	//改成购买没用的道具
				}
			}
		} else {
			endBuyType=0;	//改成购买没用的道具
		}
		if (endBuyType==0) {
			moonPackCover_die.gameObject.SetActive(true);
		} else {
			moonPackCover_die.gameObject.SetActive(false);
		}
		buyWord_die.setType(buyWordKey[endBuyType]);
		doWhat_die.setType(doWhatKey[endBuyType]);
		moneyShow_die.setType(moneyShowKey[(endBuyType<2)?endBuyType:((petType==4)?2:3)]);
		// A negative petType falls back to head sprite index 0.
		headShow_die.setType(headShowKey[petType<0?0:petType]);
		getTool_die.setType(getToolKey[endBuyType]);
		//##### 确定要购买的东西是什么结束，往后面显示
	}

	/// <summary>
	/// 显示某一个面板 ，这就是外面的管理接口  显示面板0=全隐藏，1胜利，2失败
	/// </summary>
	public void ShowPanel(int witchPanel) {
		// Recorded so Update calls ShowPanel only once per result.
		nowPanel=witchPanel;
		if (witchPanel == PANEL_NO_USE) {
			// Hiding means moving to x=-300; nothing is destroyed, so the panels can be shown
			// again.
			background_die.transform.position = new Vector3(-300, background_die.transform.position.y, background_die.transform.position.z);
			background_sucess.transform.position = new Vector3(-300, background_sucess.transform.position.y, background_sucess.transform.position.z);
		} else if (witchPanel == PANEL_SUCESS) {
			// A new glow object is added on each call, so each call adds one more.
			UIMainShow heartGlow=myMain.AddUIMainShow(0,8,-37.9f,18,32,48,0);	//心回复光效
			background_die.transform.position = new Vector3(-300, background_die.transform.position.y, background_die.transform.position.z);
			background_sucess.transform.position = new Vector3(0, background_sucess.transform.position.y, background_sucess.transform.position.z);
			int witchLevel=myMain.GetStar();
			for(int i=0;i<4;i++){
				star_sucess[i].gameObject.SetActive(false);
			}
			this.myMain.SetAlreadyTalk(1);	//把剧情改成已经说过的颜色
			// Random.Range with ints excludes the top value, so the +1 makes getThingLevel[1]
			// reachable.
			int sucessLeft=Random.Range(myMain.getThingLevel[0],myMain.getThingLevel[1]+1);	//胜利时得到的金币随机
			// The saved arrays are reloaded here so the rewards below are added to the latest
			// stored values.
			MainBackground.InitUserInfoStr(KEY_PET_FIRST_WIN,"0",null	,firstWin);

			MainBackground.InitUserInfoStr("USER_INFO","0",null	,userStr);
			MainBackground.InitUserInfoStr("USER_TOOL_NUMBER","0",null	,userToolNumber);
			MainBackground.InitUserInfoStr("USER_LEVEL_STAR","0",null	,levelStar);
			//### 进行关卡升级
			if (userStr[12]<userStr[4]+1) {	//如果通关的关卡>新手开的关卡，就修改
				userStr[12]=userStr[4]+1;
			}
			//### 进行关卡升级结束
			showOrder[0]=1;
			if (witchLevel==0) {
				// Integer math: a base of 100 gives 50 for star level 0 and 75 for star level 1,
				// and stays 100 for level 2.
				sucessLeft/=2;
			} else if(witchLevel==1) {
				sucessLeft=sucessLeft*3/4;
				showOrder[1]=1;
			} else if(witchLevel==2) {
				showOrder[1]=1;
				showOrder[2]=1;
			}
			for(int i=1;i<star_sucess.Length;i++){
				star_sucess[i].gameObject.SetActive(false);
			}
			//### 仅仅第一次成功，去掉第一次胜利的道具
			bool gotFirstWin=false;	//是否第一次获得了
			bool gotAllFirstWin=false;	//是否第一次完全获得了
			// Ones digit below 1 means this level has not been won before, so this win counts as
			// the first.
			if (userStr[4]>=0 && firstWin[userStr[4]]%10<1) {
				firstWin[userStr[4]]++;
				gotFirstWin=true;
			}
			// Below 10 means the tens digit is not yet set, so the first three-star clear is paid
			// once only.
			if (witchLevel==2 && userStr[4]>=0 && firstWin[userStr[4]]<10) {
				firstWin[userStr[4]]+=10;
				gotAllFirstWin=true;
			}
			//### 仅仅第一次成功，去掉第一次胜利的道具--结束
			showOrder[3]=1;
			number_sucess[0].SetNumber(sucessLeft,true);
			// Keeps the best star count, stored as witchLevel+1 so 0 can mean never cleared.
			if (userStr[4]>=0 && levelStar[userStr[4]]<witchLevel+1) {
				levelStar[userStr[4]]=witchLevel+1;
			}
			int oneWinToolTo=-1;	//杀敌时得到的道具号码，0不是道具是钻石
			// getThingLevel[2] acts as a percent chance of a bonus drop.
			if(Random.Range(0,100)<myMain.getThingLevel[2]){	//随机会得到东西
				int allToolChance=0;
				for(int i=0;i<myMain.getToolChance.Length;i++){
					allToolChance+=myMain.getToolChance[i];
				}
				// Weighted pick: with weights {2,3,5} the total is 10, a roll of 4 passes the
				// running sums 2 and 5 and stops at index 1.
				int witchToolChance=Random.Range(0,allToolChance);
				int witchThingTo=-1;
				allToolChance=0;
				for(int i=0;i<myMain.getToolChance.Length;i++){
					allToolChance+=myMain.getToolChance[i];
					if(witchToolChance<allToolChance){
						witchThingTo=i;
						break;
					}
				}
				oneWinToolTo=witchThingTo;
				// Result 0 adds one to userStr[3], 1-4 add one to tool slot result-1, and higher
				// results add one to userStr[1].
				if (witchThingTo==0) {	//没有东西就给钻石
					log_sucess[1].setType(42);
					userStr[3]++;
				} else if (witchThingTo<5) {
					log_sucess[1].setType(18+witchThingTo-1);
					userToolNumber[witchThingTo-1]++;
				} else {	//是金币的时候
					log_sucess[1].setType(41);
					userStr[1]+=1;
				}
				number_sucess[1].SetNumber(1,true);
				showOrder[4]=1;
			}
			if (gotFirstWin) {	//第一次获得
				// The first-win coin goes into slot 1 when no drop was rolled, joins slot 1's
				// count when the drop was outcome 5, and otherwise uses slot 2.
				int hasEd=-1;
				if(oneWinToolTo<0){
					hasEd=1;	//现金已经有了，第二个加的
				} else if(oneWinToolTo==5){
					number_sucess[1].SetNumber(number_sucess[1].nowNum+1,true);
					userStr[1]+=1;
				} else {
					hasEd=2;
				}
				if (hasEd>0) {
					number_sucess[hasEd].SetNumber(1,true);
					log_sucess[hasEd].setType(41);
					userStr[1]++;
					// Slot n of star_sucess is revealed by showOrder[n+3].
					showOrder[hasEd+3]=1;
				}
			}
			if (gotAllFirstWin) {
				showOrder[6]=1;
				star_sucess[3].gameObject.SetActive(false);
				log_sucess[3].setType(42);
				number_sucess[3].SetNumber(myMain.getThingLevel[3],true);
				userStr[3]+=myMain.getThingLevel[3];
			}
			// All four arrays are saved before the animation starts, so rewards are kept even if
			// the player leaves early.
			userStr[0]+=sucessLeft;	//加上这一次得到的所有矿石，集合起来累计
			MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);	//保存修改好的信息
			MainBackground.SaveAllArrayJustPrefs("USER_TOOL_NUMBER",userToolNumber);	//保存修改好的信息
			MainBackground.SaveAllArrayJustPrefs("USER_LEVEL_STAR",levelStar);	//保存修改好的信息
			MainBackground.SaveAllArrayJustPrefs(KEY_PET_FIRST_WIN,firstWin);	
			// The panel starts at 30% scale and setSucessZoom grows it back toward the full panel
			// size.
			background_sucess.transform.localScale=new Vector3(0.3f,0.3f,background_sucess.transform.localScale.z);
			background_sucess.setSucessZoom(0.5f,EditUnityUI.getW(625f),EditUnityUI.getW(754f));
			// Reveals start one second after the zoom begins, and input cannot skip them before
			// canPushTime.
			nextShowTime=Time.time+1.0f;
			canPushTime=Time.time+1.0f;
		} else if (witchPanel == PANEL_DIE) {
			// The lose panel shows a new offer on each call.
			updateBuyThing();	//刷新购买的物品
			this.myMain.SetAlreadyTalk(1);	//把剧情改成已经说过的颜色
			// Reloaded because the retry button spends userStr[1] and saves the whole array.
			MainBackground.InitUserInfoStr("USER_INFO","0",null	,userStr);
			UIMainShow heartGlow=myMain.AddUIMainShow(0,8,-37.9f,18,32,48,0);	//心回复光效
			background_die.transform.position = new Vector3(0, background_die.transform.position.y, background_die.transform.position.z);
			background_sucess.transform.position = new Vector3(-300, background_sucess.transform.position.y, background_sucess.transform.position.z);
			background_die.setSucessZoom(0.5f,EditUnityUI.getW(625f),EditUnityUI.getW(754f));
		}
	}

	void Update(){
		// winState is set elsewhere; while it is 0 nothing here runs.
		if(this.winState>0){	//结算画面中时
			if(myMain.isWaitingStart &&	Time.time>myMain.showProcessPanelTime && !myMain.isWait_talk){
				// Only the first frame after the result calls ShowPanel, which also clears any
				// success animation still playing.
				if(this.nowPanel!=winState){
					if(myMain.succesAni != null) {
						myMain.MyDestoryTrimEffect(myMain.succesAni);
						myMain.succesAni=null;
					}
					ShowPanel(this.winState);
				}

				//#####以下是用来控制触动和鼠标的变量   移到外面和方法函数并列
				isPushButton=false;
				// Mouse: held sets oldTouchOk, and the release frame sets isPushButton. Touch: one
				// finger down sets oldTouchOk, and the frame with no fingers after a press sets
				// isPushButton. With two or more fingers the previous state is kept.
				if(MainBackground.isWindows){	//windows系统的键盘文件
					if(Input.GetMouseButton(0)){
						if(oldTouchOk){
							lastIsTouch=true;
						}
						oldTouchOk=true;
						oldTouchx=Input.mousePosition.x;
						oldTouchy=Input.mousePosition.y;
						isMoved=false;
					} else if(Input.GetMouseButtonUp(0)){
						isPushButton=true;
						oldTouchOk=false;	//按了就完成
						lastIsTouch=false;	//都鼠标的按键值为0的信号
					} else{
						oldTouchOk=false;
						lastIsTouch=false;	//都鼠标的按键值为0的信号
					}
				} else if(Input.touchCount==0){
					if(oldTouchOk){
						isPushButton=true;
					}
					oldTouchOk=false;
					lastIsTouch=false;
				} else if(Input.touchCount==1){
					if(oldTouchOk){
						lastIsTouch=true;
					}
					oldTouchOk=true;
					oldTouchx=Input.touches[0].position.x;
					oldTouchy=Input.touches[0].position.y;
					isMoved=false;
				}
				if(isPushButton || oldTouchOk){
					// The point is converted while held and on release, and vTemp keeps the last
					// held point for the release frame.
					vTemp=Camera.main.ScreenToWorldPoint(new Vector3(oldTouchx,oldTouchy,Camera.main.nearClipPlane));
				}
				// First frame of a press: records the start point before lastIsTouch turns true on
				// the next frame.
				if(oldTouchOk && !lastIsTouch){
					firstTouchX=vTemp.x;
					firstTouchY=vTemp.y;
				}
				//#####以下是用来控制触动和鼠标的变量   移到外面和方法函数并列
				if(isPushButton || oldTouchOk){
					// Any touch after canPushTime skips the remaining reveals.
					if(canPushTime<Time.time){
						allShow();
					}
				}
				if(Time.time<nextShowTime){
					return;
				}
				// Buttons stay inactive until every queued reveal is done.
				if(!showAndShowOk()){
					return;
				}
				if(winState==PANEL_SUCESS){
					//########### 控制胜利的时候的按钮
					UIMainShow toRun=reDoButton_sucess;
					if(isPushButton || oldTouchOk){
						// Mode 2 on release and 1 while held; with no touch the highlight is
						// cleared.
						toRun.CheckTouch(vTemp.x,vTemp.y,(isPushButton)?2:1);
					} else {
						toRun.ClearShow();
					}
					toRun=nextButton_sucess;
					if(isPushButton || oldTouchOk){
						toRun.CheckTouch(vTemp.x,vTemp.y,(isPushButton)?2:1);
					} else {
						toRun.ClearShow();
					}
					if(reDoButton_sucess.IsPush()){	//重新开始
						// When userStr[6] is not 0, a retry costs one userStr[1], and nothing
						// happens if it is 0. Otherwise the button takes the same path as the next
						// button.
						if (userStr[6]!=0) {
							if (userStr[1]>0 && loadMe) {	//战斗的时候要到面板上南，没钱还卿
								loadMe=false;
								userStr[1]-=1;
								MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
								Application.LoadLevel("main_fight");
							}
						} else {
							if (userStr[6]==0) {
								userStr[6]=1;
								MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
							}
							if (userStr[4] != 400) {
								if (userStr[4]>0) {
									// getH(150)*1000 = 3.75*1000, so 3750 is taken from
									// userStr[14] whenever userStr[4] is between 1 and 399 or
									// above 400.
									userStr[14]-=(int)(getH(150f)*1000f);
									MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
								}
							}
							if (userStr[6]>=36) {
								userStr[4]+=1;
								userStr[11]=6;
								MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
							}
							Application.LoadLevel("ht_ui_main");	//回到主页
						}
					} else if(nextButton_sucess.IsPush()){
						if (userStr[6]==0) {
							userStr[6]=1;
							MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
						}
						if (userStr[4] != 400) {
							if (userStr[4]>0) {
								userStr[14]-=(int)(getH(150f)*1000f);
								MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
							}
						}
						// Only after userStr[6] has been raised to 36 elsewhere does this move
						// userStr[4] to the next level and set userStr[11] to 6.
						if (userStr[6]>=36) {
							userStr[4]+=1;
							userStr[11]=6;
							MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
						}
						
						Application.LoadLevel("ht_ui_main");	//回到主页
					}
				} else {
					//########### 控制胜利的时候的按钮完成
					//########### 控制失败的时候的按钮
					UIMainShow toRun=reDoButton_die;
					if(isPushButton || oldTouchOk){
						toRun.CheckTouch(vTemp.x,vTemp.y,(isPushButton)?2:1);
					} else {
						toRun.ClearShow();
					}
					toRun=outButton_die;
					if(isPushButton || oldTouchOk){
						toRun.CheckTouch(vTemp.x,vTemp.y,(isPushButton)?2:1);
					} else {
						toRun.ClearShow();
					}
					// After a purchase starts, the get-tool button is no longer tested until
					// showBuyButton turns it back on.
					if(!isNotUseGetToolButton){
						toRun=getTool_die;
						if(isPushButton || oldTouchOk){
							toRun.CheckTouch(vTemp.x,vTemp.y,(isPushButton)?2:1);
						} else {
							toRun.ClearShow();
						}
					}
					if(reDoButton_die.IsPush()){	//重新开始
						
						// Unlike the win panel, retrying after a loss always needs at least one
						// userStr[1].
						if (userStr[1]>0 && loadMe) {	//战斗的时候要到面板上南，没钱还卿
							loadMe=false;
							userStr[1]-=1;
							MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
							Application.LoadLevel("main_fight");
						}
					} else if(outButton_die.IsPush()){
						if(loadMe){
							loadMe=false;
							Application.LoadLevel("ht_ui_main");	//回到主页
						}
					} else if(this.getTool_die.IsPush() && loadMe){
						this.getTool_die.ClearShow(); 	//去除按钮的出现
						getTool_die.gameObject.SetActive(false);
						isNotUseGetToolButton=true;
						// endBuyType 1 keeps 13, endBuyType 2 uses 4 for pet 4 and 5 otherwise,
						// and endBuyType 0 also keeps 13 without setting userStr[18].
						int showWhat=13;	//购买宠物，显示哪一个
						if (endBuyType==1) {
							showWhat=13;
							// The chosen pet is saved in userStr[18] before the purchase opens.
							userStr[18]=petType;
						} else if(endBuyType==2) {
							if (petType==4) {
								showWhat=4;
							} else {
								showWhat=5;
							}
							userStr[18]=petType;
						}
							
						MainBackground.SaveAllArrayJustPrefs("USER_INFO",userStr);
						myMain.nowBuyThing(showWhat,1,true);
					}
					//########### 控制失败的时候的按钮完成
				}
			}
		}
	}
	/// <summary>
	/// Brings back the get-tool button hidden by a purchase, so it is tested again on the lose
	/// panel.
	/// </summary>
	public void showBuyButton(){
		getTool_die.gameObject.SetActive(true);
		isNotUseGetToolButton=false;
	}
}
