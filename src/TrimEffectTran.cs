/*
 * Moves, times and ends one sprite effect whose frames are drawn by the TrimEffectShowIn on its
 * first child. setType resets every mode and restarts the child's animation, and the Set methods
 * then turn on optional behaviours. Update runs these in a fixed order each frame: delayed
 * appearance, a straight move to a point, occasional one-off animations, homing onto a Monster, a
 * second bullet flight, shrinking to nothing, and following a Transform. The timed motions
 * interpolate from a start point captured when the mode is set, by the fraction of the duration
 * that has passed. Effects are ended through MainBackground.MyDestoryTrimEffect.
 */
using UnityEngine;

public class TrimEffectTran : MonoBehaviour {
	public const int EFFECT_TYPE_ONCE_STAY = 0;//播放一次,就销毁,停留在原地不动;持续addtype时间
	public const int EFFECT_TYPE_ONCE_MOVE_WITH = 1;//播放一次,就销毁,会跟随着某个东西;持续addtype时间
	public const int EFFECT_TYPE_ALWAYS_WITH = 2;//会一直跟随着某个东西
	public const int EFFECT_TYPE_ALWAYS_STAY = 3;//一直停留在原地不动
	public const int EFFECT_TYPE_GO_ON_PET = 4;//跟随着怪物并撞击并消失
	public const int EFFECT_TYPE_GO_ON_PET_ATTACK = 5;//跟随着怪物并撞击并消失后在原地产子弹
	public const int EFFECT_TYPE_BULLET_END_FIGHT = 7;//停留在原地然后战斗之后爆炸，左右攻击0，上下攻击1//结束战斗达到一些要求之后要换图，如果小于要求的帧数就不换图
	public const int EFFECT_TYPE_ONCE_STAY_END = 8;//播放一次就销毁替换成特定图,然后在当前图上等待
	public const int GO_ON_PET_EFFECT_SHOW_TYPE = 1146;//GoOnPet类型的子弹需要的类型

	//这两个值都可以直接在类之外进行访问，也就是说，是这个类的属性
	[HideInInspector]  public int uvIndex = 0;
	//这是类型：1-60是特效；60-120树木；120-180是怪物子弹；180-185为建筑物
	private int nowTextureIndex = 0;
	[HideInInspector]  public int type = -1;//注意！！！如果-1就不需要走了,如果小于-1那是填充物，显示背景的时候用
	private bool isWitch = false;
	private MainBackground myMain;
	private Transform targetTra;
	private float endX,endY;//只移动一次到的结束点
	private float oldX,oldY;
	private Monster targetMons;
	[HideInInspector]  public bool noNeedStop = false;//这个效果不需要在分配BACKGROUND.ALLstopMove==TRUE停止?
	[HideInInspector]  public int imgNowIndex;
	[HideInInspector]  public int imgStartIndex;//起始图的位置，为了确认是否到头了。
	private bool isMoveTo = false;//是否期望移动到某点
	private bool isTurnLeft = false;//是否转向左边
	private bool isDeleteMoveTo = false;//移动结束,是否销毁自己
	float moveToSpeed;//移动速度
	bool xIsLess, yIsless;//x变量的值是否较小
	float xKeyToDis, yKeyToDis;
	private bool isMoveToAddStar =false;//移动到达后要增加的星等
	private int addStarType;//河道的类型
	private bool isZoomToZero = false;//是否要缩放到0
	private float zoomToZeroEndTime;//到0时间
	private float zoomTozeroCd;
	private float oldScaleX;
	private float oldScaleY;
	private float moveWithOffset_X;
	private float moveWithOffset_Y;
	private TrimEffectShowIn effsctShowIn;
	private bool startJudgeSecondBullet;
	private int bulletSecondType;
	private Monster secondBulletTag;
	private float endX_bullet,endY_bullet;
	private float oldX_bullet,oldY_bullet;
	private float cd_bullet;
	private bool isRandomShow = false;
	private int randomType;
	private float nextRandomShowTime;
	private float randomStartTime;
	private float randomTimeRange;
	//类型切换时延迟隐藏期间消失获得的时间
	private bool isDelayShow = false;
	private float delayTime = 0;
	private float delayShow_x,delayShow_y;
	//EFFECT_TYPE_ONCE_STAY和EFFECT_TYPE_ONCE_MOVE_WITH时额外重复播放的次数，默认为0
	[HideInInspector]  public int showTimes = 0;
	float lastChangeImgTime = -1;
	bool isFaceLeft = true;
	Vector2 vertices0 = new Vector2 (0, 0), vertices1 = new Vector2 (0, 0), vertices2 = new Vector2 (0, 0), vertices3 = new Vector2 (0, 0);
	int effectType = -1;
	float yScale = 1;
	float endTime = -1;
	//本次动画的时间长度
	float cd = 1;

