using UnityEngine;
using System.Collections;

public class Monster : CanAttackThing {
	//imgTrimUv rows, two per attackType: [2a] launch effect at the attacker, [2a+1] impact effect
	public static int[] ATTACKEFFECT = {620,621,622,623,624,625,626,627,628,629,630,631,632,633};
	const int BODY_ROW = 450;//body rows, 10 per type: +0 stand, +2 attack, +4 skill, +6 walk, +8 death
	const int DIE_SHOW = 320;//death effect: imgUv type 320 + type

	public TdTrimShow bodyShow;//body sprite, direct child
	public TdShow dieShow;//death effect, direct child
	public Transform shadow;//shadow, direct child

	public int attackNumber;
	public int attackTimes;
	public int defense;
	public int blood;
	public int colorType;
	public bool noNeedStop = false;//the skill caster keeps moving while allStopMove

	int allBlood;
	int bodyRow;
	bool isDie = false;
	float firstX, firstY;
	Road myRoad;
	bool isMoveTo = false;
	float biggerTime = -1;
	Vector3 oldScale;
	ArrayList delayFights = new ArrayList();//queued hits (DelayFight)
	MainBackground myMain;

	//-1 idle; pets 0-6, enemies 10-15
	public void setType(int heroType, int heroLevel, int witchCamp) {
		if (myMain == null) {
			myMain = MainBackground.nowBackground;
		}
		type = heroType;
		this.witchCamp = witchCamp;
		clearState ();
		blood = 0;
		allBlood = 0;
		attackNumber = 0;
		defense = 0;
		attackTimes = 0;
		colorType = 0;
		dieShow.setType (-1);
		if (heroType < 0) {
			bodyShow.setType (-1);
			return;
		}
		skillType = heroType < 10 ? heroType + 2 : 0;
		attackType = heroType < 10 ? heroType : 0;
		bodyRow = BODY_ROW + heroType * 10;
		bodyShow.setFace (heroType > 9);
		bodyShow.setType (bodyRow);
	}

	public float getTranslate_Z() {
		return MainBackground.MONSTER_Z + transform.position.y * MainBackground.MONSTER_Y_TO_Z;
	}

	//resting z, to put it back after it was lifted
	public float getNowTranslate_Z() {
		return getTranslate_Z ();
	}

	public void setMyRoad(Road r) {
		myRoad = r;
	}

	public void setFirstPositionXY(float x, float y) {
		firstX = x;
		firstY = y;
	}

	public float getRoadOffsetX() {
		return firstX;
	}

	//walk back to the formation place
	public void SetMoveToWitchPosition() {
		isMoveTo = true;
		bodyShow.justChangeType (bodyRow + 6);
	}

	public void SetMonsterSomeData(int blood, int attack, int defense, int attackTimes, bool isBig) {
		allBlood = blood;
		this.blood = blood;
		attackNumber = attack;
		this.defense = defense;
		this.attackTimes = attackTimes;
		if (isBig) {
			transform.localScale = new Vector3 (transform.localScale.x * 1.3f, transform.localScale.y * 1.3f, transform.localScale.z);
		}
	}

	public int getAllBlood() {
		return allBlood;
	}

	public void justFightMove() {
		if (type >= 0 && !isDie) {
			bodyShow.justChangeTypeOnce (bodyRow + 2);
		}
	}

	public void justStandMove() {
		noNeedStop = false;
		if (type >= 0 && !isDie) {
			bodyShow.justChangeType (bodyRow);
		}
	}

	public void DoSkillAnimation() {
		bodyShow.justChangeType (bodyRow + 4);
	}

	//a hit of attack*multiple that lands delay seconds later
	public void setDelayFight(float attack, float multiple, float delay, bool targetIsEnemy) {
		delayFights.Add (new DelayFight (Time.time + delay, attack * multiple, 1));
	}

