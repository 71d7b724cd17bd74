/*
 * Builds and runs the battle board and fight flow. judgeSetTd reads the level string from stored
 * preferences and creates a grid of Td pieces, then applies per-cell overlays. judgeSetFog copies
 * the fog and missing-cell arrays onto pre-created TdShow objects, and oneGameTime counts fog down
 * each turn. createFirstPet and judgeStepSoldierGo spawn the player's pets and each enemy wave,
 * and AttackMonster and AttackBossBlood keep both health bars in step. turnTheFightOrTogher
 * alternates fight and selection phases by timer, and judgeStep moves to the next wave or to a win
 * once every enemy is down.
 */
using System;
using UnityEngine;

public partial class MainBackground : MonoBehaviour {
	/// <summary>
	/// Refreshes the fog and missing-cell overlays from tdBoardFog and doNotHaveTd. The show lists
	/// are flat and column-major at i*tdBoardHeight+j, so with a height of 9 cell (2,4) is element
	/// 22. The second loop only switches overlays on, so a cleared doNotHaveTd entry does not hide
	/// an overlay here.
	/// </summary>
	public void judgeSetFog()
	{
		TdShow show;

		for(int i=0;i<tdBoardWidth;i++){
			for(int j=0;j<tdBoardHeight;j++){
				// The cast throws if the list holds anything other than a TdShow at this index.
				show = (TdShow)tdFogShowLists[i*tdBoardHeight+j];
				if(tdBoardFog[i,j]>0){
					show.setType(318);
					show.gameObject.SetActive(true);
					// notActive is kept as the inverse of the GameObject's active state in both
					// branches.
					show.notActive = false;
				}else{
					show.gameObject.SetActive(false);
					show.notActive = true;
				}
			}
		}

		for(int i=0;i<tdBoardWidth;i++){
			for(int j=0;j<tdBoardHeight;j++){
				show = (TdShow)tdNotUseShowLists[i*tdBoardHeight+j];
				if(doNotHaveTd[i,j]!=0){
					show.setType(319);
					show.gameObject.SetActive(true);
					show.notActive = false;
				}
			}
		}
	}

	/// <summary>
	/// Runs once per turn: each fog count drops by one and is clamped at zero. The level loads fog
	/// at 3, so a fogged cell clears on the third call.
	/// </summary>
	public void oneGameTime()
	{
		bool hasFogBefore = false;

		for(int i=0;i<tdBoardWidth;i++){
			for(int j=0;j<tdBoardHeight;j++){
				// Reset per cell so the clearing effect fires only on the call where the count
				// actually goes from positive to zero, not again for cells already at zero.
				hasFogBefore = false;

				if(tdBoardFog[i,j]>0){
					hasFogBefore = true;
				}
				tdBoardFog[i,j] -= 1;
				if(tdBoardFog[i,j]<0){
					tdBoardFog[i,j]=0;
				}

				if(tdBoardFog[i,j]==0 && hasFogBefore){
					TdShow show = (TdShow)tdFogShowLists[i*tdBoardHeight+j];
					// Plays the one-time clearing effect at the overlay's world position, then
					// sets its frame interval to 0.133 s.
					TrimEffectTran te = CreateOneTrimEffect(show.transform.position.x,show.transform.position.y,187,0,null,false,3,true );
					te.SetChangeImgCd(0.133f);
				}

			}
		}

		// Must run after the countdown so the overlays match the new counts.
		judgeSetFog();
	}

	/// <summary>
	/// Shows the settings panel by moving it to x=0, or hides it at x=-300. On opening, the voice
	/// icon follows userStr[8] and the music icon follows userStr[7]: a value of 1 picks one image
	/// type, any other value picks the other.
	/// </summary>
	public void NowIsSet(bool isSet)
	{
		isNowSet = isSet;
		if(isNowSet){
			if(userStr[8]==1){
				voice_set.setType(150);
			}else{
				voice_set.setType(55);
			}
			if(userStr[7]==1){
				music_set.setType(152);
			}else{
				music_set.setType(67);
			}

			main_set.transform.position = new Vector3(0,main_set.transform.position.y,main_set.transform.position.z);
		}else{
			main_set.transform.position = new Vector3(-300,main_set.transform.position.y,main_set.transform.position.z);
		}
	}

	/// <summary>
	/// Snaps the red, yellow and blue attack counters (display slots 0, 1, 2) to their final
	/// values, touching only colours that had pieces removed.
	/// </summary>
	private void SetCalColorFinal()
	{
		if(count_beDelete_red > 0)
		   {
			   attackNumberShows[0].SetNumber(attackNumberForShow[0],false);
		   }
		   if(count_beDelete_yellow > 0)
		   {
			   attackNumberShows[1].SetNumber(attackNumberForShow[1],false);
		   }
		   if(count_beDelete_blue > 0)
		   {
			   attackNumberShows[2].SetNumber(attackNumberForShow[2],false);
		   }
	}
	