	//子弹2的动画
	float endTime_bullet = -1;

	//子弹2的scale，-1000000时表示不更改
	float scale_bullet = 1;
	float changeImg_bullet = 0.133f;

	/// <summary>
	/// Parks the effect at x -300 until cd seconds pass, after which Update places it at (x, y).
	/// cd_bullet is shortened by the delay while endTime_bullet stays the same, so a second
	/// bullet's interpolation starts at 0 just as the effect appears. This needs SetSecondBullet to
	/// be called first; otherwise cd_bullet is overwritten and the parked position becomes the
	/// start point.
	/// </summary>
	public void setDelayShow(float x,float y,float cd){
		isDelayShow = true;
		delayShow_x = x;
		delayShow_y = y;
		delayTime = Time.time + cd;
		cd_bullet -= cd;
		transform.position = new Vector3(-300,delayShow_y,transform.position.z);
	}

	/// <summary>
	/// Starts a flight from the current world position to (x, y) lasting time seconds. When it
	/// ends, judgeSecondBullet turns the effect into bulletSecondType, played with frame interval
	/// changeImg. The rotation is MainBackground.myAtan_2 of the start-minus-end vector, converted
	/// to degrees.
	/// </summary>
	public void SetSecondBullet(float x,float y,float time,int bulletSecondType,float scale,float changeImg = 0.133f){
		endTime_bullet = Time.time + time;
		endX_bullet = x;
		endY_bullet = y;
		oldX_bullet = transform.position.x;
		oldY_bullet = transform.position.y;
		changeImg_bullet = changeImg;
		//计算子弹朝向
		float nowXRadio = (oldX_bullet - endX_bullet);
		float nowYRadio = (oldY_bullet - endY_bullet);
		float nowRadio = MainBackground.myAtan_2(nowXRadio,nowYRadio);
		transform.localRotation = Quaternion.Euler(0,0,nowRadio * Mathf.Rad2Deg);
		scale_bullet = scale;
		cd_bullet = time;
		this.bulletSecondType = bulletSecondType;
		startJudgeSecondBullet = true;
	}

	public void SetTurnLeft(bool isTurnLeft){
		this.isTurnLeft = isTurnLeft;
	}
		
	/// <summary>
	/// Starts a homing shot at tagetMon using frame row GO_ON_PET_EFFECT_SHOW_TYPE. setType first
	/// clears the other modes, then the 0.5 s timing, the start point and the rotation toward the
	/// monster are set. Positions here are local, unlike in SetMoveToWhere.
	/// </summary>
	public void setTypeGoOnPet(Monster tagetMon){
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		setType (GO_ON_PET_EFFECT_SHOW_TYPE, EFFECT_TYPE_GO_ON_PET, null);
		type = GO_ON_PET_EFFECT_SHOW_TYPE;
		effectType = EFFECT_TYPE_GO_ON_PET;
		targetMons = tagetMon;
		uvIndex = 0;
		isTurnLeft = false;
		isZoomToZero = false;
		noNeedStop = false;
		isMoveTo = false;
		cd = 0.5f;
		endTime = Time.time + cd;
		oldX = transform.localPosition.x;
		oldY = transform.localPosition.y;
		moveWithOffset_X = 0;
		moveWithOffset_Y = 0;
		imgNowIndex = type;
		imgStartIndex = type;
		//计算子弹朝向
		float nowXRadio = (tagetMon.transform.localPosition.x - transform.localPosition.x);
		float nowYRadio = (tagetMon.transform.localPosition.y - transform.localPosition.y);
		float nowRadio = MainBackground.myAtan_2(nowXRadio,nowYRadio);
		transform.position = new Vector3(transform.position.x,transform.position.y,-14);
		transform.localRotation = Quaternion.Euler(0,0,nowRadio * Mathf.Rad2Deg + 270);
	}

