/*
 * Runs the main menu screen: each frame Update turns mouse or single-touch input into shared
 * fields (oldTouchOk, lastIsTouch, isPushButton, vTemp) and then calls the process method for the
 * panel that witchPanel names. The level map scrolls vertically through moveTree_level, with
 * moveBySpeed_level adding a fling that slows down over time. As the map moves,
 * putLevelButton_level reuses three background pieces and 18 level buttons. The pet panel scrolls
 * horizontally in the same way through moveTree_pet and moveBySpeed_pet. The remaining methods
 * fill the confirmation panel, load owned pets from prefs and prepare the pet slots for the
 * pre-fight screen; updatePetBottomShow_fightBefore reads the arrays that
 * InitThePetShow_fightBefore fills.
 */
using UnityEngine;

public partial class HT_UI_MAIN : MonoBehaviour
{
	/// <summary>
	/// Stores the type and the three data values in fields, then uses the type to pick the icon and
	/// to show or hide the price row. Types 0 and 2 show the price; types 1 and 3 to 10 hide it.
	/// Types 7 to 10 read firstData as hundredths. Any other type leaves the icon and the
	/// visibility as an earlier call set them.
	/// </summary>
	public void ShowMakeSurePanel(int makeSureType , int firstData , int secondData , int addData = 0){
		
		this.makeSureType = makeSureType;
		this.makeSureFirstData = firstData;
		this.makeSureAddData = addData;

		// The cost number is set before the branch, so it holds secondData even for types that
		// hide it.
		this.costNumber_makeSure.SetNumber(secondData,false);
		this.makeSureSecondData = secondData;
		bool firstDataInHundredths = false;
		if(this.makeSureType == 0){
			this.getLog_makeSure.setType(161);
			this.priceBottom_makeSure.gameObject.SetActive(true);
			this.costNumber_makeSure.setActive(true);
		}else if(this.makeSureType == 1){
			this.getLog_makeSure.setType(157);
			
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
		}else if( this.makeSureType == 2){
			this.getLog_makeSure.setType(145);
			this.priceBottom_makeSure.gameObject.SetActive(true);
			this.costNumber_makeSure.setActive(true);
		}else if(this.makeSureType == 5){
			this.getLog_makeSure.setType(280);
			
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
		}else if(this.makeSureType == 6){
			this.getLog_makeSure.setType(280);
			
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
		}else if(this.makeSureType == 3){
			this.getLog_makeSure.setType(280);
			
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
		}
		else if(this.makeSureType == 4){
			this.getLog_makeSure.setType(280);
			
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
		}else if( this.makeSureType == 7){
			this.getLog_makeSure.setType(280);
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
			firstDataInHundredths = true;
		}else if( this.makeSureType == 8){
			this.getLog_makeSure.setType(280);
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
			firstDataInHundredths = true;
		}else if( this.makeSureType == 9){
			this.getLog_makeSure.setType(280);
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
			firstDataInHundredths = true;
		}else if( this.makeSureType == 10){
			this.getLog_makeSure.setType(280);
			this.priceBottom_makeSure.gameObject.SetActive(false);
			this.costNumber_makeSure.setActive(false);
			firstDataInHundredths = true;
		}
		
		// Sets the icon's world scale to getW/getH of 35 for type 280 and 90 for the others.
		// Multiplying localScale by target / lossyScale cancels the parent's scale: with local 1,
		// lossy 2 and target 35, local becomes 17.5 and lossy becomes 35. Z is left unchanged.
		getLog_makeSure.transform.localScale = new Vector3( getW( (getLog_makeSure.type == 280)?35:90) * getLog_makeSure.transform.localScale.x / getLog_makeSure.transform.lossyScale.x ,getH((getLog_makeSure.type == 280)?35:90) * getLog_makeSure.transform.localScale.y / getLog_makeSure.transform.lossyScale.y , getLog_makeSure.transform.localScale.z);
		
		this.changeWitchPanel(14);
		// The marker is hidden first, so it appears only when this call finds a remainder.
		this.havedot50_makeSure.gameObject.SetActive(false);
		if(!firstDataInHundredths){
			this.getNumber_makeSure.SetNumber(firstData,true);
		}else{
			// Integer division keeps only the whole part: firstData 250 shows 2, and the remainder
			// 50 turns the marker on. A remainder of 25 or 75 turns it on as well.
			this.getNumber_makeSure.SetNumber(firstData / 100,true);
			if(firstData % 100 > 0){
				this.havedot50_makeSure.gameObject.SetActive(true);
				// Puts the marker just after the shown digits by moving it getW(20) right for each
				// counted nonzero digit.
				havedot50_makeSure.transform.position = new Vector3(0f + getW(15f) - getW(40f) + getNumber_makeSure.noZoreNumberCount * getW(20f),havedot50_makeSure.transform.position.y,havedot50_makeSure.transform.position.z);
			}
		}
		
	}
	/// <summary>
	/// Loads the owned-pet string from prefs and splits it on underscores into petLists. An empty
	/// string is replaced by the default "0_1_0_1", which is saved back at once. The list is
	/// cleared first, so calling this again does not add a second copy. int.Parse throws if any
	/// piece is not a number.
	/// </summary>
	private void InitThePetData_pet(){
		this.userHavePet = MainBackground.ReadJustPrefsStr(KEY_USER_PET);
		if(this.userHavePet.Length < 1){
			this.userHavePet = "0_1_0_1";
			MainBackground.WriteJustPrefsStr(KEY_USER_PET,this.userHavePet);
		}
		string [] petT = this.userHavePet.Split('_');
		this.petLists.Clear();
		for(int i = 0 ; i < petT.Length ; i ++){
			this.petLists.Add(int.Parse(petT[i]));
		}
		
	}
	/// <summary>
	/// The power bar shows userStr[1] out of 10, so 7 gives 0.7. The *1.0f makes the star division
	/// floating point; integer division would give 0 for any count below nextStarGetNeed.
	/// </summary>
	private void InitMainUINumber(){
		setPowerShowLength( userStr[1] / 10.0f);
		setStarShowLength( userStr[5]*1.0f / nextStarGetNeed);
		
		this.powerNsc.SetNumber(userStr[1],false);
		this.starNsc.SetNumber(userStr[5],false);
		this.diamondNsc.SetNumber(userStr[3],false);
		this.moneyNsc.SetNumber(userStr[0],false);
	}
	/// <summary>
	/// Only the value 1 hides a pet's lock overlay. Any other value, including 2, keeps the lock
	/// visible.
	/// </summary>
	private void InitThePetShow_pet(){
		for(int i = 0 ; i < 7 ; i ++){
			if(petUnlock[i] == 1){
				((UIShow)this.petLockShowLists_pet[i]).gameObject.SetActive(false);
			}else{
				((UIShow)this.petLockShowLists_pet[i]).gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Builds a compact list of unlocked pets in canUserPet_fightBefore and stores their count in
	/// nowCanUsePet_fightBefore. It then restores the last team saved in prefs. A restored pet is
	/// marked by adding 10 to its entry, so entry % 10 gives the pet index and entry &gt;= 10 means
	/// selected. Example: if pets 0, 2 and 5 are unlocked and the save is "5_0", the list becomes
	/// [10, 2, 15, -1, ...] and fightPet becomes [5, 0, -1].
	/// </summary>
	private void InitThePetShow_fightBefore(){
		// -1 marks an empty slot. The bottom-row code uses it to hide a slot or wrap back to the
		// start.
		for(int i = 0 ; i < this.canUserPet_fightBefore.Length ; i ++){
			this.canUserPet_fightBefore[i] = -1;
		}
		// The level is stored zero-based and shown one-based.
		this.leveNumber_fihtBefore.SetNumber(this.userStr[4] + 1,false);
		int index = 0;
		this.nowCanUsePet_fightBefore = 0;
		for(int i = 0 ; i < 7 ; i ++){
			if(this.petUnlock[i] > 0){
				this.nowCanUsePet_fightBefore ++;
				this.canUserPet_fightBefore[index] = i;
				index ++;
			}
		}
		for(int i = 0 ; i < 3 ; i ++){
			this.fightPet[i] = -1;
		}
		string lastSaveData = MainBackground.ReadJustPrefsStr(KEY_PET_LAST_USE);
		if(lastSaveData.Length > 0){
			string [] petSp = lastSaveData.Split('_');
			// Reads at most three saved entries. A saved pet that is no longer unlocked leaves its
			// fightPet slot at -1. A duplicate also leaves it at -1, because the first match has
			// already gained 10 and no longer equals the index.
			for(int i = 0 ; i < petSp.Length && i < 3 ; i ++){
				int petIndex = int.Parse(petSp[i]);
				for(int u = 0 ; u < this.nowCanUsePet_fightBefore ; u ++){
					if(this.canUserPet_fightBefore[u] == petIndex){
						this.canUserPet_fightBefore[u] += 10;
						this.fightPet[i] = petIndex;
						break;
					}
				}
			}
		}
		this.updatePetButtonShow();
	}
	/// <summary>
	/// Fills the three bottom pet slots from canUserPet_fightBefore. Every lookup uses % 10 to
	/// remove the selection mark, and an entry &gt;= 10 shows the check mark.
	/// </summary>
	private void updatePetBottomShow_fightBefore(){
		
		int beginIndex = this.nowShowIndexPoint_fightBefore;

		
		UIShow usePetButton = null;
		UIShow useGou = null;
		
		// With three or fewer usable pets, slot i shows list entry i directly. A slot with no pet
		// is hidden and gets otherData -1.
		if(this.nowCanUsePet_fightBefore <= 3){
			for(int i = 0 ; i < 3 ; i ++){
				if(i == 0){
					usePetButton = this.petBottomButton_1_fightBefore;
					useGou = this.petBottomGou_fightBefore[0];
				}else if(i == 1){
					usePetButton = this.petBottomButton_2_fightBefore;
					useGou = this.petBottomGou_fightBefore[1];
				}else{
					usePetButton = this.petBottomButton_3_fightBefore;
					useGou = this.petBottomGou_fightBefore[2];
				}
				if(this.canUserPet_fightBefore[i] >= 0){
					usePetButton.gameObject.SetActive(true);
					usePetButton.setType(this.petHeadShowKeyTo[this.canUserPet_fightBefore[i] % 10]);
					usePetButton.otherData = this.canUserPet_fightBefore[i];
					this.petLevelNum_fightBefore[i].SetNumber( this.petLevels[this.canUserPet_fightBefore[i] % 10] + 1,false);
					this.petName_fightBefore[i].setType( this.petNameShowKeyTo[this.canUserPet_fightBefore[i] % 10]);
					if(this.canUserPet_fightBefore[i] >= 10){
						useGou.gameObject.SetActive(true);
					}else{
						useGou.gameObject.SetActive(false);
					}
					UIShow tempPetHeadShow = null;
					for(int u = 0 ; u < 5 ; u ++){
						// Each slot owns five level icons at u + i * 5. Icons up to and including
						// the skill level are shown, so skill level 0 shows one icon and skill
						// level 4 shows all five.
						tempPetHeadShow = (UIShow)(this.levelShowButtonLists_fightBefore[u + i * 5]);
						if(u <= this.petSkillLevels[this.canUserPet_fightBefore[i] % 10]){
							tempPetHeadShow.gameObject.SetActive(true);
						}else{
							tempPetHeadShow.gameObject.SetActive(false);
						}
					}
					
				}else{
					usePetButton.gameObject.SetActive(false);
					usePetButton.otherData = -1;
				}
			}
		}else{
			// With more than three pets, the slots start at nowShowIndexPoint_fightBefore and wrap
			// around the list.
			for(int i = 0 ; i < 3 ; i ++){
				if(i == 0){
					usePetButton = this.petBottomButton_1_fightBefore;
					useGou = this.petBottomGou_fightBefore[0];
				}else if(i == 1){
					usePetButton = this.petBottomButton_2_fightBefore;
					useGou = this.petBottomGou_fightBefore[1];
				}else{
					usePetButton = this.petBottomButton_3_fightBefore;
					useGou = this.petBottomGou_fightBefore[2];
				}
				// Setting beginIndex to -i makes beginIndex + i equal 0, so this slot and the ones
				// after it continue from the start of the list. Example: with five pets and a
				// start of 3, slots show entries 3 and 4; entry 5 is -1, so the third slot wraps
				// to entry 0.
				if(beginIndex + i > 6){
					beginIndex = 0 - i;
				}
				if(this.canUserPet_fightBefore[beginIndex + i] < 0){
					beginIndex = 0 - i;
				}
				usePetButton.gameObject.SetActive(true);
				usePetButton.setType(this.petHeadShowKeyTo[this.canUserPet_fightBefore[beginIndex + i] % 10]);
				this.petName_fightBefore[i].setType( this.petNameShowKeyTo[this.canUserPet_fightBefore[beginIndex + i] % 10]);
				this.petLevelNum_fightBefore[i].SetNumber( this.petLevels[this.canUserPet_fightBefore[beginIndex + i] % 10] + 1,false);
				UIShow tempPetHeadShow = null;
				for(int u = 0 ; u < 5 ; u ++){
					tempPetHeadShow = (UIShow)(this.levelShowButtonLists_fightBefore[u + i * 5]);
					if(u <= this.petSkillLevels[this.canUserPet_fightBefore[beginIndex + i] % 10]){
						tempPetHeadShow.gameObject.SetActive(true);
					}else{
						tempPetHeadShow.gameObject.SetActive(false);
					}
				}
				
				if(this.canUserPet_fightBefore[beginIndex + i] >= 10){
					useGou.gameObject.SetActive(true);
				}else{
					useGou.gameObject.SetActive(false);
				}
			}
			
		}
		
	}
	/// <summary>
	/// Runs once per frame. It handles app exit and the frame counters first, then returns early
	/// while input is stopped, while the level is not yet reached, or during special teaching
	/// steps. It then reads the pointer, runs the start screen and the panel-closing check, and
	/// finally calls the current panel's handler.
	/// </summary>
	private void Update(){
		if(MainBackground.needExitApp){
			Application.Quit();
		}

		// These counters advance even when input is stopped, because the stopAllKeyOrMouse return
		// comes after them.
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if(stopAllKeyOrMouse){
			return;
		}
		
		if( timeleft <= 0.0 )
		{
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;

		}
		if(isDoNext_teach){
			isDoNext_teach = false;
			this.OneDoOver();
		}
		// Until the level has been reached, goToNowLevel is called every frame and nothing else
		// runs.
		if(!this.isGoToTheLevel){
			this.goToNowLevel();
			return;
		}
		this.processCreateCloud();
		// Power and owl checks run on every 10th frame instead of every frame.
		if(UnityEngine.Time.frameCount % 10 == 0){
			this.judgePower();
			this.judgeOwl();
		}
		if(this.isTeach){

			// During this teaching step the pet picture slides left at 6 units per second. When x
			// reaches 0 or less, it snaps to 0 and the step finishes. No input is read in the
			// meantime.
			if(this.petHaveToMove_teach){
				this.moveTree_pet((-6.0f * Time.deltaTime));
				if(this.pictureBack_pet.transform.position.x <= 0.0f){
					this.changeX(this.pictureBack_pet.transform,0.0f);
					this.petHaveToMove_teach = false;
					this.OneDoOver();
				}

			
				return;//just move the world;
			}
			// In teaching mode 8, only a release counts. A tap moves the dialogue on, either by
			// ending the step or by showing the next line, and it works only while the talk box
			// sits at x 0.
			if(this.canTouchType_teach == 8){
				this.isPushButton = false;
				if(this.isWindows){
					if(Input.GetMouseButton(0)){
						if(oldTouchOk){
							this.lastIsTouch = true;
						}
						this.oldTouchOk = true;
						this.oldTouchx = Input.mousePosition.x;
						this.oldTouchy = Input.mousePosition.y;	
						this.isMoved = false;
						
					}else if(Input.GetMouseButtonUp(0)){
						this.isPushButton = true;
						this.oldTouchOk = false;
						this.lastIsTouch = false;
					}else{
						this.oldTouchOk = false;
						this.lastIsTouch = false;
					}
				}else{
					if(Input.touchCount == 0){
						if(oldTouchOk){
							isPushButton = true;
						}
						this.oldTouchOk = false;
						this.lastIsTouch = false;
					}else if(Input.touchCount == 1){
						if(oldTouchOk){
							this.lastIsTouch = true;
						}
						this.oldTouchOk = true;
						this.oldTouchx = Input.touches[0].position.x;
						this.oldTouchy = Input.touches[0].position.y;	
						this.isMoved = false;
						
					}
				}
				if(this.isPushButton){
					if(this.back_myTalk.transform.position.x == 0.0f){
						if(this.isDoNextTalk_teach){
							this.OneDoOver();
						}else{
							this.nowTalk();	
						}
					}
				}
				return;

			}
		}
		// The input state works like this: oldTouchOk means pressed this frame, lastIsTouch means
		// pressed in the previous frame as well, and isPushButton means released this frame after
		// a press.
		this.isPushButton = false;
		if(this.isWindows){
			
			if(!Input.GetMouseButton(0)){
				if(oldTouchOk){
					this.isPushButton = true;
				}
				this.oldTouchOk = false;
				this.lastIsTouch = false;
			}else{
				if(oldTouchOk){
					lastIsTouch = true;
				}
				this.oldTouchOk = true;
				this.oldTouchx = Input.mousePosition.x;
				this.oldTouchy = Input.mousePosition.y;	
				this.isMoved = false;
				
			}
		}else{
			// With two or more touches none of the fields change, so the state from the previous
			// frame is kept.
			if(Input.touchCount == 0){
				if(oldTouchOk){
					isPushButton = true;
				}
				this.oldTouchOk = false;
				this.lastIsTouch = false;
			}else if(Input.touchCount == 1){
				if(oldTouchOk){
					this.lastIsTouch = true;
				}
				this.oldTouchOk = true;
				this.oldTouchx = Input.touches[0].position.x;
				this.oldTouchy = Input.touches[0].position.y;	
				this.isMoved = false;
				
			}
		}
		
		
		// The world point is updated only while pressed or on release; at other times vTemp keeps
		// its last value.
		if(this.isPushButton || this.oldTouchOk){
			this.vTemp = Camera.main.ScreenToWorldPoint(new Vector3(oldTouchx,oldTouchy,Camera.main.nearClipPlane));
		}
		
		if(isTeach){
			// In teaching mode, a point outside the required box is moved to x 300. The
			// panel-closing check below skips that value, and only a release inside the box
			// finishes the step.
			if(!MainBackground.isAABBIN(vTemp.x,vTemp.y,this.mustCheckCircle_x_teach,this.mustCheckCircle_y_teach,this.mustCheckScale_x_teach,this.mustCheckScale_y_teach)){
				vTemp = new Vector3(300.0f,0.0f,0.0f);
			}else if(this.isPushButton){
				this.OneDoOver();
			}
		}
		// On the first frame of a press, the start point is recorded; isNearPosition later
		// compares against it to tell a tap from a drag.
		if(oldTouchOk && !lastIsTouch){
			this.firstTouchX = vTemp.x;
			this.firstTouchY = vTemp.y;
		}
		// Before the game starts, only the start button is handled. CheckTouch gets mode 2 on
		// release and mode 1 while held. Once the button reports a push, it and the background
		// move to x -300.
		if(!isStart){
			if(this.isPushButton || this.oldTouchOk){
				this.startButton_start.CheckTouch(vTemp.x,vTemp.y,(this.isPushButton)?2:1);
			}else{
				this.startButton_start.ClearShow();
			}
			if(this.startButton_start.IsPush()){
				this.background_start.transform.position = new Vector3(-300f,0f,0f);
				this.startButton_start.transform.position = new Vector3(-300f,0,0f);
				isStart = true;
			}
			return;
		}
		// A release outside the open panel closes it through changeWitchPanel(0) and ends the
		// frame, so the panel's own handler does not see that tap.
		if(nowPanel != null && vTemp.x != 300.0f && this.isPushButton && !this.lastIsTouch){	
			if(!MainBackground.isAABBIN(vTemp.x,vTemp.y,nowPanel.transform.position.x,
				this.transform.position.y,nowPanel.transform.lossyScale.x,nowPanel.transform.lossyScale.y)){
				this.changeWitchPanel(0);
				nowPanel = null;

				return;
			}
		}
		
		if(witchPanel == WITCHPANEL_UI_MAIN){
			// On release, the fling speed is the vertical travel since the press divided by the
			// elapsed time, doubled. Example: 3 units in 0.5 s gives 12 units/s. If no time has
			// passed, the travel times 30 is used instead. oldTouchVe3 still holds the previous
			// frame's point here.
			if(this.isPushButton &&  Mathf.Abs( oldTouchVe3.y - this.touchStartPositionY ) >= 0.1f ){
				
				this.needMove = true;
				if(Time.time > this.touchStartTime){
					this.moveSpeed = ((oldTouchVe3.y - this.touchStartPositionY) / (Time.time - this.touchStartTime));
					this.moveSpeed *= 2.0f;
					this.timeDeital = UnityEngine.Time.deltaTime;
				}else{
					this.moveSpeed = (oldTouchVe3.y - this.touchStartPositionY) * 30.0f;
				}
			}
			// A drag cancels the release, so letting go after scrolling does not also press a
			// button.
			if(isMoved){
				this.isPushButton = false;
			}
			// A new press records its start time and y and stops any fling still running.
			if(!isPushButton && oldTouchOk && !lastIsTouch){
				this.touchStartTime = Time.time;
				this.touchStartPositionY = vTemp.y;
				this.needMove = false;
			}
			
			if(!this.isTeach){
				if(!this.isPushButton && this.oldTouchOk && this.lastIsTouch){
					// Dragging begins once the finger leaves the 1-unit square around its first
					// point. After that, the map follows the change in y between frames.
					if(!this.isMoved && !isNearPosition(vTemp.x,vTemp.y,this.firstTouchX,this.firstTouchY)){
						this.isMoved = true;
					}
					if(isMoved){
						this.moveTree_level(vTemp.y - this.oldTouchVe3.y);
					}
				}
				
			}
			// The last two points are shifted along here; the next frame reads them as the
			// previous points.
			this.oldOldTouchVe3 = this.oldTouchVe3;
			this.oldTouchVe3 = vTemp;
			if(!this.isTeach){
				this.moveBySpeed_level();
			}
			this.processFirstUI();
		}else if(witchPanel == WITCHPANEL_SHOP){
			
			this.processShop();
		}else if(witchPanel == WITCHPANEL_PET){
			// The pet panel's fling speed uses only the x change of the last frame, times 30, and
			// only if that change is at least 1.
			if(this.isPushButton &&  Mathf.Abs( this.oldTouchVe3.x - this.oldOldTouchVe3.x ) >= 1.0f ){
				
				this.needMove = true;
				this.moveSpeed = ((this.oldTouchVe3.x - this.oldOldTouchVe3.x) * 30.0f);
			}
			if(isMoved){
				this.isPushButton = false;
			}
			if(!isTeach){//save this for not teach state
				if(!isPushButton && oldTouchOk && lastIsTouch){
					if(!isMoved && !isNearPosition(vTemp.x,vTemp.y,firstTouchX,firstTouchY)){
						this.isMoved = true;
					}
					if(this.isMoved){
						this.moveTree_pet(vTemp.x - this.oldTouchVe3.x);
						
					}
				}
			}
			
			this.oldOldTouchVe3 = this.oldTouchVe3;
			this.oldTouchVe3 = vTemp;
			if(!isTeach){
				this.moveBySpeed_pet();
			}
			processPet();
		}else if(witchPanel == WITCHPANEL_HELP){
			this.processHelp();
		}else if(witchPanel == WITCHPANEL_STAR_NOT_ENOUGH){
			this.processStarNotEnough();
		}else if(witchPanel == WITCHPANEL_PET_INFO){
			this.processPetInfo();
		}else if(witchPanel == WITCHPANEL_FIGHT_BEFORE){
			this.processFightBefore();
		}else if(witchPanel == WITCHPANEL_SET){
			this.processSet();
		}else if(witchPanel == WITCHPANEL_PET_SURE){
			this.processPetSure();
		}else if(witchPanel == WITCHPANEL_BY_GIVE){
			this.processByGive();
		}else if(witchPanel == WITCHPANEL_BY_GOLD){
			this.processByGold();
		}else if(witchPanel == WITCHPANEL_BY_VALITY){
			this.processByVality();
		}else if(witchPanel == WITCHPANEL_BY_STAR){
			this.processByStar();
		}else if(witchPanel == WITCHPANEL_BY_MAKESURE){
			this.processMakeSure();
		}else if(witchPanel == WITCHPANEL_BY_MAKESURE_TOOL){
			this.processMakeSureTool();
		}else if(witchPanel == WITCHPANEL_BY_MAKESURE_DIAMAND){
			this.processMakeSureDiamand();
		}else if(witchPanel == WITCHPANEL_BY_MAKESURE_LEVEL){
			this.processMakeSureLevel();
		}else if(witchPanel == WITCHPANEL_FIRST_CHARGE){
			this.processFirstCharge();
		}else if(witchPanel == WITCHPANEL_INPUT_NUMBER){
			this.processInputNumber();
		}else if(witchPanel == WITCHPANEL_SUPER_GIFT){
			this.processSuperGift();
		}else if(witchPanel == WITCHPANEL_OPEN_URL){
			this.processOpenUrl();	
		}else if(witchPanel == WITCHPANEL_OPEN_MIANZE){
			this.processMianZe();
		}
		
	}
	
	/// <summary>
	/// Works out which 1060-high page of the map is in view and, only when that page changes, moves
	/// the three background pieces and renumbers levels. Example: if y is -4 pages, -(-4 + 1.5) =
	/// 2.5, which truncates to page 2. A negative result is clamped to 0.
	/// </summary>
	private void putLevelButton_level(){
		int newIndexShow = (int)(-(this.mainUIMainShow.transform.position.y + getH(1060.0f) / 2 + getH(1060.0f))/ getH(1060));
		if(newIndexShow < 0){
			newIndexShow = 0;
		}
		
		if(newIndexShow != repeatShowCount_main){
			repeatShowCount_main = newIndexShow ;
			float basePposition =  this.mainUIMainShow.transform.position.y;
			// Each piece moves forward three pages at a time, and the pieces are one page apart,
			// so the three take turns covering the view.
			repeatShow_main_1.transform.position = new Vector3(repeatShow_main_1.transform.position.x,basePposition +
				(((repeatShowCount_main + 2) / 3 + 1))* getH(1060.0f) * 3.0f + 16.0f  - 2 * getH(1060.0f)   - getH(1060.0f) / 2,repeatShow_main_1.transform.position.z);
				
			repeatShow_main_2.transform.position = new Vector3(repeatShow_main_2.transform.position.x,basePposition +
			(((repeatShowCount_main + 1) / 3 + 1))* getH(1060.0f) * 3.0f+ 16.0f - 1 * getH(1060.0f)  - getH(1060.0f) / 2,repeatShow_main_2.transform.position.z);
			
			repeatShow_main_3.transform.position = new Vector3(repeatShow_main_3.transform.position.x,basePposition +
				(((repeatShowCount_main ) / 3 + 1))* getH(1060.0f) * 3.0f+ 16.0f  - getH(1060.0f) / 2,repeatShow_main_3.transform.position.z);
				
			NumberShowContain levelNumber = null;
			UIShow levelButton = null;
			
			
			// Buttons 3 to 20 form three groups of six, one group per piece. Their level is (count
			// + (20 - i) / 6) / 3 * 18 + i + 1. At count 0 the groups show levels 4–9, 10–15 and
			// 16–21. At count 1 the first group jumps by 18 to show 22–27.
			for(int i = 3 ; i < 21 ; i++){
				levelNumber = (NumberShowContain)(this.levelNumberShowLists[i]);
				levelButton = (UIShow)(this.levelShowLists[i]);
				if(levelNumber.nowNum != ( repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1){
					// The first button of each group sets the piece's look by comparing its level
					// with the two tree thresholds. It also picks the offset (0, 12, 24 or 36) in
					// levelButtonPosition, where six x/y pairs are stored per look. The branches
					// are tested in order, so the range around changeToSecondTree wins over the
					// others.
					if((i - 3) % 6 == 0){
						UIShow tempRepeat = null;
						if(i >= 3 && i <= 8){
							tempRepeat = this.repeatShow_main_1;
						}else if(i >= 9 && i <= 14){
							tempRepeat = this.repeatShow_main_2;
						}else{
							tempRepeat = this.repeatShow_main_3;
						}
						bool needPutButton = false;
						int positionIndex = 0;
						if((repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 <= this.changeToSecondTree &&
							(repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 + 6 >= this.changeToSecondTree){
							tempRepeat.setType(341);
							needPutButton = true;
							positionIndex = 12;
						}else if((repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 == this.changeToDarkTree){
							tempRepeat.setType(340);
							needPutButton = true;
							positionIndex = 24;
							// The dark background is placed on this piece only while
							// relativeMoveBackgroundX_main is above 1000. After that it holds the
							// piece's local y and is not placed again.
							if(this.relativeMoveBackgroundX_main > 1000.0f){
								this.darkBackground_main.transform.position = new Vector3(tempRepeat.transform.position.x,tempRepeat.transform.position.y,this.darkBackground_main.transform.position.z);
								this.relativeMoveBackgroundX_main = tempRepeat.transform.localPosition.y;
							}
						}else if((repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 < this.changeToSecondTree){
							tempRepeat.setType(342);
							needPutButton = true;
							positionIndex = 0;
						}else if((repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 > this.changeToDarkTree){
							tempRepeat.setType(339);
							needPutButton = true;
							positionIndex = 36;
						}else if((repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 > this.changeToSecondTree && 
							(repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 < this.changeToDarkTree){
							tempRepeat.setType(341);
							needPutButton = true;
							positionIndex = 12;
						}
						if(needPutButton){
							NumberShowContain tempNumber = null;
							UIShow tempButton = null;
							for(int tempIndex = 0 ; tempIndex < 6 ; tempIndex ++){
								tempButton = (UIShow)(this.levelShowLists[i + tempIndex]);
								tempNumber = (NumberShowContain)(this.levelNumberShowLists[i + tempIndex]);
								tempNumber.SetNumber(100,false);
								// X comes from the table minus 9. Y is measured down from the top
								// edge of the piece, which is its centre plus half its scale.
								tempButton.transform.position = new Vector3(this.levelButtonPosition[positionIndex + tempIndex * 2] - 9.0f, tempRepeat.transform.position.y + tempRepeat.transform.localScale.y / 2.0f - this.levelButtonPosition[positionIndex + tempIndex * 2 + 1],tempButton.transform.position.z);
								tempNumber.SetMustCenter(true,1.5f);
							}
						}
						this.updateWaterTreePosition();
					}
					
					levelNumber.SetNumber(( repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1,false);
					levelButton.otherData = levelNumber.nowNum;
				}
				// Levels from canNotGoLevel upward are hidden.
				if(( repeatShowCount_main + (20 - i) / 6 ) / 3 * 18 + i + 1 >= canNotGoLevel){
					levelButton.gameObject.SetActive(false);
				}else{
					levelButton.gameObject.SetActive(true);
				}
				this.updateOpenLevel();
			}
		}
		
	}
	
	/// <summary>
	/// Scrolls the map by dis: a positive value moves the content up and a negative value moves it
	/// down. Movement is refused past the top (y 0) and past the lower limit.
	/// </summary>
	private void moveTree_level(float dis){
		if(dis  == 0){
			return;
		}
		if(dis > 0){
			if(mainUIMainShow.transform.position.y >= 0.0f){
				return;
			}
		}
		if(dis < 0){
			if(this.mainUIMainShow.transform.position.y <= this.canNotGoLevelMoveBackLowPositionY){
				return;
			}
		}
		
		if(dis < 0){
			// A downward step that would pass the lower limit is shortened to land on it exactly,
			// and the fling stops. Example: at y -10 with a limit of -12, a step of -5 becomes -2.
			if(dis + this.mainUIMainShow.transform.position.y <  this.canNotGoLevelMoveBackLowPositionY){
				dis = this.canNotGoLevelMoveBackLowPositionY - this.mainUIMainShow.transform.position.y;
				this.moveSpeed = 0.0f;
				this.needMove = false;
			}
		}
		this.moveBackgroud_main.transform.Translate(0,dis,0,Space.World);
		// The dark background follows only while its x is above -100 and the map is at or below
		// the stored y.
		if(this.darkBackground_main.transform.position.x > -100.0f){
			if(this.moveBackgroud_main.transform.position.y <= this.relativeMoveBackgroundX_main){
				this.darkBackground_main.transform.Translate(0,dis,0,Space.World);
				this.darkBackground_main.transform.position = new Vector3(0,0,this.darkBackground_main.transform.position.z);
			}
		}
		UIShow tempCloud;
		for(int i = 0 ; i < this.cloudLists.Count ; i ++){
			tempCloud = (UIShow)(this.cloudLists[i]);
			// Clouds move a third of the distance, scaled by their width relative to getW(320).
			// Wider clouds therefore move faster, which makes them look closer.
			tempCloud.transform.Translate(0,dis / 3 * (tempCloud.transform.localScale.x/getW(320)),0,Space.World);
		}
		// Overshooting above 0 snaps the background back to 0 and ends the fling.
		if(this.mainUIMainShow.transform.position.y > 0){
			this.moveSpeed = 0.0f;
			this.needMove = false;
			this.moveBackgroud_main.transform.position = new Vector3(this.moveBackgroud_main.transform.position.x,0,this.moveBackgroud_main.transform.position.z);
		}
		this.putLevelButton_level();
	}
	/// <summary>
	/// The fling runs only after a real drag. It moves speed * deltaTime / 2 each frame. Above 220
	/// it loses 4% per frame, so 300 becomes 288. Below that it loses 40 times the frame time saved
	/// at release. It stops once the speed is 1 or less.
	/// </summary>
	private void moveBySpeed_level(){

		if(this.needMove && this.isMoved){
			if(Mathf.Abs(this.moveSpeed) > 1){
				this.moveTree_level(this.moveSpeed * Time.deltaTime / 2.0f);
				float moveRed = 0.0f;
				if(Mathf.Abs(this.moveSpeed) > 220.0f){
					moveRed =  Mathf.Abs(this.moveSpeed) * 0.04f;
				}else{
					moveRed = 40.0f * this.timeDeital;
				}
				if(this.moveSpeed > 0){
					moveRed *= -1;
				}
				this.moveSpeed = this.moveSpeed + moveRed;
			}else{
				this.moveSpeed = 0.0f;
				this.needMove = false;
			}
		}
	}
	
	/// <summary>
	/// Keeps the pet picture within x ±9.75. A step that crosses a bound is still applied in full;
	/// the next call in that direction snaps it back onto the bound and returns.
	/// </summary>
	private void moveTree_pet(float dis){
		if(dis == 0){
			return;
		}

		if(dis > 0){
			if(this.pictureBack_pet.transform.position.x >= 9.75f){
				this.changeX(this.pictureBack_pet.transform,9.75f);
				return;
			}
		}
		if(dis < 0){
			if(this.pictureBack_pet.transform.position.x <= -9.75f){
				this.changeX(this.pictureBack_pet.transform,-9.75f);
				return;
			}
		}
		this.pictureBack_pet.transform.Translate(dis, 0, 0,Space.World);
	}
	
	/// <summary>
	/// Each frame the pet fling keeps 90% of its speed (30, 27, 24.3, …) and stops at 2 or less.
	/// </summary>
	private void moveBySpeed_pet(){

		if(this.needMove){
			if(Mathf.Abs(this.moveSpeed) > 2){
				this.moveTree_pet(this.moveSpeed * Time.deltaTime / 2.0f);
				this.moveSpeed = this.moveSpeed * 0.9f;
			}else{
				this.moveSpeed = 0.0f;
				this.needMove = false;
			}
		}
	}
	
	/// <summary>
	/// The check uses a square, not a circle: both axes must differ by strictly less than 1, so
	/// (0.9, 0.9) counts as near and (1.0, 0) does not.
	/// </summary>
	private bool isNearPosition(float newX,float newY,float oldX,float oldY){
		if(Mathf.Abs(newX - oldX) < 1.0f && Mathf.Abs(newY - oldY) < 1.0f){
			return true;
		}
		return false;
	}
}