	//dead once every queued hit lands? (this hit is already queued)
	public bool isWillDie(float attack, float multiple) {
		int all = 0;
		for (int i = 0; i < delayFights.Count; i++) {
			all += (int)((DelayFight)delayFights[i]).delayFightBlood;
		}
		return blood - all <= 0;
	}

	public float getSkillAttackNumber() {
		return attackNumber;
	}

	public void SetToDie() {
		if (type >= 0 && !isDie) {
			toDie ();
		}
	}

	void toDie() {
		isDie = true;
		delayFights.Clear ();
		myMain.NowDeadMonster (this);
		bodyShow.justChangeType (bodyRow + 8);
		dieShow.setType (DIE_SHOW + type, 2, 2, 0, 0);
		dieShow.setIsEffect (true);
		//TdShow's isEffect end recycles it; a one-frame effect never ends, so recycle now
		if (MainBackground.moveLength[DIE_SHOW + type] < 2) {
			myMain.MyDestoryMonster (this);
		}
	}

	//short pulse when a bullet hits
	public void GetBiger() {
		if (biggerTime < 0) {
			oldScale = transform.localScale;
		}
		transform.localScale = new Vector3 (oldScale.x * 1.2f, oldScale.y * 1.2f, oldScale.z);
		biggerTime = Time.time + 0.15f;
	}

	public void setShadow(float y) {
		shadow.localPosition = new Vector3 (shadow.localPosition.x, y, shadow.localPosition.z);
	}

	//2 all enemies, -1 one enemy, 6 heal; returns whether it died
	public override bool Attack(int blood, int attackType, int enemyType, CanAttackThing cat, float someData) {
		if (type < 0 || isDie) {
			return false;
		}
		Vector3 v = transform.position;
		if (witchCamp == 0) {
			//the pets share one blood pool
			if (attackType == 6) {
				myMain.CreateAddBlood (v.x, v.y, v.z - 3, blood);
				myMain.AttackMonster (blood, true);
			} else {
				myMain.CreateAttackBlood (v.x, v.y, v.z - 3, blood);
				myMain.AttackMonster (blood, false);
			}
			return isDie;
		}
		this.blood -= blood;
		if (this.blood < 0) {
			this.blood = 0;
		}
		myMain.CreateAttackBlood (v.x, v.y, v.z - 3, blood);
		myMain.AttackBossBlood ();
		if (this.blood == 0) {
			toDie ();
		}
		return isDie;
	}

	public override bool isDead() {
		return isDie;
	}

	public override bool isAllBlood() {
		return delayFights.Count > 0;
	}

	public override void clearState() {
		delayFights.Clear ();
		isDie = false;
		noNeedStop = false;
		isMoveTo = false;
		biggerTime = -1;
		transform.localScale = new Vector3 (1, 1, 1);
	}

	void Update() {
		if (type < 0) {
			return;
		}
		if (biggerTime >= 0 && Time.time > biggerTime) {
			biggerTime = -1;
			transform.localScale = oldScale;
		}
		//frozen while allStopMove, and queued hits wait too
		bool stop = myMain.allStopMove && !noNeedStop;
		bodyShow.SetStopMove (stop);
		if (stop) {
			for (int i = 0; i < delayFights.Count; i++) {
				((DelayFight)delayFights[i]).delayFightTime += Time.deltaTime;
			}
			return;
		}
		if (isMoveTo) {
			float dis = firstX - transform.position.x;
			float step = 4 * Time.deltaTime;
			if (dis * dis <= step * step) {
				transform.position = new Vector3 (firstX, transform.position.y, transform.position.z);
				isMoveTo = false;
				justStandMove ();
			} else {
				transform.Translate (dis > 0 ? step : -step, 0, 0);
			}
		}
		while (delayFights.Count > 0 && ((DelayFight)delayFights[0]).delayFightTime <= Time.time) {
			DelayFight df = (DelayFight)delayFights[0];
			delayFights.RemoveAt (0);
			Attack ((int)df.delayFightBlood, -1, 0, null, df.delaySomeData);
		}
	}
}