	/// <summary>
	/// Restarts only the child animation with a new frame row. This object's type, imgStartIndex
	/// and timers stay unchanged.
	/// </summary>
	public void justChangeType(int type){
		effsctShowIn.setType (type, effectType, 0);
	}

	/// <summary>
	/// Resets all modes and restarts the child with type. The child also gets a negative type, so
	/// both objects stop. showTimes goes back to 0, so callers that want extra loops must set it
	/// after this call. With a targetTra, the current world offset to it is kept for following.
	/// </summary>
	public void setType(int type, int effectType, Transform targetTra){
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		if (effsctShowIn == null) {
			effsctShowIn = transform.GetChild(0).GetComponent<TrimEffectShowIn>();
		}
		noNeedStop = false;
		this.type = type;
		this.effectType = effectType;
		effsctShowIn.setType(type,effectType,0);
		isDelayShow = false;
		if (type < 0) {//如果小于0不用显示了!
			return;
		}
		startJudgeSecondBullet = false;
		moveWithOffset_X = 0;
		moveWithOffset_Y = 0;
		isZoomToZero = false;
		isTurnLeft = false;
		isMoveTo = false;
		this.targetTra = targetTra;
		isRandomShow = false;
		nextRandomShowTime = 0;
		randomType = 0;
		randomStartTime = 0;
		randomTimeRange = 0;
		showTimes = 0;
		imgNowIndex = -1;
		imgStartIndex = type;
		uvIndex = 0;
		transform.localRotation = Quaternion.Euler (0, 0, 0);
		if(targetTra != null){
			moveWithOffset_X = transform.position.x - targetTra.transform.position.x;
			moveWithOffset_Y = transform.position.y - targetTra.transform.position.y;
		}
	}

	public void SetChangeImgCd(float imgChangeCd){
		effsctShowIn.SetChangeImgCd(imgChangeCd);
	}
	/// <summary>
	/// Shrinks x and y scale linearly from their current values to 0 over cd seconds. After that,
	/// judgeZoomToZero destroys the effect.
	/// </summary>
	public void SetRoomToZero(float cd){
		isZoomToZero = true;
		zoomTozeroCd = cd;
		zoomToZeroEndTime = Time.time + zoomTozeroCd;
		oldScaleX = transform.localScale.x;
		oldScaleY = transform.localScale.y;
	}
	public void SetStayInTime(float useTime){

	}
	// Use this for initialization
	void Start () {
	}
	//当随机时间显示的时候,当前时间 + 开始随机事件 + 随机的间隔时间
	public void setRandomTimeChangeTime(int type,float startRandomTime,float randomTimeRange){
		// setType zeroes nextRandomShowTime, so after a fresh setType the first one-off animation
		// plays on the next Update.
		isRandomShow = true;
		randomType = type;
		randomStartTime = startRandomTime;
		this.randomTimeRange = randomTimeRange;
	}
	//在指定的时间内从当前位置移动到指定的位置，这是只调用一次的方法！！！
	public void SetMoveToWhere(float endX,float endY,float cd,bool isDeleteMoveTo = false){
		isMoveTo = true;
		this.endX = endX;
		this.endY = endY;
		this.cd = cd;
		endTime = Time.time + cd;
		this.isDeleteMoveTo = isDeleteMoveTo;
		oldX = transform.position.x;
		oldY = transform.position.y;
		isMoveToAddStar = false;
	}
	/// <summary>
	/// Both objects check allStopMove separately, so the flag is copied to the child too.
	/// </summary>
	public void setNoNeedStop(bool noNeedStop){
		this.noNeedStop = noNeedStop;
		effsctShowIn.noNeedStop = noNeedStop;
	}

