/*
 * Runs one frame of the battle scene as a chain of gated phases: the global stop and quit flags,
 * the frame-rate sample, the special word show, tutorial dialogue, the start cover, story talk,
 * the pause menu and a pet skill's frozen stage. Any of these phases can return early and freeze
 * everything after it. When none blocks, a touch is routed by the height where it began to the gem
 * board, the tool buttons or the monster skill row. The board resolution pass then deletes,
 * refills and, once movement settles, applies healing and runs both sides' fights. All state lives
 * in shared fields of the partial class, so the order of these phases decides which input a frame
 * consumes.
 */
using UnityEngine;

public partial class MainBackground : MonoBehaviour {

	private void Update()
	{
		// This check comes before the quit flag, so a pending quit waits while stopAllKeyOrMouse
		// is set.
		if(stopAllKeyOrMouse)
			return ;
		
		if(needExitApp)
		{
			Application.Quit();
		}
		// notProcess is set when a level load is requested (pause menu quit and retry below), so
		// nothing else runs on the frames before the load takes effect.
		if(notProcess)
		{
			return ;
		}
		
		// accum adds timeScale/deltaTime each frame and frames counts them, so the shown value is
		// the mean rate over updateInterval; for example 30 frames of 0.02 s at timeScale 1 each
		// add 50, and 1500/30 shows 50.
		timeleft -= Time.deltaTime;  
        accum += Time.timeScale/Time.deltaTime;  
        ++frames;
		if( timeleft <= 0.0 ) 
        {  
            showFPS.SetNumber((int)(accum/frames), false) ;
            timeleft = updateInterval;  
            accum = 0.0f;  
            frames = 0;  
        }
		
		// While the special word show runs, the frame ends here, so the tutorial, talk and board
		// all wait.
		if(isHaveSpecialShow_main)
		{
			judgeSpecialShowWord() ;
			return ;
		}
		
		// judgePower runs only on every tenth frame, about six times a second at 60 fps.
		if(Time.frameCount % 10 == 0)
		{
			judgePower() ;
		}
		
		if(isTeach)
		{
			// Type 8 is the tutorial state where a tap anywhere advances the talk instead of
			// touching the board.
			if(canTouchType_teach == 8)
			{
				// This polling block recurs below: isPushButton is true only on the frame the
				// press ends, oldTouchOk says a press is held now, and lastIsTouch says it was
				// also held the frame before; on touch devices the release is seen when the count
				// drops to zero after a one-finger frame, and two or more fingers leave all three
				// flags as they were.
				isPushButton = false ;
				if (isWindows) {
					if (Input.GetMouseButton (0)) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.mousePosition.x;
						oldTouchy = Input.mousePosition.y;
						isMoved = false ;
					} else if (Input.GetMouseButtonUp (0)) {
						isPushButton = true ;
						oldTouchOk = false;
						lastIsTouch = false ;
					} else {
						oldTouchOk = false;
						lastIsTouch = false ;
					}
				} else {
					if (Input.touchCount == 0) {
						if (oldTouchOk) {
							isPushButton = true ;
						}
						oldTouchOk = false;
						lastIsTouch = false ;
					} else if (Input.touchCount == 1) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.touches [0].position.x;
						oldTouchy = Input.touches [0].position.y;
						isMoved = false ;
					}
				}
				if(isPushButton)
				{
					// The tap counts only while back_myTalk sits at x 0; other talk setups move it
					// elsewhere, as at -18 below.
					if (back_myTalk.transform.position.x == 0)
					{
						// isDoNextTalk_teach picks between moving to the next tutorial step and
						// continuing the current talk.
						if(isDoNextTalk_teach)
						{
							doNextTeach() ;
						}
						else
						{
							nowTalk() ;
						}
					}
				}
			}
			// Tutorial steps scheduled for later fire here once Time.time reaches
			// nextTeachTime_teach, so each one runs exactly once.
			if(isNeedWatiToDoNext_teach && nextTeachTime_teach <= Time.time)
			{
				isNeedWatiToDoNext_teach = false ;
				doNextTeach() ;
			}
		}
		
		// The start cover phase lasts while startGameTime is non-negative; dismissing the cover
		// sets it to -3000, so this block never runs again in the scene.
		if(startGameTime >= 0 && !isWait_main && !isWait_talk)
		{
			if(startCoverStage == 0)
			{
				// In the tutorial with userStr[6] equal to 11, talk 26
				// opens over the cover and canNotUpTree_teach blocks dismissing the cover until it
				// is cleared elsewhere.
				if(isTeach && userStr[6] == 11)
				{
					SetTeachCover (0) ;
					canTouchType_teach = 8;
					isDoNextTalk_teach = false ;
					startTalkIndex_myTalk = 26 ;
					startWordInex_myTakl = 0 ;
					back_myTalk.transform.position = new Vector3(-18f,8f,back_myTalk.transform.position.z) ;
					nowTalk() ;
					canNotUpTree_teach = true ;
				}
				// Returning here makes stage 1 start its tap polling on the next frame, so a press
				// that is already down cannot dismiss the cover in the same frame it appears.
				startCoverStage = 1 ;
				startCoverBack_new.transform.position = new Vector3(0,startCoverBack_new.transform.position.y,startCoverBack_new.transform.position.z) ;
				return ;
			}
			else
			{
				isPushButton = false ;
				if (isWindows) {
					if (Input.GetMouseButton (0)) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.mousePosition.x;
						oldTouchy = Input.mousePosition.y;
						isMoved = false ;
					} else if (Input.GetMouseButtonUp (0)) {
						isPushButton = true ;
						oldTouchOk = false;
						lastIsTouch = false ;
					} else {
						oldTouchOk = false;
						lastIsTouch = false ;
					}
				} else {
					if (Input.touchCount == 0) {
						if (oldTouchOk) {
							isPushButton = true ;
						}
						oldTouchOk = false;
						lastIsTouch = false ;
					} else if (Input.touchCount == 1) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.touches [0].position.x;
						oldTouchy = Input.touches [0].position.y;
						isMoved = false ;
					}
				}
				// Only a completed tap, pressed and then released, dismisses the cover; it also
				// enables isMyCanTogether, which the board touch code requires.
				if(isPushButton && !canNotUpTree_teach)
				{
					startGameTime = -3000 ;
					isWaitingStart = false;
					isMyCanTogether = true ;
					startCoverBack_new.transform.position = new Vector3(-300,-300,startCoverBack.transform.position.z) ;
					allCover.transform.position = new Vector3(-300,-300,allCover.transform.position.z) ;
					// A first-time tutorial with userStr[6] equal to 0 sets teachIndex_teach to -1
					// before calling doNextTeach.
					if(isTeach && userStr[6] == 0)
					{
						teachIndex_teach = -1 ;
						doNextTeach() ;
					}
				}
			}
		}
		
		if(isWait_main)
			return ;
		
		// On the talk's first frame, with talk index and word index both 0, the cover and first
		// word appear without waiting for a tap; later words each need a release.
		if(isWait_talk)
		{
			if(startTalkIndex_myTalk == 0 && startWordInex_myTakl == 0)
			{
				changeX(cover_myTalk.transform,0) ;
				showWord() ;
			}
			else
			{
				isPushButton = false ;
				if (isWindows) {
					if (Input.GetMouseButton (0)) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.mousePosition.x;
						oldTouchy = Input.mousePosition.y;
						isMoved = false ;
					} else if (Input.GetMouseButtonUp (0)) {
						isPushButton = true ;
						oldTouchOk = false;
						lastIsTouch = false ;
					} else {
						oldTouchOk = false;
						lastIsTouch = false ;
					}
				} else {
					if (Input.touchCount == 0) {
						if (oldTouchOk) {
							isPushButton = true ;
						}
						oldTouchOk = false;
						lastIsTouch = false ;
					} else if (Input.touchCount == 1) {
						if (oldTouchOk) {
							lastIsTouch = true ;
						}
						oldTouchOk = true ;
						oldTouchx = Input.touches [0].position.x;
						oldTouchy = Input.touches [0].position.y;
						isMoved = false ;
					}
				}
				if(isPushButton)
				{
					showWord() ;
				}
			}
		}
		else
		{
			SetAlreadyTalk(0) ;
			// The position check avoids rewriting the cover transform on every frame after it is
			// already parked at x 300.
			if(cover_myTalk.transform.position.x != 300)
				changeX(cover_myTalk.transform,300) ;
		}
		// Until isWaitingStart is cleared by dismissing the start cover, no battle logic below
		// runs.
		if(isWaitingStart)
			return ;
		
		// Both soldier counters are zeroed every frame this point is reached.
		mySoldierCount.SetNumber(0,false) ;
		otherSoldierCount.SetNumber(0,false) ;
		// While the pause menu is open, the menu buttons consume all input and the method returns
		// below, freezing the battle.
		if(isNowSet)
		{
			isPushButton = false ;
			if (isWindows) {
				if (Input.GetMouseButton (0)) {
					if (oldTouchOk) {
						lastIsTouch = true ;
					}
					oldTouchOk = true ;
					oldTouchx = Input.mousePosition.x;
					oldTouchy = Input.mousePosition.y;
					isMoved = false ;
				} else if (Input.GetMouseButtonUp (0)) {
					isPushButton = true ;
					oldTouchOk = false;
					lastIsTouch = false ;
				} else {
					oldTouchOk = false;
					lastIsTouch = false ;
				}
			} else {
				if (Input.touchCount == 0) {
					if (oldTouchOk) {
						isPushButton = true ;
					}
					oldTouchOk = false;
					lastIsTouch = false ;
				} else if (Input.touchCount == 1) {
					if (oldTouchOk) {
						lastIsTouch = true ;
					}
					oldTouchOk = true ;
					oldTouchx = Input.touches [0].position.x;
					oldTouchy = Input.touches [0].position.y;
					isMoved = false ;
				}
			}
			// On the release frame oldTouchx and oldTouchy still hold the last held position,
			// because the release branch does not update them, so the release is tested where the
			// finger left.
			if(isPushButton || oldTouchOk)
			{
				this.vTemp = Camera.main.ScreenToWorldPoint(new Vector3(oldTouchx,oldTouchy,Camera.main.nearClipPlane)) ;
			}
			// A frame that is held now but was not held the frame before is the start of a press,
			// so its world position is kept as firstTouchX and firstTouchY.
			if(oldTouchOk && !lastIsTouch)
			{
				firstTouchX = this.vTemp.x ;
				firstTouchY = this.vTemp.y ;
			}
			UIMainShow setButton = null;
			for(int tempCount=0;tempCount<buttonLists_set.Count;tempCount++)
			{
				setButton = (UIMainShow)buttonLists_set[tempCount];
				// CheckTouch gets mode 2 on the release frame and 1 while held; with no press,
				// each button's highlight is cleared.
				if(isPushButton || oldTouchOk)
					setButton.CheckTouch(this.vTemp.x,this.vTemp.y,isPushButton?2:1);
				else
					setButton.ClearShow() ;
			}
			if(play_set.IsPush())
			{
				NowIsSet(false) ;
			}
			else if(out_set.IsPush())
			{
				notProcess = true ;
				// loadMe lets only the first quit or retry press start a level load.
				if(loadMe)
				{
					loadMe = false;
					Application.LoadLevel("ht_ui_main") ;
				}
			}
			else if(retry_set.IsPush())
			{
				// Retry spends one unit of userStr[1] and saves it before reloading main_fight; at
				// zero the button does nothing.
				if(userStr[1] > 0 && loadMe)
				{
					loadMe = false;
					userStr[1]-- ;
					SaveAllArrayJustPrefs(KEY_USER_INFO,userStr) ;
					notProcess = true ;
					Application.LoadLevel("main_fight") ;
				}
			}
			else if(voice_set.IsPush())
			{
				// userStr[8] flips between 0 and 1, the button image follows the new value, and
				// the setting is saved at once.
				if(userStr[8] == 0)
					userStr[8] = 1 ;
				else
					userStr[8] = 0 ;
				
				if(userStr[8] == 1)
				{
					voice_set.setType(150) ;
				}
				else
					voice_set.setType(55) ;
				
				SaveAllArrayJustPrefs(KEY_USER_INFO,userStr) ;
			}
			else if(music_set.IsPush())
			{
				// The music toggle works the same on userStr[7], and setBackgroundMusic receives
				// true when the new value is 0.
				if(userStr[7] == 0)
					userStr[7] = 1 ;
				else
					userStr[7] = 0 ;
				
				if(userStr[7] == 1)
				{
					music_set.setType(152) ;
				}
				else
					music_set.setType(67) ;
				
				SaveAllArrayJustPrefs(KEY_USER_INFO,userStr) ;
				setBackgroundMusic(userStr[7] == 0) ;
			}
			// Every paused frame ends here, whatever button was pressed.
			return ;
		}
		if(!isTeach && Input.GetKeyDown(KeyCode.Escape))
		{				
			NowIsSet(true) ;
		}
		
		// The timer advances if either side's endType is 1; break keeps it from advancing twice
		// when both are.
		for(int tempCount=0;tempCount<2;tempCount++)
		{
			if(endType[tempCount] == 1)
			{
				userTime+= Time.deltaTime ;
				ShowAllContion() ;
				break ;
			}
		}
		
		// This is a one-shot reveal: the pet's blood bar appears once its time passes, and -1
		// disarms the check.
		if(petBloodShowTime >= 0 && Time.time > petBloodShowTime)
		{
			petBloodShow[0].gameObject.SetActive(true) ;
			petBloodShowTime = -1 ;
		}
		// allStopMove marks a pet skill's stage: the effect frames play first, and the damage
		// lands when allStopTime passes.
		if(allStopMove)
		{
			if(Time.time > allStopTime && allStopTime >= 0)
			{
				// The skill's background and the skill monster's pose and depth are restored
				// before damage is dealt.
				if(skillBackground != null)
					RemoveSkillEffectShow() ;
				if(skillMonster != null)
				{
					if(skillMonster.skillType == 4)
					{
						changeZ(skillMonster.transform,skillMonster.getNowTranslate_Z()) ;
						skillMonster.justStandMove() ;
						// The multiplier is the base value, or 1 when the base is 0, plus growth
						// times pet skill level; with base 0, growth 0.1 and level 3 it is 1.3, so
						// a skill attack of 100 deals 130 to each entry in monsterLists_2.
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 1: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempShowAttack_2 = skillMonster.getSkillAttackNumber() * tempSkill_1 ;
						for(int i=0;i<monsterLists_2.Length;i++)
						{
							if(monsterLists_2[i] != null)
							{
								Monster temp = monsterLists_2[i] ;
								temp.Attack((int)tempShowAttack_2,2,0,null,1) ;
							}
						}
					}
					else if(skillMonster.skillType == 2)
					{
						int count = 0;
						for(int i=0;i<monsterLists.Length;i++)
						{
							if(monsterLists[i] != null)
							{
								count++ ;
								changeZ(monsterLists[i].transform,monsterLists[i].getNowTranslate_Z()) ;
							}
						}
						// Types 2 and 6 scale monsterAllBlood instead of the skill attack, with
						// defaults of 0.2 and 0.1, and split the result evenly: 1000 blood at 0.2
						// gives 200, so two living monsters receive 100 each.
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 0.2f: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempSkill_2 = monsterAllBlood * tempSkill_1;
						int showTempAttack = (int)(tempSkill_2/count) ;
						skillMonster.justStandMove() ;
						for(int i=0;i<monsterLists.Length;i++)
						{
							if(monsterLists[i] != null)
							{
								monsterLists[i].Attack(showTempAttack,6,0,null,1) ;
							}
						}
					}
					else if(skillMonster.skillType == 3)
					{
						changeZ(skillMonster.transform,skillMonster.getNowTranslate_Z()) ;
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 1: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempShowAttack_2 = skillMonster.getSkillAttackNumber() * tempSkill_1 ;
						skillMonster.justStandMove() ;
						// Types 3, 5 and 8 hit only the monster getOneMonster(0) returns, and deal
						// nothing when it returns null.
						Monster temp = getOneMonster(0) ;
						if(temp != null)
						temp.Attack((int)tempShowAttack_2,-1,0,null,1) ;
					}
					else if(skillMonster.skillType == 5)
					{
						changeZ(skillMonster.transform,skillMonster.getNowTranslate_Z()) ;
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 1: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempShowAttack_2 = skillMonster.getSkillAttackNumber() * tempSkill_1 ;
						skillMonster.justStandMove() ;
						Monster temp = getOneMonster(0) ;
						if(temp != null)
						temp.Attack((int)tempShowAttack_2,-1,0,null,1) ;
					}
					else if(skillMonster.skillType == 6)
					{
						int count = 0;
						for(int i=0;i<monsterLists.Length;i++)
						{
							if(monsterLists[i] != null)
							{
								count++ ;
								changeZ(monsterLists[i].transform,monsterLists[i].getNowTranslate_Z()) ;
							}
						}
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 0.1f: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempSkill_2 = monsterAllBlood * tempSkill_1;
						int showTempAttack = (int)(tempSkill_2/count) ;
						skillMonster.justStandMove() ;
						for(int i=0;i<monsterLists.Length;i++)
						{
							if(monsterLists[i] != null)
							{
								monsterLists[i].Attack(showTempAttack,6,0,null,1) ;
							}
						}
					}
					else if(skillMonster.skillType == 7)
					{
						changeZ(skillMonster.transform,skillMonster.getNowTranslate_Z()) ;
						skillMonster.justStandMove() ;
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 1: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempShowAttack_2 = skillMonster.getSkillAttackNumber() * tempSkill_1 ;
						for(int i=0;i<monsterLists_2.Length;i++)
						{
							if(monsterLists_2[i] != null)
							{
								Monster temp = monsterLists_2[i] ;
								temp.Attack((int)tempShowAttack_2,2,0,null,1) ;
							}
						}
					}
					else if(skillMonster.skillType == 8)
					{
						changeZ(skillMonster.transform,skillMonster.getNowTranslate_Z()) ;
						float tempSkill_1 = ((skillData_1[skillMonster.skillType] == 0 ? 1: skillData_1[skillMonster.skillType]) + skillData_1_grow[skillMonster.skillType]*petSkillLevels[skillMonster.type]);
						float tempShowAttack_2 = skillMonster.getSkillAttackNumber() * tempSkill_1 ;
						skillMonster.justStandMove() ;
						Monster temp = getOneMonster(0) ;
						if(temp != null)
						temp.Attack((int)tempShowAttack_2,-1,0,null,1) ;
					}
				}
				// Every entry in monsterLists_2 gets back its own Z depth, whatever the skill
				// type.
				for(int i=0;i<monsterLists_2.Length;i++)
				{
					if(monsterLists_2[i] != null)
					{
						changeZ(monsterLists_2[i].transform,monsterLists_2[i].getNowTranslate_Z()) ;
					}
				}
				// With the stage finished, this frame goes on to the board and touch logic below.
				allStopMove = false;
			}
			else
			{
				// Until allStopTime passes, every path in this branch returns, so board, tool and
				// skill input stay frozen during the effect.
				if(skillMonster == null)
				{
					skillFightState = 5 ;
					return ;
				}
				if(skillMonster.skillType == 2)
				{
					// skillFightState steps from 0 to 1 to 5; each skill type spawns its effects
					// at set delays after shootSkillTime, and state 5 means nothing further
					// happens until the stage ends.
					if(skillFightState == 0)
					{
						skillFightState = 1 ;
						if(skillMonster != null)
						{
							TrimEffectTran pro = CreateOneTrimEffect(skillMonster.transform.position.x,skillMonster.transform.position.y,269,0,null,false,12f,false) ;
							pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
							pro.SetChangeImgCd(0.0833f) ;
							pro.setNoNeedStop(true) ;
							PlayAudio(18) ;
						}
					}
					else if(skillFightState == 1)
					{
						// One second after launch, every living monster in monsterLists gets a hit
						// effect.
						if(Time.time >= shootSkillTime + 1f)
						{
							if(skillMonster != null)
							{
								Monster temp = null ;
								for(int i=0;i<monsterLists.Length;i++)
								{
									temp = monsterLists[i] ;
									if(temp != null)
									{
										TrimEffectTran pro = CreateOneTrimEffect(temp.transform.position.x,temp.transform.position.y,280,0,null,false,12f,false) ;
										pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
										pro.SetChangeImgCd(0.0833f) ;
										pro.setNoNeedStop(true) ;
									}
								}
							}
							skillFightState = 5 ;
						}
					}
					return ;
				}
				else if(skillMonster.skillType == 4)
				{
					if(skillFightState == 0)
					{
						if(skillMonster != null)
						{
							PlayAudio(14) ;
						}
						skillFightState = 1 ;
					}
					else if(skillFightState == 1)
					{
						if(Time.time >= shootSkillTime + 1f)
						{
							if(skillMonster != null)
							{
								// Type 4 plays a single effect at the fixed point (3, 29) rather
								// than over any monster.
								TrimEffectTran pro = CreateOneTrimEffect(3,29,380,0,null,false,5.1f,false) ;
								pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
								pro.SetChangeImgCd(0.0833f) ;
								pro.setNoNeedStop(true) ;
							}
							skillFightState = 5 ;
						}
					}
					return ;
				}
				else if(skillMonster.skillType == 3)
				{
					// Types 3 and 8 spawn an effect at the pet and give it a second bullet aimed
					// at the target monster; with no target, no effect appears but the state still
					// moves to 5.
					if(skillFightState == 0 && Time.time >= shootSkillTime + 0.5f)
					{
						if(skillMonster != null)
						{
							Monster temp = getOneMonster(0) ;
							if(temp != null)
							{
								TrimEffectTran pro = CreateOneTrimEffect(skillMonster.transform.position.x,skillMonster.transform.position.y + 0.4f,366,3,null,true,4.3f,true) ;
								pro.setNoNeedStop(true) ;
								pro.SetChangeImgCd(0.0833f) ;
								pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
								pro.SetSecondBullet(temp.transform.position.x-2,temp.transform.position.y,1.2f,355,12.8f,0.0833f) ;
								PlayAudio(10) ;
							}
						}
						skillFightState = 5 ;
					}
					return ;
				}
				else if(skillMonster.skillType == 5)
				{
					if(skillFightState == 0 && Time.time >= shootSkillTime + 1f)
					{
						if(skillMonster != null)
						{
							Monster temp = getOneMonster(0) ;
							if(temp != null)
							{
								TrimEffectTran pro = CreateOneTrimEffect(temp.transform.position.x,temp.transform.position.y - 2,290,0,null,true,4.3f,true) ;
								pro.setNoNeedStop(true) ;
								pro.SetChangeImgCd(0.0833f) ;
								pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
								PlayAudio(8) ;
							}
						}
						skillFightState = 5 ;
					}
					return ;
				}
				else if(skillMonster.skillType == 6)
				{
					if(skillFightState == 0)
					{
						if(Time.time >= shootSkillTime + 1f)
						{
							if(skillMonster != null)
							{
								Monster temp = null ;
								for(int i=0;i<monsterLists.Length;i++)
								{
									temp = monsterLists[i] ;
									if(temp != null)
									{
										TrimEffectTran pro = CreateOneTrimEffect(temp.transform.position.x,temp.transform.position.y,310,0,null,false,12f,false) ;
										pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
										pro.SetChangeImgCd(0.0833f) ;
										pro.setNoNeedStop(true) ;
										PlayAudio(13) ;
									}
								}
							}
							skillFightState = 5 ;
						}
					}
					return ;
				}
				else if(skillMonster.skillType == 7)
				{
					if(skillFightState == 0 && Time.time >= shootSkillTime + 0.4f)
					{
						if(skillMonster != null)
						{
							TrimEffectTran pro = CreateOneTrimEffect(skillMonster.transform.position.x + 7,skillMonster.transform.position.y,300,0,null,false,13.1f,false) ;
							pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
							pro.SetChangeImgCd(0.0833f) ;
							pro.setNoNeedStop(true) ;
							PlayAudio(12) ;
						}
						skillFightState = 5 ;
					}
					return ;
				}
				else if(skillMonster.skillType == 8)
				{
					if(skillFightState == 0 && Time.time >= shootSkillTime + 0.5f)
					{
						if(skillMonster != null)
						{
							Monster temp = getOneMonster(0) ;
							if(temp != null)
							{
								TrimEffectTran pro = CreateOneTrimEffect(skillMonster.transform.position.x,skillMonster.transform.position.y + 0.4f,330,3,null,true,4.3f,true) ;
								pro.setNoNeedStop(true) ;
								pro.SetChangeImgCd(0.0833f) ;
								pro.transform.position = new Vector3(pro.transform.position.x,pro.transform.position.y,-20) ;
								pro.SetSecondBullet(temp.transform.position.x ,temp.transform.position.y,1.3f,344,12.8f,0.0833f) ;
								PlayAudio(17) ;
							}
						}
						skillFightState = 5 ;
					}
					return ;
				}
			}
		}
		
		// Queued pet damage numbers are shown one at a time, at least 0.4 s apart, over
		// petHeadShow, oldest first.
		if(lastBlood.Count > 0)
		{
			if(Time.time > lastBloodTime + 0.4f)
			{
				lastBloodTime = Time.time ;
				CreateAttackBlood(petHeadShow.transform.position.x,petHeadShow.transform.position.y,petHeadShow.transform.position.z-3,(int)lastBlood[0]) ;
				lastBlood.RemoveAt(0) ;
			}
		}
		
		// These checks run on every unfrozen frame before this frame's touch is handled.
		judgeStep() ;
		judgeSucc() ;
		BlinkTheEye() ;
		judgeCombox() ;
		
		// This local vTemp hides the field of the same name; the -300 values mean no touch this
		// frame, and any x above -200 counts as a touch.
		Vector3 vTemp = new Vector3(-300,-300,-300) ;
		if (isWindows) {
			if (Input.GetMouseButton (0)) {
				vTemp = Camera.main.ScreenToWorldPoint (Input.mousePosition) ;
			}
		} else {
			if (Input.touchCount == 1) {
				vTemp = Camera.main.ScreenToWorldPoint (Input.touches [0].position) ;
			}
		}
		if(vTemp.x > -200)
		{
			lastTouch_space = vTemp ;
			// lastIsTouch_space records whether the previous frame was touched, before
			// nowIsTouch_sapce is updated for this one.
			if(nowIsTouch_sapce)
			{
				lastIsTouch_space = true ;
			}
			else
			{
				lastIsTouch_space = false ;
			}
			nowIsTouch_sapce = true ;
			// The zone is chosen only on the first frame of contact: below the board's top edge is
			// the board (1), y 8.8 to 13.35 the tool row (2), y 14 to 24.5 the skill row (3); a
			// press starting elsewhere is ignored until release.
			if(!oldIsTouch_space)
			{
				firstTouchIn = vTemp ;
				oldY_be_move = false ;
				oldY_touchIn_time = Time.time ;
				oldY_witchMove = 0 ;
				if(vTemp.y < tdStartPositionY + tdScaleY/2f)
				{
					setNowChooseSoldier(-1) ;
					inWitch_space = 1 ;
					doNotDoThing_space = false;
					oldIsTouch_space = true ;
					whenInTouch_inwitch_2 = -30 ;
				}
				else if( vTemp.y >= 8.799999f && vTemp.y <= 13.35f)
				{
					inWitch_space = 2 ;
					doNotDoThing_space = false ;
					oldIsTouch_space = true ;
				}
				else if(vTemp.y > 14f && vTemp.y <= 24.5f)
				{
					inWitch_space = 3 ;
					doNotDoThing_space = false;
					oldIsTouch_space = true ;
					whenInTouch_inwitch_2 = -30 ;
				}
				else
				{
					doNotDoThing_space = true;
				}
			}
			else if(!doNotDoThing_space)
			{
				if(vTemp.y < 8f)
				{
					if(inWitch_space != 1)
						doNotDoThing_space = true ;
				}
				else if(vTemp.y >= 7.925f && vTemp.y <= 13.175f)
				{
					if(inWitch_space != 2)
						doNotDoThing_space = true ;
				}
				else if(vTemp.y > 14f)
				{
					if(inWitch_space != 3)
						doNotDoThing_space = true;
				}
			}
			if(!doNotDoThing_space)
			{
				if(inWitch_space == 1)
				{
					checkMoveFine() ;
					if(isMyCanTogether)
					{
						if(!isTouchOnTd)
						{
							// The board spans tdBoardWidth cells of tdScaleX to the right of its
							// left edge and tdBoardHeight cells of tdScaleY down from its top
							// edge; isTouchOnTd makes only the first frame inside it count.
							if(vTemp.x > tdStartPositionX - tdScaleX/2f && vTemp.x < tdStartPositionX - tdScaleX/2f + tdScaleX*tdBoardWidth && vTemp.y < tdStartPositionY + tdScaleY/2f && vTemp.y > tdStartPositionY + tdScaleY/2f - tdScaleY*tdBoardHeight)
							{
								isTouchOnTd = true ;
								touchX = vTemp.x ;
								touchY = vTemp.y ;
								if(allMoveFine && nowMoveType == 0 && !isAllDie)
								{
									// The cell is found from the edges; with tdStartPositionX 0
									// and tdScaleX 2 the left edge is -1, so a touch at x 3 gives
									// column (3+1)/2 = 2, and rows count down from the top edge
									// the same way.
									int choose_index_temps_x = (int)((touchX - (tdStartPositionX - tdScaleX/2f))/tdScaleX) ;
									int choose_index_temps_y = (int)((tdStartPositionY + tdScaleY/2f - touchY)/tdScaleY) ;
									ClearBeDeleteNumber() ;
									// canUse starts true and any tutorial gate clears it; the
									// tap acts only while it stays true.
									bool canUse = true ;
									if(isTeach)
									{
										if(canTouchType_teach != 0)
											canUse = false ;
										// canTouch_teach is indexed column by column, so with
										// tdBoardHeight 8, cell (2,3) is entry 19; only cells
										// marked 1 are tappable in the tutorial.
										if(canTouch_teach[choose_index_temps_x*tdBoardHeight + choose_index_temps_y] != 1)
											canUse = false ;
										if(nextTeachTime_teach > Time.time)
											canUse = false ;
									}
									if(canUse)
									{
										// While a tool is selected, the tap goes to checkIsTool
										// instead of a normal delete; either success starts the
										// resolution pass and clears the combo display.
										if(nowUserTool > 0)
										{
											if(isTeach)
											{
												nowNeedTouch(false) ;
												touchJewelDelayTime_teach = 0.5f ;
												doNextTeach() ;
											}
											if(checkIsTool(choose_index_temps_x,choose_index_temps_y))
											{
												nowMoveType = 1 ;
												comboxShowMostNumber = 0 ;
												comboxTimes.SetNumber(0,false) ;
												comboxShow.gameObject.SetActive(false) ;
											}
										}
										else
										{
											if(checkIsCanDelete(choose_index_temps_x,choose_index_temps_y,false))
											{
												if(isTeach)
												{
													nowNeedTouch(false) ;
													touchJewelDelayTime_teach = 2 ;
												}
												// A successful delete also ends the current round
												// and calls SetEndCondition(2, 0) before the
												// resolution pass starts.
												SetEndCondition (2, 0) ;
												isInOneRound = false ;
												nowMoveType = 1 ;
												comboxShowMostNumber = 0 ;
												comboxTimes.SetNumber(0,false) ;
												comboxShow.gameObject.SetActive(false) ;
											}
										}
									}
								}
							}
						}
					}
				}
				else if(inWitch_space == 2)
				{
					// Tools react only on the first frame of a press and never while a press that
					// started on the board is still held.
					if(!lastIsTouch_space && !isTouchOnTd)
					{
						for(int toolIndex=0;toolIndex<toolsButton.Length;toolIndex++)
						{
							UIMainShow tempShow = toolsButton[toolIndex] ;
							if(isColliterOn(vTemp.x,vTemp.y,tempShow.transform.position.x,tempShow.transform.position.y,tempShow.transform.lossyScale.x))
							{
								bool canUse_teach = true ;
								if(isTeach)
								{
									// In the tutorial only the tool whose index plus 1 equals
									// canTouchType_teach works; tools 2 and 3 hold the next step
									// for 2 seconds and change the cover, and the others hold it
									// for 0.3 s.
									if(canTouchType_teach != 1 + toolIndex)
										canUse_teach = false ;
									if(nextTeachTime_teach > Time.time)
										canUse_teach = false ;
								}
								if(canUse_teach)
								{
									UseTool(toolIndex) ;
									if(isTeach)
									{
										handUI.gameObject.SetActive(false) ;
										if(toolIndex == 2)
										{
											nextTeachTime_teach = Time.time + 2 ;
											doNextTeach() ;
											SetTeachCover(2) ;
										}
										else if(toolIndex == 3)
										{
											nextTeachTime_teach = Time.time + 2 ;
											doNextTeach() ;
											SetTeachCover(0) ;
										}
										else
										{
											nextTeachTime_teach = Time.time + 0.3f ;
											doNextTeach() ;
										}
									}
								}
								break ;
							}
						}
					}
				}
				else if(inWitch_space == 3)
				{
					// A monster's skill can fire only when its chooseSoldierCount is at least 100
					// and the press lands within half of middleButtonScale of it.
					if(!lastIsTouch_space)
					{
						for(int i=0;i<monsterLists.Length;i++)
						{
							if(monsterLists[i] != null && chooseSoldierCount[i] >= 100)
							{
								if(isAABBIN(vTemp.x,vTemp.y,monsterLists[i].transform.position.x,monsterLists[i].transform.position.y,middleButtonScale/2f))
								{
									bool canUse_teach = true ;
									if(isTeach)
									{
										// Tutorial types 5, 6 and 7 allow only monsters 0, 1 and 2
										// respectively; any other type blocks every skill.
										if(canTouchType_teach == 5)
										{
											if(i != 0)
												canUse_teach = false ;
										}
										else if(canTouchType_teach == 6)
										{
											if(i != 1)
												canUse_teach = false ;
										}
										else if(canTouchType_teach == 7)
										{
											if(i != 2)
												canUse_teach = false ;
										}
										else
										{
											canUse_teach = false ;
										}
										if(nextTeachTime_teach > Time.time)
											canUse_teach = false ;
									}
									if(canUse_teach)
									{
										// Only when DoSkills reports success does the skill stage
										// start: the state resets to 0 at the current time, the
										// effect for slot i+1 shows, and the choose display
										// refreshes.
										if(DoSkills(i))
										{
											if(isTeach)
											{
												handUI.gameObject.SetActive(false) ;
												SetTeachCover(0) ;
												nextTeachTime_teach = Time.time + 3 ;
												doNextTeach() ;
											}
											shootSkillTime = Time.time;
											skillFightState = 0 ;
											ShowSkillEffectShow(i+1) ;
											freshMonsterChooseShow() ;
										}
									}
									break ;
								}
							}
						}
						nowSetButton.CheckTouch(vTemp.x,vTemp.y,2) ;
						if(!isTeach && nowSetButton.IsPush())
						{
							NowIsSet(true) ;
						}
					}
				}
			}
			else
			{
				nowSetButton.ClearShow() ;
			}
		}
		else
		{
			// With no touch this frame, lastIsTouch_space again means the previous frame was
			// touched, which marks the release frame.
			if(nowIsTouch_sapce)
			{
				lastIsTouch_space = true ;
			}
			else
			{
				lastIsTouch_space = false ;
			}
			nowIsTouch_sapce = false ;
			if(lastIsTouch_space)
			{
				// On release, a press with oldY_witchMove still 0 is confirmed at lastTouch_space,
				// because vTemp now holds the -300 value.
				if(oldY_witchMove == 0)
				{
					chooseSetSoldier(lastTouch_space,true) ;
				}
			}
		}
		
		// This runs every frame, including frames with no touch, when it receives the -300
		// position.
		chooseSetSoldier(vTemp,false) ;
		
		// Releasing or cancelling a press clears the board and zone latches, so the next contact
		// picks a zone again.
		if(vTemp.x <= -300 || doNotDoThing_space)
		{
				isTouchOnTd = false ;
				oldIsTouch_space = false ;
				oldY_move = -300 ;
		}
		
		// judgeStaySkill runs only on even frames.
		if(Time.frameCount % 2 == 0)
			judgeStaySkill() ;
		
		// nowMoveType 1 is the resolution pass: the combo and color totals update, matched tiles
		// are removed and the board refills, repeating until nothing moves.
		if(nowMoveType == 1)
		{
			UpdateComboxNumber();
			
			UpdateSetCalColorAttackNumberShow() ;
			
			checkAndDelete();
			
			bool isCanNotMakeOne = false ;
			// For 0.5 s after a deletion with a combo, refilling is held off, which also blocks
			// the settle step below.
			if(deleteHaveCombox)
			{
				if( Time.time < deleteHaveComboxTime + 0.5f)
					isCanNotMakeOne = true ;
			}
			checkMakeEnoughOver = false;
			if(!isCanNotMakeOne)
				addTdToMakeEnough();
			checkMoveFine();
			
			if(checkMakeEnoughOver && !isCanNotMakeOne)
			{
				// The turn ends only after the refill finishes, all tiles report settled, and
				// checkMoveFineCD has passed since lastMoveFineTime.
				if(allMoveFine && Time.time > lastMoveFineTime + checkMoveFineCD)
				{
					if(!deleteHaveCombox)
					{
						// The turn's heal is petRecoverData times attackNumber[3]; with 2.5 and 4
						// that gives 10, shown over the pet; both the heal and the fights are
						// skipped while deleteHaveCombox is set.
						if(attackNumber[3] != 0)
						{
							AttackMonster((int)(petRecoverData * attackNumber[3]),true) ; 
							Monster temp = getOnePet() ;
							if(temp != null)
							{
								CreateAddBlood(temp.transform.position.x,temp.transform.position.y,temp.transform.position.z-3,(int)(petRecoverData * attackNumber[3])) ;	
							}
						}
					}
					isAllDie = false;
					if(!deleteHaveCombox)
					{
						MonsterNowFight();
						OtherMonsterFight() ;
						judgeWhenGameRunChange() ;
					}
					// Resetting nowMoveType to 0 reopens the board to taps; the fight flags and
					// the color totals are cleared for the next turn.
					nowMoveType = 0 ;
					firstFight = false;
					secondFight = false ;
					thirdFight = false ;
					SetCalColorFinal();
					deleteHaveCombox = false ;
					
					// This runs whenever canTouchType_teach is 0, and the next tutorial step waits
					// for the delay chosen when the board was tapped.
					if(canTouchType_teach == 0)
					{
						nextTeachTime_teach = Time.time + touchJewelDelayTime_teach ;
						doNextTeach() ;
					}
				}
			}
		}
		
		if(isShowAddScore)
		{
			// The score popup rises 1.5 units per second for 0.4 s, then parks off screen at (-30,
			// -30).
			if(Time.time - showAddScoreTime > 0.4f)
			{
				isShowAddScore = false ;
				addScoreBackground.transform.position = new Vector3(-30,-30,transform.position.z) ;
			}
			else
			{
				addScoreBackground.transform.Translate(new Vector3(0,1.5f*Time.deltaTime,0)) ;
			}
		}
	}
}