	/// <summary>
	/// Per-frame count-up for each colour. The fraction ((Time.time+1)-end)/1 is 0 one second
	/// before attackNumberShowEndTime and 1 at it, so the animation spans that last second. For
	/// example, with start 10, target 50 and 0.25 s left, the counter shows 10+40*0.75 = 40.
	/// </summary>
	private void UpdateSetCalColorAttackNumberShow()
	{
		if(count_beDelete_red > 0)
		{
			// At or after the end time the exact target is shown, so int truncation of the
			// interpolation never leaves the counter short.
			if(Time.time>=attackNumberShowEndTime)
			{
				attackNumberShows[0].SetNumber(attackNumberForShow[0],false);
			}else{
				attackNumberShows[0].SetNumber((int)(attackNumberShowStartNumber[0] + (attackNumberForShow[0] - attackNumberShowStartNumber[0])*((Time.time + 1) - attackNumberShowEndTime)/1),false );
			}
		}
		
		if(count_beDelete_yellow > 0)
		{
			if(Time.time>=attackNumberShowEndTime)
			{
				attackNumberShows[1].SetNumber(attackNumberForShow[1],false);
			}else{
				attackNumberShows[1].SetNumber((int)(attackNumberShowStartNumber[1] + (attackNumberForShow[1] - attackNumberShowStartNumber[1])*((Time.time + 1) - attackNumberShowEndTime)/1),false );
			}
		}
		
		if(count_beDelete_blue > 0)
		{
			if(Time.time>=attackNumberShowEndTime)
			{
				attackNumberShows[2].SetNumber(attackNumberForShow[2],false);
			}else{
				attackNumberShows[2].SetNumber((int)(attackNumberShowStartNumber[2] + (attackNumberForShow[2] - attackNumberShowStartNumber[2])*((Time.time + 1) - attackNumberShowEndTime)/1),false );
			}
		}
	}

	/// <summary>
	/// Zeroes the per-colour removal counts and the extra add counters, then zeroes and hides the
	/// three attack counters. attackNumberForShow and the start numbers are left as they are.
	/// </summary>
	private void ClearBeDeleteNumber()
	{
		count_beDelete_red = 0;
		count_beDelete_blue = 0;
		count_beDelete_yellow = 0;
		count_beDelete_pink = 0;
		otherAddTimes_beDelete = 0;
		otherAddCount_beDelete = 0;
		for(int i=0;i<3;i++){
			attackNumber[i] = 0; 
			attackNumberShows[i].SetNumber(0,false );
			attackNumberShows[i].setActive(false);
		}
	}

	//根据现有关卡数设置格子
	public void judgeSetTd()
	{
		//是否有道具出现
		InitTheStr(GET_TOOL_CHANCE, "1_1_1_1_1",getToolChance);
		// Keys ending in userStr[4] are per level, so these reads depend on ProcessLevelStr having
		// set the level index first.
		InitTheStr(GET_THING_LEVEL+userStr[4], "50_100_10_1", getThingLevel);

		//出现豆豆的参数
		InitTheStr(KEY_LEVEL_BEAD+userStr[4], "27_19_5", beadCreateChance);

		//出现额外类型的概率
		InitTheStr(KEY_LEVEL_OTHER_CHANCE + userStr[4],"0",otherCreateChance);
		//额外类型出现的轮次
		InitTheStr(KEY_LEVEL_OTHER_COUNT + userStr[4],"0",otherCreateCount);
		


		// If the first bead chance is below 1, the first two values fall back to 27 and 19; the
		// third keeps what was read.
		if(beadCreateChance[0]<1){
			beadCreateChance[0]=27;
			beadCreateChance[1]=19;
		}

		typeKeyToMonsterType[0]=0;
		typeKeyToMonsterType[1]=1;
		typeKeyToMonsterType[2]=2;
		typeKeyToMonsterType[3]=3;
		
		// Centres the grid on tdCenterPositionX. With width 7 and scale 1 the start is center-3,
		// so columns run -3..3. With width 8 it is center-4+0.5, so columns run -3.5..3.5. Rows
		// step downward from tdStartPositionY.
		tdStartPositionX = tdCenterPositionX - (tdBoardWidth/2) * tdScaleX + (tdBoardWidth%2>0?0:tdScaleX/2);
		tdStartPositionY = tdCenterPositionY + (tdBoardHeight/2) * tdScaleY - (tdBoardHeight%2>0?0:tdScaleY/2);
		// Fresh arrays every call, so fog and missing cells from the previous level are discarded.
		tdBoard = new Td[tdBoardWidth,tdBoardHeight];
		doNotHaveTd = new int[tdBoardWidth,tdBoardHeight];
		tdBoardSeparate = new int[tdBoardWidth,tdBoardHeight];
		tdBoardFog = new int[tdBoardWidth,tdBoardHeight];

		// The level string holds '_'-separated entries, each a comma list of a type key followed
		// by cell indices, where index = column*tdBoardHeight + row. With height 9, "400,3,12"
		// marks cells (0,3) and (1,3).
		string levelStr = ReadPlayerPrefsStr(KEY_LEVEL_STR+userStr[4],false);
		string[] temp_data = levelStr.Split('_');
		// With no level data every cell gets a random piece, because doNotHaveTd was just zeroed.
		if(levelStr.Length<1){
			for(int i=0;i<tdBoardWidth;i++){
				for(int j=0;j<tdBoardHeight;j++){
					if(doNotHaveTd[i,j]==0){
						Td newTd = getRandomTd();
						newTd.setMyBoard(tdBoard,tdStartPositionX,tdStartPositionY,0,doNotHaveTd);
						// Each piece starts eight rows above its slot's y before MoveTo(i,j)
						// assigns its grid cell.
						newTd.transform.position = new Vector3(i*tdScaleX+tdStartPositionX,tdStartPositionY+8*tdScaleY-j*tdScaleY,newTd.transform.position.z);
						newTd.MoveTo(i,j);
						newTd.isJustMove = false;
						tdBoard[i,j] = newTd;
					}
				}
			}
		}else{
			// The first pass reads only keys 400 and 318, so missing cells are known before any
			// piece is created and get no piece.
			string[] one_level_data = null;
			one_level_data = temp_data[0].Split(',');
			int cellIndex=0;
			for(int i=0;i<temp_data.Length;i++){
				one_level_data = temp_data[i].Split(',');
				if(one_level_data[0].Equals("400")){
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						doNotHaveTd[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] = 1;
					}
				}else if(one_level_data[0].Equals("318")){
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						// A fog value of 3 means three oneGameTime calls before it clears.
						tdBoardFog[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] = 3;
					}
				}
			}

