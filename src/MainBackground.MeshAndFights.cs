/*
 * Builds the board's mesh each frame from tile display pieces, randomly transforms tiles during a
 * level, finds and clears matched groups with escalating combo sounds, runs the turn-based attacks
 * between player creatures and enemies, and refills stamina from a stored timestamp. The methods
 * share the board grids tdBoard, doNotHaveTd and tdBoardFog, the creature arrays monsterLists and
 * monsterLists_2, and the per-turn cleared counters. The cleared counters are filled by
 * checkAndDelete, read by MonsterNowFight to decide which skill creatures attack, and reset
 * through ClearBeDeleteNumber. Stamina lives in userStr[1], and its regen clock lives in
 * lastGetPowerTime and the prefs key KEY_LAST_POWER.
 */
using UnityEngine;
using System.Collections;

public partial class MainBackground : MonoBehaviour 
{
	/// <summary>
	/// Rebuilds one combined mesh every frame by appending four vertices and four UVs per active
	/// display piece, in a fixed layer order: unused pieces, tile backs, tiles, freeze overlays,
	/// fog, then selected effects. That order is the order of the triangles in the mesh, so
	/// changing it changes which layer lands on top where pieces overlap.
	/// </summary>
	void LateUpdate()
	{
		ArrayList tdLists = myMap.usedTdLists;
		
		Td oneTd = null;
		
		// Both lists are emptied first; without this, quads from earlier frames would pile up in
		// the mesh.
		myGeo.verts.Clear();
		myGeo.uvs.Clear();
		TdShow oneTdShow = null;
		// These pieces belong to no used tile but are still drawn whenever they are active.
		for(int i=0;i<tdNotUseShowLists.Count;i++)
		{
			oneTdShow = (TdShow)tdNotUseShowLists[i];
			if(!oneTdShow.notActive)
			{
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneTdShow.getOneVec(k));
					myGeo.uvs.Add(oneTdShow.getOneUV(k));
				}
			}
		}
		
		for(int i=0;i<tdLists.Count;i++)
		{
			oneTd = (Td)tdLists[i];
			oneTdShow = oneTd.tdBackshow;
			if(!oneTdShow.notActive)
			{
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneTdShow.getOneVec(k));
					myGeo.uvs.Add(oneTdShow.getOneUV(k));
				}
			}
		}
		
		for(int i=0;i<tdLists.Count;i++)
		{
			oneTd = (Td)tdLists[i];
			oneTdShow = oneTd.tdshow;
			if(!oneTdShow.notActive)
			{
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneTdShow.getOneVec(k));
					myGeo.uvs.Add(oneTdShow.getOneUV(k));
				}
			}
		}
		
		for(int i=0;i<tdLists.Count;i++)
		{
			oneTd = (Td)tdLists[i];
			oneTdShow = oneTd.freezeShow;
			if(!oneTdShow.notActive)
			{					
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneTdShow.getOneVec(k));
					myGeo.uvs.Add(oneTdShow.getOneUV(k));
				}
			}
		}
		
		// Fog is appended after tiles and freeze overlays, so it sits later in the mesh than
		// everything on the board.
		for(int i=0;i<tdFogShowLists.Count;i++)
		{
			oneTdShow = (TdShow)tdFogShowLists[i];
			if(!oneTdShow.notActive)
			{
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneTdShow.getOneVec(k));
					myGeo.uvs.Add(oneTdShow.getOneUV(k));
				}
			}
		}

		//显示特效
		EffectShow oneEffect = null;
		// The tdLists variable is reused here to walk the effect list, not the tile list.
		tdLists = myMap.usedEffectLists;
		for(int i=0;i<tdLists.Count;i++)
		{
			oneEffect = (EffectShow)tdLists[i];
			// Only effects with these type values are baked into the board mesh; every other
			// effect type is skipped by this loop.
			if(oneEffect.type == 96 || oneEffect.type == 97 || 
				(oneEffect.type >= 210 && oneEffect.type <= 217) || oneEffect.type==182 || oneEffect.type==183)
			{
				for(int k=0;k<4;k++)
				{
					myGeo.verts.Add(oneEffect.getOneVec(k));
					myGeo.uvs.Add(oneEffect.getOneUV(k));
				}
			}
		}

		// Six indices per quad, for two triangles (1,2,0) and (1,3,2) offset by 4k; for the third
		// quad (k=2) that gives 9,10,8 and 9,11,10. Every append above adds exactly four vertices,
		// so the vertex count is always a multiple of 4.
		int[] newTriangles = new int[myGeo.verts.size / 4 * 6];
		
		Vector3[] myNormals = new Vector3[myGeo.verts.size];
		
		for(int k=0;k<myGeo.verts.size / 4;k++)
		{
			newTriangles[k*6] = 1 + k * 4;
			newTriangles[k*6 + 1] = 2 + k * 4;
			newTriangles[k*6 + 2] = 0 + k * 4;
			newTriangles[k*6 + 3] = 1 + k * 4;
			newTriangles[k*6 + 4] = 3 + k * 4;
			newTriangles[k*6 + 5] = 2 + k * 4;
			myNormals[k*4] = new Vector3(0,0,-1);
			myNormals[k*4 + 1] = new Vector3(0,0,-1);
			myNormals[k*4 + 2] = new Vector3(0,0,-1);
			myNormals[k*4 + 3] = new Vector3(0,0,-1);
		}
		
		
		// Two meshes alternate, so the mesh filled this frame is never the one that was assigned
		// to nowMf on the previous frame.
		isMesh1 = !isMesh1;
		
		// Meshes are created lazily on first use; MarkDynamic tells Unity they are rewritten
		// often.
		if(mesh1 == null){
			mesh1 = new Mesh();
			mesh1.MarkDynamic();
		}
		if(mesh2 == null){
			mesh2 = new Mesh();
			mesh2.MarkDynamic();
		}
		Mesh newMesh = isMesh1?mesh1:mesh2;
		
		// Clearing before the vertices are assigned stops the old triangle indices from pointing
		// past a smaller new vertex array, which Unity would reject.
		newMesh.Clear();
		newMesh.vertices = myGeo.verts.ToArray();
		newMesh.uv = myGeo.uvs.ToArray(); 
		newMesh.triangles = newTriangles;
		newMesh.normals = myNormals;
		
		// The bounds must be recalculated after the vertices change, or culling would use the
		// previous extent.
		newMesh.RecalculateBounds();
		
		nowMf.mesh = newMesh;
	}

	//关卡进行中，主动变化方式
	void judgeWhenGameRunChange()
	{
		// Picks an index by weighted roll over otherCreateChance: with weights {50,20,30} the
		// total is 100, and a roll of 60 passes 50, stops at the running sum 70 and selects index
		// 1.
		int allChance = 0;
		for(int i=0;i<otherCreateChance.Length;i++)
		{
			allChance += otherCreateChance[i];
		}
		int myChance = Random.Range(0,allChance);
		int totalChance = 0;
		// If the weights sum to zero, no running sum exceeds the roll, so chanceIndex stays -1 and
		// nothing changes.
		int chanceIndex = -1;
		for(int i=0;i<otherCreateChance.Length;i++)
		{
			totalChance += otherCreateChance[i];
			if(myChance < totalChance){
				chanceIndex = i;
				break;
			}
		}
		// Index 0 and -1 both mean no change this time; otherwise otherCreateCount sets how many
		// changes are made, with 0 treated as one.
		int callTimes = 0;
		if(chanceIndex > 0)
		{
			callTimes = otherCreateCount[chanceIndex];
			if(callTimes == 0)
				callTimes = 1;
		}
		
		while(chanceIndex > 0 && callTimes > 0)
		{
			// Each pass picks a cell in two steps: it counts the eligible cells, draws a random
			// ordinal, then walks the board in the same column-by-column order to reach that
			// ordinal.
			int totalOkNumber = 0; //先算一下总共有多少个可用块
			// For indices 1 and 5 to 8, a cell is eligible when it has a tile of type below 6 with
			// deleteRowOrOther 0 and no upper floor layer.
			if((chanceIndex >= 5 && chanceIndex <= 8) || chanceIndex == 1)//变化一个麻袋之类的东西
			{
				for(int i=0;i<tdBoardWidth;i++)
				{
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(tdBoard[i,j] != null && tdBoard[i,j].type < 6 && tdBoard[i,j].deleteRowOrOther == 0 && tdBoard[i,j].upFloorShowType == 0)
						{
							totalOkNumber ++;
						}
					}
				}
			}
			else if(chanceIndex >= 2 && chanceIndex <= 4) //变化表面非障碍物的表皮
			{
				// For indices 2 to 4, any tile without an upper floor layer is eligible.
				for(int i=0;i<tdBoardWidth;i++)
				{
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(tdBoard[i,j] != null && tdBoard[i,j].upFloorShowType == 0)
						{
							totalOkNumber ++;
						}
					}
				}
			}
			else if(chanceIndex == 9)
			{
				// For index 9, every board cell with doNotHaveTd 0 counts, even one with no tile,
				// because fog is stored per cell.
				for(int i=0;i<tdBoardWidth;i++)
				{
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(doNotHaveTd[i,j] == 0)
						{
							totalOkNumber ++;
						}
					}
				}
			}
			// With no eligible cells the draw is 0, no cell matches, and the pass still uses up
			// one of callTimes.
			int willChangeIndex = Random.Range(0,totalOkNumber);
			totalOkNumber = 0;
			if((chanceIndex >= 5 && chanceIndex <= 8) || chanceIndex == 1)//变化一个麻袋之类的东西
			{
				for(int i=0;i<tdBoardWidth;i++)
				{
					// After a hit the counter is set to -30, which stays negative for the rest of
					// that column, so no second cell can match; this check then leaves the column
					// loop.
					if(totalOkNumber < 0)
						break;
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(tdBoard[i,j] != null && tdBoard[i,j].type < 6 && tdBoard[i,j].deleteRowOrOther == 0 && tdBoard[i,j].upFloorShowType == 0)
						{
							if(totalOkNumber == willChangeIndex)
							{
								// Indices 5 and 6 replace the tile type with the value from
								// otherCreateChangeKeyTo and give the tile upper floor type 1.
								if(chanceIndex == 5 || chanceIndex == 6)
								{
									tdBoard[i,j].setType(otherCreateChangeKeyTo[chanceIndex]);
									if(chanceIndex == 5 || chanceIndex == 6){
										tdBoard[i,j].setUpFloorType(1);
									}
									TrimEffectTran changeEffect = CreateOneTrimEffect(tdBoard[i,j].transform.position.x + 0.1f,tdBoard[i,j].transform.position.y - 0.2f,
		                             670,0,null,false,6f,true);
									changeEffect.SetChangeImgCd(0.133f);
									PlayAudio(16);
								}
								else if(chanceIndex == 1)
								{
									// Index 1 never changes a cell in the last row; if the draw
									// lands there, the pass ends with no change.
									if(j != tdBoardHeight-1)
									{
										int isHaveSkin = tdBoard[i,j].upFloorShowType;
										tdBoard[i,j].setType(otherCreateChangeKeyTo[chanceIndex]);
										if(isHaveSkin > 0){
											tdBoard[i,j].setUpFloorType(isHaveSkin);
										}
										TrimEffectTran changeEffect = CreateOneTrimEffect(tdBoard[i,j].transform.position.x + 0.1f,tdBoard[i,j].transform.position.y - 0.2f,
			                             670,0,null,false,6f,true);
										changeEffect.SetChangeImgCd(0.133f);
										PlayAudio(16);
									}
								}
								else
								{
									int isHaveSkin = tdBoard[i,j].upFloorShowType;
									// Indices 7 and 8 add an offset to the current type, so with
									// an offset of 10 a type-3 tile becomes type 13.
									tdBoard[i,j].setType(tdBoard[i,j].type + otherCreateChangeKeyTo[chanceIndex]);
									if(isHaveSkin > 0){
										tdBoard[i,j].setUpFloorType(isHaveSkin);
									}
									TrimEffectTran changeEffect = CreateOneTrimEffect(tdBoard[i,j].transform.position.x + 0.1f,tdBoard[i,j].transform.position.y - 0.2f,
		                             670,0,null,false,6f,true);
									changeEffect.SetChangeImgCd(0.133f);
									PlayAudio(16);
								}
								totalOkNumber = -30;
							}
							totalOkNumber ++;
						}
					}
				}
			}
			else if(chanceIndex >= 2 && chanceIndex <= 4) //变化表面非障碍物的表皮
			{
				for(int i=0;i<tdBoardWidth;i++)
				{
					if(totalOkNumber < 0)
						break;
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(tdBoard[i,j] != null && tdBoard[i,j].upFloorShowType == 0)
						{
							if(totalOkNumber == willChangeIndex)
							{
								// Indices 2 to 4 only set the upper floor layer and leave the tile
								// type unchanged.
								tdBoard[i,j].setUpFloorType(otherCreateChangeKeyTo[chanceIndex]);
								TrimEffectTran changeEffect = CreateOneTrimEffect(tdBoard[i,j].transform.position.x + 0.1f,tdBoard[i,j].transform.position.y - 0.2f,
		                             670,0,null,false,6f,true);
								changeEffect.SetChangeImgCd(0.133f);
								totalOkNumber = -30;
							}
							totalOkNumber ++;
						}
					}
				}
			}
			else if(chanceIndex == 9)
			{
				for(int i=0;i<tdBoardWidth;i++)
				{
					if(totalOkNumber < 0)
						break;
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(doNotHaveTd[i,j] == 0)
						{
							if(totalOkNumber == willChangeIndex)
							{
								// The effect position comes from the grid origin and cell size
								// rather than a tile transform, because the chosen cell may hold
								// no tile; judgeSetFog then applies the new fog value.
								tdBoardFog[i,j] = 3;
								TrimEffectTran changeEffect = CreateOneTrimEffect(tdStartPositionX + i * tdScaleX + 0.1f,tdStartPositionY - j * tdScaleY - 0.2f,
		                             670,0,null,false,6f,true);
								changeEffect.SetChangeImgCd(0.133f);
								judgeSetFog();
								totalOkNumber = -30;
							}
							totalOkNumber ++;
						}
					}
				}
			}
			// Each pass recounts, so a cell changed by an earlier pass can drop out of
			// eligibility, for example once it has gained an upper floor layer.
			callTimes--;
		}
	}
	
	/// <summary>
	/// Every enemy in monsterLists_2 attacks the first pet in monsterLists. An enemy with
	/// attackTimes 0 attacks every turn. Any other enemy uses monster2times[j] as a countdown: with
	/// attackTimes 2 it goes 2, 1, 0, attacks, then resets to 2. The turn advances through
	/// oneGameTime only when a pet exists.
	/// </summary>
	void OtherMonsterFight()
	{
		Monster oneMonster = getOnePet();
		if(oneMonster == null)
		{
			return;
		}
		Monster oneM = null;
		for(int j=0;j<monsterLists_2.Length;j++)
		{
			oneM = monsterLists_2[j];
			if(oneM != null)
			{
				if (oneM.attackTimes == 0) {
					PlayAudio(9);
					oneM.justFightMove();
					oneMonster.setDelayFight((float)oneM.attackNumber, 1f, 0.6f,false);
					TrimEffectTran shine = CreateOneTrimEffect(oneM.transform.position.x - 4,oneM.transform.position.y + 0.3f,
		                                                124,3,null,true,1f,true);
					// The effect is placed 0.1 lower on z than its attacker, with x and y
					// unchanged.
					shine.transform.position = new Vector3(shine.transform.position.x,shine.transform.position.y,oneM.transform.position.z - 0.1f);
					shine.SetSecondBullet(oneMonster.transform.position.x,oneMonster.transform.position.y,0.4f,215,5f);
				} else {
					if (monster2times[j].nowNum == 0) {
						PlayAudio(9);
						oneM.justFightMove();
						oneMonster.setDelayFight((float)oneM.attackNumber,1f,0.6f,false);
						TrimEffectTran shine = CreateOneTrimEffect(oneM.transform.position.x - 4 ,oneM.transform.position.y + 0.3f,
		                                                124,3,null,true,1f,true);
						shine.SetSecondBullet(oneMonster.transform.position.x,oneMonster.transform.position.y,0.4f,215,5f);
						shine.transform.position = new Vector3(shine.transform.position.x,shine.transform.position.y,oneM.transform.position.z - 0.1f);
						monster2times[j].SetNumber(oneM.attackTimes,false);
					} else {
						monster2times[j].SetNumber(monster2times[j].nowNum - 1,false);
					}
				}
			}
		}
		oneGameTime();
	}
	
	//计算体力
	public void judgePower()
	{
		if(userStr[1] < 10)
		{
			System.DateTime beginTime = new System.DateTime(1900,1,1);
			System.DateTime nowTime = System.DateTime.Now;
			System.TimeSpan myTimeSpan = nowTime - beginTime;
			double nowSecond = myTimeSpan.TotalSeconds;
			
			double totalSecond = nowSecond - lastGetPowerTime;
			
			double shiCha = totalSecond / 1200.0;

			if(shiCha >= 1){
				// A gap above ten points fills stamina at once, and the clock restarts from now.
				if(shiCha > 10)
				{
					userStr[1] = 10;
					SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
					SaveBackGetPowerTime(-1);
				}
				else
				{
					userStr[1] += (int)shiCha;
					if(userStr[1] > 10)
					{
						userStr[1] = 10;
						SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
						SaveBackGetPowerTime(-1);
					}
					else
					{
						SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
						SaveBackGetPowerTime((int)shiCha);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A negative index restarts the regen clock at the current seconds since the fixed epoch. Any
	/// other index moves the stored time forward by index × 1200. That branch parses
	/// KEY_LAST_POWER, so the key must already hold a number.
	/// </summary>
	public void SaveBackGetPowerTime(int index)
	{
		if(index < 0)
		{
			System.DateTime beginTime = new System.DateTime(1900,1,1);
			System.DateTime nowTime = System.DateTime.Now;
			System.TimeSpan myTimeSpan = nowTime - beginTime;
			double nowSecond = myTimeSpan.TotalSeconds;
			
			lastGetPowerTime = nowSecond;
			WriteJustPrefsStr(KEY_LAST_POWER,nowSecond + "");
		}else{
			double todayGetPowerTime = double.Parse(ReadJustPrefsStr(KEY_LAST_POWER));
	    	lastGetPowerTime = todayGetPowerTime + index * 1200;
			WriteJustPrefsStr(KEY_LAST_POWER,(todayGetPowerTime + index * 1200) + "");
		}
	}
	
	//捕猎者发动攻击
	void MonsterNowFight()
	{
		Monster oneMonster = getOneMonster();
		if(oneMonster == null)
		{
			isAllDie = true;
			return;
		}
		int willDieCount = 0;
		
		float movePreFix = 1.0f;
		float effectPreFix = 0.9f;//特效停留系数
		float barPreFix = 0.5f;//血条变化系数
		
		if(skillMonster_1 == null)
		{
			firstFight = true;
		}
		else
		{
			if(count_beDelete_red > 0)
			{
				addOneMonsterToChoose(0,20);
				skillMonster_1.justFightMove();
				oneMonster.setDelayFight(skillMonster_1.attackNumber,attackNumber[0],movePreFix,true);
				TrimEffectTran oneEffect = CreateOneTrimEffect(skillMonster_1.transform.position.x + 1,skillMonster_1.transform.position.y - 0.3f,
		                                            	Monster.ATTACKEFFECT[skillMonster_1.attackType * 2],3,null,true,2f,true);
				oneEffect.SetSecondBullet(oneMonster.transform.position.x,oneMonster.transform.position.y,effectPreFix,
			                              Monster.ATTACKEFFECT[skillMonster_1.attackType * 2 + 1],6.7f);
				oneEffect.transform.position = new Vector3(oneEffect.transform.position.x,oneEffect.transform.position.y,skillMonster_1.transform.position.z - 0.1f);
				if(oneMonster.isWillDie((float)skillMonster_1.attackNumber,attackNumber[0])){
					willDieCount++;
				}
				oneEffect.setDelayShow(skillMonster_1.transform.position.x + 1,skillMonster_1.transform.position.y,barPreFix);
				PlayAudio(9);
			}
			else
			{
				firstFight = true;
			}
		}
		// When no further enemy exists at that ordinal, isAllDie is set and the method returns
		// early, which skips ClearBeDeleteNumber.
		oneMonster = getOneMonster(willDieCount);
		if(oneMonster == null)
		{
			isAllDie = true;
			return;
		}
		if(skillMonster_2 == null)
		{
			secondFight = true;
		}
		else
		{
			if(count_beDelete_yellow > 0)
			{
				addOneMonsterToChoose(1,20);
				skillMonster_2.justFightMove();
				oneMonster.setDelayFight(skillMonster_2.attackNumber,attackNumber[1],movePreFix,true);
				TrimEffectTran oneEffect = CreateOneTrimEffect(skillMonster_2.transform.position.x + 1,skillMonster_2.transform.position.y - 0.3f,
		                                            	Monster.ATTACKEFFECT[skillMonster_2.attackType * 2],3,null,true,2f,true);
				oneEffect.SetSecondBullet(oneMonster.transform.position.x,oneMonster.transform.position.y,effectPreFix,
			                              Monster.ATTACKEFFECT[skillMonster_2.attackType * 2 + 1],5f);
				oneEffect.transform.position = new Vector3(oneEffect.transform.position.x,oneEffect.transform.position.y,skillMonster_2.transform.position.z - 0.1f);
				if(oneMonster.isWillDie((float)skillMonster_2.attackNumber,attackNumber[1])){
					willDieCount++;
				}
				oneEffect.setDelayShow(skillMonster_2.transform.position.x + 1,skillMonster_2.transform.position.y,barPreFix);
				PlayAudio(9);
			}
			else
			{
				secondFight = true;
			}
		}
		oneMonster = getOneMonster(willDieCount);
		if(oneMonster == null)
		{
			isAllDie = true;
			return;
		}
		if(skillMonster_3 == null)
		{
			thirdFight = true;
		}
		else
		{
			if(count_beDelete_blue > 0)
			{
				addOneMonsterToChoose(2,20);
				skillMonster_3.justFightMove();
				oneMonster.setDelayFight(skillMonster_3.attackNumber,attackNumber[2],movePreFix,true);
				TrimEffectTran oneEffect = CreateOneTrimEffect(skillMonster_3.transform.position.x + 1,skillMonster_3.transform.position.y - 0.3f,
		                                            	Monster.ATTACKEFFECT[skillMonster_3.attackType * 2],3,null,true,2f,true);
				oneEffect.SetSecondBullet(oneMonster.transform.position.x,oneMonster.transform.position.y,effectPreFix,
			                              Monster.ATTACKEFFECT[skillMonster_3.attackType * 2 + 1],5f);
				oneEffect.transform.position = new Vector3(oneEffect.transform.position.x,oneEffect.transform.position.y,skillMonster_3.transform.position.z - 0.1f);
				if(oneMonster.isWillDie((float)skillMonster_3.attackNumber,attackNumber[2])){
					willDieCount++;
				}
				oneEffect.setDelayShow(skillMonster_3.transform.position.x + 1,skillMonster_3.transform.position.y,barPreFix);
				PlayAudio(9);
			}
			else
			{
				thirdFight = true;
			}
		}
		oneMonster = getOneMonster(willDieCount);
		if(oneMonster == null)
		{
			isAllDie = true;
			return;
		}
		// The cleared counters are reset only when an enemy is still left after all three attacks.
		ClearBeDeleteNumber();
	}
	
	public void AllStopMove()
	{
		allStopMove = true;
		// allStopTime is an absolute Time.time deadline, 1.2 seconds ahead for skillType 7 and 2.5
		// seconds for any other type.
		if(skillMonster.skillType == 7)
			allStopTime = Time.time + 1.2f; 
		else
			allStopTime = Time.time + 2.5f;
	}
	
	/// <summary>
	/// Returns the first non-null pet slot, or null when every slot is empty.
	/// </summary>
	public Monster getOnePet()
	{
		for(int i=0;i<monsterLists.Length;i++)
		{
			if(monsterLists[i] != null){
				return monsterLists[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the monsterIndex-th non-null enemy, skipping empty slots: with slots [null, A, null,
	/// B], index 1 returns B, and index 2 returns null.
	/// </summary>
	public Monster getOneMonster(int monsterIndex = 0)
	{
		int hadCount = 0;
		for(int i=0;i<monsterLists_2.Length;i++)
		{
			if(monsterLists_2[i] != null)
			{
				if(hadCount == monsterIndex)
				{
					return monsterLists_2[i];
				}
				else
				{
					hadCount ++;
				}
			}
		}
		return null;
	}
	
	public MyAuido CreateAudio(int type)
	{
		// Each call instantiates a new audio object at a fixed position with z 6.9 and returns its
		// MyAuido component.
		Vector3 audioPosition = new Vector3(0,0,6.9f);
		GameObject onePreAudio = (GameObject)GameObject.Instantiate(audioPrefab,audioPosition,audioPrefab.transform.rotation);
		MyAuido audioItem = onePreAudio.GetComponent<MyAuido>();
		audioItem.SetAudioType(type);
		return audioItem;
	}
	
	public void oneMonsterGetEnd(Monster mon)
	{
		// Destroys the creature and adds one to runMonsterCount.
		MyDestoryMonster(mon);
		runMonsterCount ++;
	}
	
	//动态检查有没有可以消除的东西
	void checkAndDelete()
	{
		checkMoveFine();
		if(allMoveFine && (Time.time > lastMoveFineTime + checkMoveFineCD))
		{
			for(int i=0;i<tdBoardWidth;i++)
			{
				for(int j=0;j<tdBoardHeight;j++)
				{
					if(checkOneJustHave(i,j))
					{
						tdBoard[i,j].haveBlow = 0;
					}
				}
			}
			
			check();
			
			ArrayList oneArById = null;
			
			Td oneCheckTd;
			int tagetPositionX = 0;
			int tagetPositionY = 0;
			int headOrTail = 0;
			
			// The loop walks backward so that RemoveAt does not shift groups that have not yet
			// been visited.
			for(int i=canDeleteGroup.Count -1 ;i>=0;i--)//先检查数据里还有没有这个东西
			{
				if(!((TdCheckGroup)canDeleteGroup[i]).isCanRemove())
				{
					canDeleteGroup.RemoveAt(i);
				}
			}
			// With no removable groups, the just-created and just-moved flags are cleared before
			// returning.
			if(canDeleteGroup.Count < 1)//如果没有任何发现
			{
				allMoveFine = true;
				
				for(int i=0;i<tdBoardWidth;i++)
				{
					for(int j=0;j<tdBoardHeight;j++)
					{
						if(doNotHaveTd[i,j] == 0)
						{
							if(tdBoard[i,j] != null)
							{
								tdBoard[i,j].isJustCreate = false;
								tdBoard[i,j].isJustMove = false;
							}
						}
					}
				}
				return;
			}
			
			for(int i=canDeleteGroup.Count -1 ;i>=0;i--)
			{
				oneArById = ((TdCheckGroup)canDeleteGroup[i]).checkGroup;
				// otherAddCount_beDelete sums the tiles cleared, while otherAddTimes_beDelete
				// counts the groups.
				otherAddCount_beDelete += oneArById.Count;
				((TdCheckGroup)canDeleteGroup[i]).GetTogherData(out tagetPositionX,out tagetPositionY,out headOrTail);
				
				for(int j=0;j<oneArById.Count;j++)
				{
					oneCheckTd = (Td)oneArById[j];
					oneCheckTd.SetBeDelete(true);
					if(oneCheckTd.tagetPositionX == tagetPositionX && oneCheckTd.tagetPositionY == tagetPositionY)
					{
						// Only the tile at the gather point gets isChangeType, chosen by group
						// size: 7 or more gives its type plus 314, 6 gives 163, and 5 gives 161.
						// Smaller groups get no change.
						if(oneArById.Count >= 7)
						{
							oneCheckTd.isChangeType = oneCheckTd.type + 314;
						}
						else if(oneArById.Count >= 6)
						{
							oneCheckTd.isChangeType = 163;
						}
						else if(oneArById.Count >= 5)
						{
							oneCheckTd.isChangeType = 161;
						}
					}
				}
				otherAddTimes_beDelete++;
			}
			if(otherAddTimes_beDelete > 0)
			{
				// The combo sound plays only when the group count has grown since the last sound.
				// Step 4 plays 22+4=26 and 28+1=29, and step 7 plays the capped 27 and 31.
				if(lastTempOtherTimes_beDelte < otherAddTimes_beDelete)
				{
					lastTempOtherTimes_beDelte = otherAddTimes_beDelete;
					lastTempShowVoice_beDelete ++;
					PlayAudioAgain(22 + (lastTempShowVoice_beDelete > 5 ? 5 : lastTempShowVoice_beDelete));
					if(lastTempShowVoice_beDelete >= 3)
					{
						PlayAudioAgain(28 + (lastTempShowVoice_beDelete > 6 ? 3 : (lastTempShowVoice_beDelete - 3)));
					}
				}
				ShowCombox(otherAddTimes_beDelete);
				SetEndCondition(3,otherAddTimes_beDelete);
			}

			// Tiles that are marked for deletion, have deleteRowOrOther set and are not already in
			// use start row or column clears through loopRowColumnDelete.
			for(int i=0;i<tdBoardWidth;i++)
			{
				for(int j=0;j<tdBoardHeight;j++)
				{
					if(doNotHaveTd[i,j] == 0)
					{
						if(tdBoard[i,j] != null && tdBoard[i,j].isBeDelete 
                			&& tdBoard[i,j].deleteRowOrOther > 0 && !tdBoard[i,j].isBeUse)
						{
							loopRowColumnDelete(i,j,tdBoard);
						}
					}
				}
			}
			CalHowMuchDelete();
			
			// The flags are cleared only after CalHowMuchDelete has run.
			for(int i=0;i<tdBoardWidth;i++)
			{
				for(int j=0;j<tdBoardHeight;j++)
				{
					if(doNotHaveTd[i,j] == 0)
					{
						if(tdBoard[i,j] != null){
							tdBoard[i,j].isJustCreate = false;
							tdBoard[i,j].isJustMove = false;
						}
					}
				}
			}
		}
	}
	
	bool checkCanDelete(int xIndex,int yIndex)
	{		
		if(doNotHaveTd[xIndex,yIndex] != 0)
		{
			return false;
		}
		int thisCheckType = tdBoard[xIndex,yIndex].type;
		if(doNotHaveTd[xIndex,yIndex] != 0)
		{
			return false;
		}
		else
		{
			return false;
		}
	}
}