	public void SetMoveToAddStart(int type){
		isMoveToAddStar = true;
		addStarType = type;
	}
	//判断是否已经到了地方
	bool judgeMoveToSpeed(){//速度，距离
		float dis = moveToSpeed*Time.deltaTime;
		transform.Translate (dis * xKeyToDis,  dis * yKeyToDis, 0);
		float nowX = oldX - (oldX-endX) * (1-(endTime-Time.time)/cd);
		float nowY = oldY - (oldY-endY) * (1-(endTime-Time.time)/cd);
		transform.position = new Vector3(nowX,nowY,transform.position.z);
		return false;
	}
		
	public void SetBulletShowEndFight(int type, int attackType){
	}
	//第二个子弹，子弹打到目标点后会选中第二个特效
	bool judgeSecondBullet(){
		// At the end time the effect becomes bulletSecondType with effect type 0
		// (EFFECT_TYPE_ONCE_STAY), so it plays once and is then destroyed. setType resets
		// noNeedStop and the child's setType resets its frame interval, so both are applied again
		// afterwards. A scale_bullet of 0 or less leaves the scale as it is.
		if(Time.time >= endTime_bullet){
			startJudgeSecondBullet = false;
			bool oldNoNeedStop = noNeedStop;
			setType(bulletSecondType,0,null);
			SetChangeImgCd(changeImg_bullet);
			setNoNeedStop(oldNoNeedStop);
			if(scale_bullet > 0 ){
				transform.localScale = new Vector3(scale_bullet,scale_bullet,transform.localScale.z);
			}
			myMain.PlayAudio(36);
			return true;
		}else{
			float nowX = oldX_bullet - (oldX_bullet-endX_bullet) * (1-(endTime_bullet-Time.time)/cd_bullet);
			float nowY = oldY_bullet - (oldY_bullet-endY_bullet) * (1-(endTime_bullet-Time.time)/cd_bullet);
			transform.position = new Vector3(nowX,nowY,transform.position.z);
		}
		return false;
	}

	public void setFace(bool faceLeft){
		effsctShowIn.SetFace (faceLeft);
	}
	public void justChangeTypeOnce(int type){
		effsctShowIn.justChangeTypeOnce (type);
	}

	void judgeMoveToWhere(){
		float nowX = oldX - (oldX-endX) * (1-(endTime-Time.time)/cd);
		float nowY = oldY - (oldY-endY) * (1-(endTime-Time.time)/cd);
		transform.position = new Vector3(nowX,nowY,transform.position.z);
	}
	//跟随着怪物
	bool judgeGoOnPet(){
		// A missing monster, or one with a negative type, ends the shot at once.
		if(targetMons == null || targetMons.type < 0){
			targetMons = null;
			myMain.MyDestoryTrimEffect(this);
			return true;
		}
		endX = targetMons.transform.localPosition.x;
		endY = targetMons.transform.localPosition.y;
		bool arrive = false;
		// Counts as a hit when the distance is under |scale.y - 1.5| / 2, compared squared. For
		// example, scale.y 3.5 gives a radius of 1.
		if((transform.localPosition.x - endX)*(transform.localPosition.x - endX) + (transform.localPosition.y - endY) * (transform.localPosition.y - endY) < (transform.localScale.y - 1.5f) * (transform.localScale.y - 1.5f) / 4){
			arrive = true;
		}
		//设置范围半径为1.5means冲当前位置如果和我要去的位置差了1.5X的范围的话，我可以认为直接已经撞上去了
		if(arrive || Time.time >= endTime){
			//在目标怪物位置生成一个跟随它的爆炸特效
			TrimEffectTran boomOne = myMain.CreateOneTrimEffect(targetMons.transform.position.x,targetMons.transform.position.y -1.5f,1137,TrimEffectTran.EFFECT_TYPE_ONCE_MOVE_WITH,targetMons.transform,false,3,true);
			boomOne.SetChangeImgCd(0.088f);
			myMain.MyDestoryTrimEffect(this);
			return true;
		}
		// endX and endY follow the monster every frame, so the path bends toward it. At the very
		// first instant the fraction is 0, and nothing moves or turns.
		float nowOn = 1-(endTime-Time.time)/cd;
		float nowX = oldX - (oldX-endX) * (1-(endTime-Time.time)/cd);
		float nowY = oldY - (oldY-endY) * (1-(endTime-Time.time)/cd);
		if(nowOn == 0){
			return false;
		}
		// The heading comes from this frame's step, taken before the position is updated.
		float nowXRadio = (nowX - transform.localPosition.x);
		float nowYRadio = (nowY - transform.localPosition.y);
		float nowRadio = MainBackground.myAtan_2(nowXRadio,nowYRadio);
		transform.localPosition = new Vector3(nowX,nowY,transform.localPosition.z);
		transform.localRotation = Quaternion.Euler(0,0,nowRadio * Mathf.Rad2Deg + 270);
		return false;
	}