			for(int i=0;i<tdBoardWidth;i++){
				for(int j=0;j<tdBoardHeight;j++){
					if(doNotHaveTd[i,j]==0){
						Td newTd = getRandomTd();
						newTd.setMyBoard(tdBoard,tdStartPositionX,tdStartPositionY,0,doNotHaveTd);
						newTd.transform.position = new Vector3(i*tdScaleX+tdStartPositionX,
					                                       tdStartPositionY+8*tdScaleY-j*tdScaleY,
					                                       newTd.transform.position.z);
						newTd.MoveTo(i,j);
						newTd.isJustMove = false;
						tdBoard[i,j] = newTd;
					}
				}
			}


			//设置显示
			int keyType = 0;
			// The second pass applies piece types and floor layers to the pieces now on the board.
			for(int i=0;i<temp_data.Length;i++){
				one_level_data = temp_data[i].Split(',');
				keyType = int.Parse(one_level_data[0]);
				// Keys above 10000 pack two values. For example, 310005 gives tempTrim =
				// 310005%1000 = 5 as the piece type and keyType = 310 as the upper floor type.
				if(keyType > 10000){
					// % 表示消除底层，/  表示消除层数
					int tempTrim = keyType%1000;
					keyType = keyType/1000;
					for(int j=1;j<one_level_data.Length;j++){
						
						cellIndex = int.Parse(one_level_data[j]);
						// The null check skips cells that hold no piece.
						if(tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] != null){
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setType(tempTrim); 
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setUpFloorType(keyType);
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].MoveTo(cellIndex/tdBoardHeight,cellIndex%tdBoardHeight); 
						}
					}
				}else if(keyType >= 309 && keyType <= 311){
					// Keys 309 to 311 set only the upper floor and keep the random piece type.
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						if(tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] != null){
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setUpFloorType(keyType); 
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].MoveTo(cellIndex/tdBoardHeight,cellIndex%tdBoardHeight); 
						}
					}					
				}else if(keyType >= 312 && keyType <= 313){
					// Keys 312 and 313 set the piece type and fix the upper floor at 1.
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						if(tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] != null){
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setType( keyType); 
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setUpFloorType( 1); 
							tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].MoveTo(cellIndex/tdBoardHeight,cellIndex%tdBoardHeight); 
						}
					}					
				}else if(keyType == 318){
					// Fog set again from the same entries; the value stays 3.
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						tdBoardFog[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] = 3;
					}
					
				}else if(keyType == 319){
					// Marks the cell missing after creation, returns its piece to myMap and nulls
					// the slot. Later entries for that cell then meet a null slot.
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						doNotHaveTd[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] = 1;
						myMap.RecycleTd(tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight]);
						tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight] = null;
					}
				}else if(keyType != 400){
					// Any other key but 400 (missing cells, done in the first pass) is a plain piece
					// type. There is no null check, so every listed cell must hold a piece.
					for(int j=1;j<one_level_data.Length;j++){
						cellIndex = int.Parse(one_level_data[j]);
						tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].setType(keyType); 
						tdBoard[cellIndex/tdBoardHeight,cellIndex%tdBoardHeight].MoveTo(cellIndex/tdBoardHeight,cellIndex%tdBoardHeight); 
					}
				}
			}
		}
	}

	//设置雾
	public void setFogShow()
	{

	}

	//初始化最开始出现的类型
	//替换产生设置的type
	//tdCanCreateBoard
	public void InitTheCanCreateTd()
	{
		// Appends 4*howManyTdInTheY flags with 1 at indices 0, 3, the last index and
		// howManyTdInTheY-4. With 9 that is 0, 3, 35 and 5. Since it appends without clearing, a
		// second call doubles the list.
		for(int i=0; i<4*howManyTdInTheY; i++)
		{
			if( i==0 || i==3 || i==(howManyTdInTheY*4-1) || i==(howManyTdInTheY-4))
			{
				tdCanCreateBoard.Add(1);
			}else
			{
				tdCanCreateBoard.Add(0);
			}
		}
	}

	//判断当前是不是要走向下一关
	//这个是其中一个怪退场后
	public void judgeMoveRight()
	{
		// Called repeatedly. While the real offset is above 5, the enemy background scrolls left
		// at 4 units per second with the offset kept in step, so an offset of 9 takes about one
		// second. After that it moves allFreeze off screen and reopens the together phase.
		isMyCanTogether = false;
		if(xOffset_fristPosition_real - 5 > 0)
		{
		   	float addNumber = -4*Time.deltaTime;
		   	xOffset_fristPosition_real += addNumber;
			monsterBackground.transform.Translate(-4*Time.deltaTime,0,0);
			SynMonsterBack();
		}else
		{
			allFreeze.transform.position = new Vector3(-300,allFreeze.transform.position.y,allFreeze.transform.position.z);
			isMyCanTogether = true;
			stopToMoveToFirstPosition = false;
			isAllDie = false;
		}
	}

	//移动到起始位置
	//设置起始offset
	public void moveToFirstOffset()
	{
		// -8 is kept only when every enemy slot is empty. Otherwise the first occupied slot sets
		// the offset, reduced by 3 for slot 1 or 4.5 for slot 2.
		xOffset_firstPosition = -8f;
		xOffset_fristPosition_real = -8f;
		
		
		for (int i=0; i<monsterLists_2.Length; i++)
		{
			if(monsterLists_2[i] != null)
			{
				xOffset_firstPosition = monsterLists_2[i].getRoadOffsetX();
				xOffset_fristPosition_real = monsterLists_2[i].transform.position.x;
				
				if(i==1)
				{
					xOffset_firstPosition -= 3;
					xOffset_fristPosition_real -= 3;
				}else if(i==2)
				{
					xOffset_firstPosition -= 6*(3/4f);//4.5f;
					xOffset_fristPosition_real -= 6*(3/4f);//4.5f;
				}
				
				break;
			}
		}
		
		Monster monster = null;
		for (int i=0; i<monsterLists.Length; i++)
		{
			if(monsterLists[i] != null)
			{
				monster = monsterLists[i];
				monster.SetMoveToWitchPosition();
			}
		}
	}

	//直接重置步数数据
	public void clearStepData()
	{
		// Closes both sides' choose and together phases, hides the blocker (state 0) and the three
		// choice numbers.
		isMyCanChooseSoldier = false;
		isMyCanTogether = false;
		isOtherCanTogether = false;
		isOtherCanChooseSoldier = false;
		
		isShowWord = false;
		showWordIndex = 0;
		
		setCanNotUseThing(0);
		
		//不能选择时重置数字
		numberShow_1.setActive(false);
		numberShow_2.setActive(false);
		numberShow_3.setActive(false);
		
		justGoToNextLeve = false;
	}

	//具体判断当前步骤的内容
	public void judgeStepSoldierGo()
	{
		// Pops the next wave; judgeStep calls this only when the list is non-empty. Each enemy
		// uses 7 '_' fields: [0] '-'-separated candidate types, [1] preferred slot, [2] "1" for a
		// big enemy, [4] blood, and [5], [6] and [3] as the other SetMonsterSomeData arguments in
		// that order.
		string reveiveSoldierData = (string)nowLevelData.sordierLists[0];
		nowLevelData.sordierLists.RemoveAt(0);
		string[] smallSoldierData = reveiveSoldierData.Split('_');

		for (int i=0;i<monster2times.Length;i++)
		{
			monster2times[i].setActive(false);
		}
		
		int[] numbersChoose = new int[3];
		bool isHaveBigMan = false;
		otherMonsterAllBlood = 0;
		for (int i=0; i<smallSoldierData.Length;i+=7)
		{
			//先查询不同站位的人
			int howTo = int.Parse(smallSoldierData[i+1])%3;
			if(numbersChoose[howTo] != 0)
			{
				for (int j=0; j<3; j++)
				{
					if(numbersChoose[(howTo+j)%3] == 0)
					{
						howTo = (howTo+j)%3;
						break;
					}
				}
			}
			numbersChoose[howTo]++;
			
			string[] realSoldierType = smallSoldierData[i].Split ('-');
			// Picks one candidate at random, so "12-15" yields 12 or 15. 10 is added before
			// CreateMonster.
			int realSoldierTemp = UnityEngine.Random.Range(0,realSoldierType.Length);
			
			Monster otherMonster = CreateMonster(0,0,0,int.Parse(realSoldierType[realSoldierTemp])+10,0,howTo,0,1,false);
			
			otherMonster.transform.localScale= new Vector3(1.5f,1.5f,1);
			if(smallSoldierData[i+2].Equals("1")){
				isHaveBigMan = true;
			}
			
			// The wave's total blood is the denominator that AttackBossBlood uses.
			otherMonsterAllBlood += int.Parse(smallSoldierData[i+4]);

			otherMonster.SetMonsterSomeData(int.Parse(smallSoldierData[i+4]),int.Parse(smallSoldierData[i+5]),int.Parse(smallSoldierData[i+6]),int.Parse(smallSoldierData[i+3]),smallSoldierData[i+2].Equals("1"));
			monsterLists_2[i/7] = otherMonster;
			
			// The attack counter sits above-left of the enemy and is parented to it, so it follows
			// the enemy's moves.
			monster2times[i/7].ChangePosition(otherMonster.transform.position.x-1.8f,otherMonster.transform.position.y+3f);
			
			monster2times[i/7].SetParent(otherMonster.transform );
			
			if(otherMonster.attackTimes == 0){
				monster2times[i/7].setActive(false);
			}else{
				monster2times[i/7].SetNumber(otherMonster.attackTimes,false);
			}
		}
		
		// The enemy bar starts full for each wave.
		SetBossBlood(1);
	}

	//获取当前关卡的步骤数
	public int getInsideLevel(string levelStrs)
	{
		// An empty value is written back as "0" and 0 is returned, so later reads find a stored
		// number. Non-numeric text makes int.Parse throw.
		string str = ReadJustPrefsStr(levelStrs);
		if(str.Equals(string.Empty)){
				WriteJustPrefsStr(levelStrs,"0");
			return 0;
		}
		
		return int.Parse(str);
	}

	public void ProcessLevelStr()
	{
		InitUserInfoStr(KEY_PET_LEVEL, "0",null,petLevels);
		InitUserInfoStr(KEY_PET_SKILL_LEVEL, "0",null,petSkillLevels);
		InitUserInfoStr(KEY_USER_INFO, "0_10_300",null, userStr);
		// When userStr[6] is 0, the level index becomes -1, so every level-keyed read uses the
		// suffix -1.
		if(userStr[6] == 0){
			userStr[4] = -1;
		}
		
		
		InitUserInfoStr(KEY_LEVEL_ALREADY_TALK, "0_0_0",null, levelAlreadyTalk);
		InitUserInfoStr(KEY_PET_TOOL_NUMBER, "0_0_0_0",null, userToolNumber);
	
		
		InitTheStr(KEY_LEVEL_STAR_CONDITION+userStr[4],"0_0_0_0_0_0",conditionStr);
		// Six condition values form two end conditions of three each: type, tag and data from
		// entries 0 to 2, then from entries 3 to 5.
		endType[0] = conditionStr[0]; endType[1] = conditionStr[3];endDataTag[0] = conditionStr[1];endDataTag[1] = conditionStr[4];
		endData_2[0] = conditionStr[2]; endData_2[1] = conditionStr[5]; 
	}

	public void UpdateComboxNumber()
	{
		// Steps the shown combo up by one every 0.2 s until comboxShowMostNumber, restarting the
		// zoom pulse each time. The effect's x offset, type and seventh argument switch once the
		// count reaches 5.
		if(Time.time > lastChangeComboxShowNumberTime + 0.2f)
		{
			lastChangeComboxShowNumberTime = Time.time;
			if(comboxTimes.nowNum < comboxShowMostNumber)
			{
				comboxShow.gameObject.SetActive(true);
				comboxTimes_back.endZoom();
				comboxTimes_back.setZoom(0.4f,2,2);
				comboxTimes.SetNumber(comboxTimes.nowNum + 1 ,false);

				TrimEffectTran te = CreateOneTrimEffect(comboxTimes_back.transform.position.x + (comboxTimes.nowNum<5?1:0.5f),comboxTimes_back.transform.position.y,(comboxTimes.nowNum<5?667:1133),0,null,false,(comboxTimes.nowNum<5?4.2f:6.8f),true );
				te.SetChangeImgCd(0.088f);
			}
		}
	}
	
	//创建出战的宠物
	public void createFirstPet()
	{
		// Totals restart at zero and old pets are destroyed from the end of the list before the
		// new team is read.
		monsterAllBlood = 0;
		monsterNowBlood = 0;
		petRecoverData = 0;

		//先移除之前可能有的怪
		for (int i=monsterLists.Length-1; i>=0; i--)
		{
			if(monsterLists[i] != null)
			{
				MyDestoryMonster(monsterLists[i]);
			}
		}
		
		//读取宠物数据
		string petStrings = ReadJustPrefsStr(KEY_FIGHT_PET);
		// When userStr[6] is 0, the team is forced to pets 4, 5 and 6. At least three entries are
		// required, and -1 marks an empty slot.
		if(userStr[6] == 0){
			petStrings = "4_5_6";
		}
		string[] petStringArray = petStrings.Split('_');
		
		int emptyNumber = 0;
		int[] nowAlreadyHaveType = new int[7];
		for(int i=0;i<3;i++)
		{
			// Pet indices above 2 shift up by one in tdShowKeyTo, so 3 is never produced there.
			// For example, pet 4 maps to 5 and destoryShow 25.
			int one_pet_index = int.Parse(petStringArray[i]);
			if(one_pet_index >= 0)
			{
				nowAlreadyHaveType[one_pet_index] = 1;
				if(one_pet_index > 2){
					one_pet_index ++;
				}
				tdShowKeyTo[i] = one_pet_index;
				destoryShow[i] = one_pet_index+20;
			}else{
				emptyNumber ++;
				tdShowKeyTo[i] = -1;
				destoryShow[i] = -1;
			}
		}
		
		for(int i=0;i<emptyNumber;i++){
			// Fills empty slots with unused pet types. The draw covers only the remaining unused
			// types. With pets 0 and 2 chosen and one slot empty, the range is 0 to 4 over
			// {1,3,4,5,6}, and a draw of 2 gives type 4, stored as 5. These fills set only the
			// mappings; no pet is created for an empty slot below.
			int randomNumber = UnityEngine.Random.Range(0,7 - (3-emptyNumber) - i );
			int howSever = 0;
			for(int j=0;j<7;j++){
				if(nowAlreadyHaveType[j]>0){
					continue;
				}
				
				if(randomNumber == 0){
					nowAlreadyHaveType[j] = 1;
					howSever = j;
					break;
				}

				randomNumber --;
			}
			
			for(int j=0;j<3;j++){
				if(tdShowKeyTo[j]<0){
					if(howSever > 2){
						howSever ++;
					}
					tdShowKeyTo[j] = howSever;
					destoryShow[j] = howSever+20;
					break;
				}
			}
		}
		
		//另外因为购买了新宠物故重新读取宠物数值
		int[] temp_data = new int[24];
		// 24 values are 8 pets times 3 stats, each equal to base + level*growth. A base of 100,
		// growth of 10 and level 2 give 120.
		int[] temp_grow_data = new int[24];
		InitTheStr(KEY_PET_TEMP_DATA, "0", temp_data);
		InitTheStr(KEY_PET_TEMP_DATA_GROW, "0", temp_grow_data);
		for(int i=0;i<temp_data.Length;i++){
			temp_data[i] += petLevels[i/3] * temp_grow_data[i];
		}

		//依次创建
		if(petStringArray.Length >= 1)
		{
			int one_colr_index = int.Parse(petStringArray[0]);
			if(one_colr_index >= 0)
			{
				skillMonster_1 = CreateMonster(0,3,0,one_colr_index,0,0,0,0,false);
				skillMonster_1.colorType = 0;

				// Stats apply only if at least one is non-zero; otherwise the pet adds nothing to
				// the shared blood total or petRecoverData.
				if(temp_data[one_colr_index*3] != 0 || temp_data[one_colr_index*3+1] != 0 || temp_data[one_colr_index*3+2] != 0){
					skillMonster_1.SetMonsterSomeData(temp_data[one_colr_index*3],temp_data[one_colr_index*3+1],temp_data[one_colr_index*3+2],0,false);
					monsterAllBlood += skillMonster_1.getAllBlood();
					petRecoverData += skillMonster_1.defense;
				}
			}
		}
		
		if(petStringArray.Length >= 2)
		{
			int one_colr_index = int.Parse(petStringArray[1]);
			if(one_colr_index >= 0)
			{
				skillMonster_2 = CreateMonster(0,3,0,one_colr_index,0,1,0,0,false);
				skillMonster_2.colorType = 1;
				if(temp_data[one_colr_index*3] != 0 || temp_data[one_colr_index*3+1] != 0 || temp_data[one_colr_index*3+2] != 0){
					skillMonster_2.SetMonsterSomeData(temp_data[one_colr_index*3],temp_data[one_colr_index*3+1],temp_data[one_colr_index*3+2],0,false);
					monsterAllBlood += skillMonster_2.getAllBlood();
					petRecoverData += skillMonster_2.defense;
				}

			}
		}
		
		if(petStringArray.Length >= 3)
		{
			int one_colr_index = int.Parse(petStringArray[2]);
			if(one_colr_index >= 0)
			{
				skillMonster_3 = CreateMonster(0,3,0,one_colr_index,0,2,0,0,false);
				skillMonster_3.colorType = 2;
				if(temp_data[one_colr_index*3] != 0 || temp_data[one_colr_index*3+1] != 0 || temp_data[one_colr_index*3+2] != 0){
					skillMonster_3.SetMonsterSomeData(temp_data[one_colr_index*3],temp_data[one_colr_index*3+1],temp_data[one_colr_index*3+2],0,false);
					monsterAllBlood += skillMonster_3.getAllBlood();
					petRecoverData += skillMonster_3.defense;
				}

			}
		}

		// The pets share a single health pool that starts full.
		monsterNowBlood = monsterAllBlood;
	}

	public void judgeStep(){
		
		// Does nothing while any enemy is alive. Otherwise it starts the next wave, or records a
		// win when no waves remain.
		if(nowLevelData != null){
			bool hasMonsterLive = false;
			for(int i=0;i<monsterLists_2.Length;i++){
				if(monsterLists_2[i] != null && !monsterLists_2[i].isDead()){
					hasMonsterLive = true;break;
				}
			}
			if(hasMonsterLive){
				return;
			}
			
			if(nowLevelData.sordierLists.Count>0)
			{
				judgeStepSoldierGo();
				isAllDie = false;
				mapWordShow.setType(nowLevelData.mapIndex+100);
			}else
			{
				myUi.winState = 1;
				myUi.winTime = Time.time;
			}
		}
	}

	//攻击敌方血量
	public void AttackBossBlood()
	{
		// Sums blood over every occupied enemy slot and divides as float, so a total of zero gives
		// NaN or infinity instead of throwing.
		int hasBlood = 0;
		for (int i=0;i<monsterLists_2.Length;i++){
			if(monsterLists_2[i]!=null){
				hasBlood += monsterLists_2[i].blood;
			}
		}
		SetBossBlood((float)(hasBlood)/(float)(otherMonsterAllBlood));
	}

	//我方怪受到伤害
	public void AttackMonster(int blood,bool isAdd)
	{
		// Damage and healing apply to the shared pet pool. Healing clamps at the maximum, so 30 of
		// 100 healed by 80 gives 100.
		if(!isAdd){
			monsterNowBlood -= blood;
		}else{
			monsterNowBlood += blood;
			if(monsterNowBlood > monsterAllBlood){
				monsterNowBlood = monsterAllBlood;
			}
		}
		
		// When the pool hits zero it clamps there and every pet is set to die together.
		if(monsterNowBlood<=0){
			
			monsterNowBlood = 0 ;
			
			for(int i =0;i<monsterLists.Length;i++){
				if(monsterLists[i]!=null){
					monsterLists[i].SetToDie();
				}
			}
		}
		
		SetPetBlood((float)monsterNowBlood/(float)monsterAllBlood,0,null );
	}

	public void setCanNotUseThing(int state){
		// State 0 hides the blocker at (-100,-100). State 1 is the large 18x17 blocker used in
		// fight. Any other state is the 18x3 strip near the top used during selection.
		if(state==0){
			canNotUseThing.transform.position = new Vector3(-100,-100,canNotUseThing.transform.position.z);
		}else if(state==1){
			canNotUseThing.transform.localScale = new Vector3(18, 17,1);
			canNotUseThing.transform.position = new Vector3(0,1,canNotUseThing.transform.position.z);
		}else{
			canNotUseThing.transform.localScale = new Vector3(18, 3 ,1);
			canNotUseThing.transform.position = new Vector3(0,10,canNotUseThing.transform.position.z);
		}
	}

	public void stepKillWich(bool isKillMe)
	{
		// nowWinState 1 means the player wins and 2 means the enemy wins, so being killed sets 2.
		if(isKillMe){
			DesideWitchWin(false);
		}else{
			DesideWitchWin(true);
		}
	}
	
	public void DesideWitchWin(bool isMe){
		if(isMe){
			nowWinState=1;
		}else{
			nowWinState=2;
		}
	}

	//回收资源
	public void SetResourceRecycle(){
		// Resets the background x and win state, then destroys the enemies from the end and nulls
		// their slots so judgeStep and AttackBossBlood see none.
		monsterBackground.transform.position = new Vector3(0,monsterBackground.transform.position.y,monsterBackground.transform.position.z);
		
		myUi.winState = 0;
		
		for (int i=monsterLists_2.Length-1; i>=0; i--)
		{
			if(monsterLists_2[i] != null)
			{
				
				MyDestoryMonster(monsterLists_2[i]);
				
				//尝试用来解决bug
				monsterLists_2[i] = null;
				
			}
		}
		
		isMyCanChooseSoldier = false;
		isMyCanTogether = false;
		isOtherCanTogether = false;
		isOtherCanChooseSoldier = false;
	}
	
	//转换战斗与停止
	//当前如果是战斗时间，需要转化为怪物选择阶段
	//如果是怪物选择阶段，需要转化为战斗时间
	//每当战斗开始时间，需要重新设置
	public void turnTheFightOrTogher(){
		
		
		// Runs per frame and flips the phase once the allowed time has passed.
		if(Time.time-turnStartTime_turn>=turnAllCanTime_turn){
			isTimeForFight_turn=!isTimeForFight_turn;
			if(isTimeForFight_turn){
				setCanNotUseThing(1);
				// The fight lasts as long as the selection phase just took. Switching after 12 s
				// gives a 12 s fight.
				turnAllCanTime_turn = Time.time - turnStartTime_turn;
				backAudio_1.Stop();
				backAudio_2.Play();
			}else{
				setCanNotUseThing(2);
				nowChooseSoldier = -1;
				// Selection gets a 30 s limit and a cleared choice.
				turnAllCanTime_turn = 30;
				backAudio_1.Play();
				backAudio_2.Stop();
				freshMonsterChooseShow();
			}
			turnStartTime_turn=Time.time;
		}
		
		if(isTimeForFight_turn){
		
			fightTimeLeft_turn.SetNumber((int)(turnAllCanTime_turn-(Time.time-turnStartTime_turn)),false);
		}
	}

	/// <summary>
	/// Lets selection end early, but only after at least 5 s, with the fight length set to the
	/// elapsed time.
	/// </summary>
	public void SetTurnTheFight(){
		if(!isTimeForFight_turn){
			if(Time.time-turnStartTime_turn>= 5 ){
				setCanNotUseThing(1);
				turnAllCanTime_turn = Time.time - turnStartTime_turn;
				turnStartTime_turn=Time.time;
				isTimeForFight_turn= true;
				backAudio_1.Stop();
				backAudio_2.Play();
			}
		}
	}
	
	public UIMainShow AddUIMainShow(float x,float y,float z, float scaleX,float scaleY,int type,int funType){
		// A scale of 0 means size from the image's UV rectangle: entries 2 minus 0 give the width
		// and 3 minus 1 give the height, using imgMoveUv when funType is 3.
		if(scaleX==0){
			if(funType == 3){
				scaleX = getW(UIMainShow.imgMoveUv[type,0,2] - UIMainShow.imgMoveUv[type,0,0]);
			}else{
				scaleX = getW(UIMainShow.imgUv[type,0,2] - UIMainShow.imgUv[type,0,0]);
			}
		}
		if(scaleY==0){
			if(funType == 3){
				scaleY = getH(UIMainShow.imgMoveUv[type,0,3] - UIMainShow.imgMoveUv[type,0,1]);
			}else{
				scaleY = getH(UIMainShow.imgUv[type,0,3] - UIMainShow.imgUv[type,0,1]);
			}
		}
		Vector3 position = new Vector3(x,y,z);
		GameObject go = (GameObject)Instantiate(uiMainShowPrefab,position,uiMainShowPrefab.transform.rotation);
		go.transform.localScale = new Vector3(scaleX,scaleY,go.transform.localScale.z);
		UIMainShow me = go.GetComponent<UIMainShow>();
		me.setType(type,funType);
		
		return me;
	}
	
	public TdShow CreateOneTdShowFromPrefab(float x,float y,float z,int type,int uvIndex,float yScale){
		Vector3 position = new Vector3(x,y,z);
		// Uses the prefab's own rotation at the given position.
		GameObject go = (GameObject)Instantiate(tdShowPrefab,position,tdShowPrefab.transform.rotation);
		TdShow trimShow = go.GetComponent<TdShow>();
		trimShow.setType(type,uvIndex,yScale);
		return trimShow;
	}

	public void RemoveSkillEffectShow()
	{
		// Parks the skill backdrop at (-300,-300).
		skillBackground.transform.position = new Vector3(-300,-300,skillBackground.transform.position.z);
	}

	public void ShowSkillEffectShow(int skillType)
	{
		// Skill types 1 to 3 select a pet, and a missing or dead pet returns before anything
		// changes.
		if(skillType == 1){
			if(skillMonster_1==null){
				return;
			   }
			if(skillMonster_1.isDead()){
				return;
			}
			skillMonster = skillMonster_1;
		}else if(skillType==2){
			if(skillMonster_2==null){
				return;
			}
			if(skillMonster_2.isDead()){
				return;
			}
			skillMonster = skillMonster_2;
		}else if(skillType==3){
			if(skillMonster_3==null){
				return;
			}
			if(skillMonster_3.isDead()){
				return;
			}
			skillMonster = skillMonster_3;
		}
		skillBackground.transform.position = new Vector3(0,17,skillBackground.transform.position.z);
		skillMonster.noNeedStop = true;
		skillMonster.DoSkillAnimation();
		
		// Sets z to -19 so the caster, and all pets for skill types 2 and 6, draw with the enemies
		// in front of the backdrop.
		changeZ(skillMonster.transform,-19f);
		if(skillMonster.skillType==2 || skillMonster.skillType==6){
			for(int i =0;i<monsterLists.Length;i++){
				if(monsterLists[i]!=null){
					changeZ(monsterLists[i].transform,-19f);
				}
			}
		}
		for(int i =0;i<monsterLists_2.Length;i++){
			if(monsterLists_2[i]!=null){
				changeZ(monsterLists_2[i].transform,-19f);
			}
		}
		// Movement is halted after setup; nothing in this method undoes the z changes.
		AllStopMove();
	}

	
}