	public bool judgeZoomToZero(){
		if(Time.time >= zoomToZeroEndTime){
			isZoomToZero = false;
			myMain.MyDestoryTrimEffect(this);
			return true;
		}
		float nowOn = 1-(endTime-Time.time)/cd;
		if(nowOn == 0){
			return false;
		}
		// Scale falls linearly with the remaining time. For example, cd 1 with 0.25 s left gives a
		// quarter of the starting scale.
		float nowScaleX = oldScaleX*((zoomToZeroEndTime - Time.time)/zoomTozeroCd);
		float nowScaleY = oldScaleY*((zoomToZeroEndTime - Time.time)/zoomTozeroCd);
		transform.localScale = new Vector3(nowScaleX,nowScaleY,transform.localScale.z);
		return false;
	}

	public void justUpdateUv(){
		effsctShowIn.setUVPosition (true);
	}

	/// <summary>
	/// Each one-off animation plays through justChangeTypeOnce. The next one comes randomStartTime
	/// plus a random 0 to randomTimeRange seconds later, so 2 and 3 give a gap of 2 to 5 s.
	/// </summary>
	public void judgetRandom(){
		if (isRandomShow && Time.time > nextRandomShowTime) {
			//递增下次出现的事件
			nextRandomShowTime = Time.time + randomStartTime + Random.Range (0, randomTimeRange);
			//做出一次动画
			justChangeTypeOnce (randomType);
		}
	}

	/// <summary>
	/// A delayed effect does nothing else until it appears. Homing and zoom-to-zero return right
	/// after destroying the effect, so the later steps don't touch it. Move-to runs before
	/// following, so for following types the follow step sets the final position.
	/// </summary>
	void Update () {
		if (type < 0) {
			return;
		}
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		if (myMain != null && myMain.allStopMove && !noNeedStop) {
			return;
		}
		if (isDelayShow) {
			if(Time.time > delayTime){
				transform.position = new Vector3(delayShow_x,delayShow_y,transform.position.z);
				isDelayShow = false;
			}
			return;
		}
		if (isMoveTo) {
			// Snaps to the exact end point, because interpolation on the last frame stops short of
			// it.
			if (endTime <= Time.time) {
				transform.position = new Vector3(endX,endY,transform.position.z);
				isMoveTo = false;
				if(isMoveToAddStar ){
					isMoveToAddStar = false;
				}
				if(isDeleteMoveTo){
					myMain.MyDestoryTrimEffect(this);
					return;
				}
			}else{
				judgeMoveToWhere();
			}
		}
		judgetRandom ();
		//跟随怪物并且判断达到结束条件那结束
		if (effectType == EFFECT_TYPE_GO_ON_PET) {
			if (judgeGoOnPet ()) {
				return;
			}
		}
		if (startJudgeSecondBullet) {
			judgeSecondBullet();
		}
		if (isZoomToZero) {
			if(judgeZoomToZero()){
				return;
			}
		}
		if (effectType == TrimEffectTran.EFFECT_TYPE_ONCE_MOVE_WITH || effectType == TrimEffectTran.EFFECT_TYPE_ALWAYS_WITH) {
			if (targetTra != null) {
				// A target whose x is below -200 ends the effect instead of being followed.
				if (targetTra.transform.position.x < -200) {
					myMain.MyDestoryTrimEffect (this);
				} else {
					transform.position = new Vector3(targetTra.position.x + moveWithOffset_X, targetTra.position.y + moveWithOffset_Y, transform.position.z);
				}
			}
		}
	}
}
