/*
 * Runs the battle scene's pooled objects, health bars, board pieces, audio, score and saved data.
 * Units, number glyphs, effects and pieces are taken from myMap's getNoUse pools, and the
 * MyDestory methods give them back after setting type -1. The CreateNoUse methods instantiate
 * fresh prefabs off-screen in that same idle type. Health bars shrink while their left edge stays
 * fixed. Settings are kept as '_'-joined numbers, encrypted through Map with a fixed prefix that
 * is checked on read. Sprite-frame tables are static and are allocated once by loadTrimImgUV.
 */
using UnityEngine;
using System.Collections;

public partial class MainBackground : MonoBehaviour {
   
	/// <summary>
	/// Builds skillBackground through AddUIMainShow and forces its scale to 18 by 15.5, keeping z.
	/// It then moves it 0.1 toward negative z so it does not share a depth plane with objects at
	/// its original z.
	/// </summary>
	public void CreateSkillEffectShow(){
		skillBackground = AddUIMainShow (0, 8, -14, 18, 15.5f, 6, 3);
		skillBackground.noNeedStop = true;
		skillBackground.transform.localScale = 
			new Vector3 (18, 15.5f, skillBackground.transform.localScale.z);
		
		skillBackground.transform.position = new Vector3(skillBackground.transform.position.x
		                                                 ,skillBackground.transform.position.y
		                                                 ,skillBackground.transform.position.z - 0.1f);
	}
	/// <summary>
	/// whenCheckIsHorizontal picks the axis, so one scan loop can walk either rows or columns.
	/// Example: with firstIndex 2 and nextIndex 5 it reads tdBoard[2,5] when the flag is true and
	/// tdBoard[5,2] when it is false.
	/// </summary>
	private int getTypeIsHorizontal(int firstIndex,int nextIndex){
		return tdBoard [whenCheckIsHorizontal ? firstIndex : nextIndex
		             , !whenCheckIsHorizontal ? firstIndex : nextIndex].type;
	}

	/// <summary>
	/// bloodShow is the remaining fraction of the boss bar, from 0 to 1, and the full bar is 7
	/// units wide.
	/// </summary>
	public void SetBossBlood(float bloodShow){
		if (bloodShow < 0.5f) {
			bossBloodShow.justChangeType(2,3);
			// This test runs before setSpectionUV is called on the bar. The one-shot effect
			// appears only when xScaleFloat is still at or above 0.5 and health is above zero, not
			// when it reaches zero.
			if(bossBloodShow.xScaleFloat >= 0.5f && bloodShow>0){
				TrimEffectTran warnEffect = CreateOneTrimEffect (bossBloodBack.transform.position.x, bossBloodBack.transform.position.y
				                                          , 1101, 0, null,false,getH_1280(60),false);
				warnEffect.showTimes = 1;
			}
		} else {
			bossBloodShow.justChangeType(10,0);
		}
		bossBloodShow.setSpectionUV (bloodShow, true);
		bossBloodShow.transform.localScale = new Vector3 (bossBloodLength * bloodShow, bossBloodShow.transform.localScale.y
		                                                  , bossBloodShow.transform.localScale.z);
		// Shifting the centre left by half the lost width keeps the left edge fixed. Example:
		// bloodShow 0.6 gives a width of 4.2 and a centre of bossBloodPositionX - 1.4, so the left
		// edge stays at bossBloodPositionX - 3.5.
		bossBloodShow.transform.position = new Vector3 (bossBloodPositionX - (1 - bloodShow) / 2 * bossBloodLength
		                                                , bossBloodShow.transform.position.y, bossBloodShow.transform.position.z);
	} 
	
	/// <summary>
	/// Works like SetBossBlood, but per pet, with a 0.15 warning threshold and a petBloodScaleX
	/// width. petBloodShowPosition stores two values per pet, and the x used here is at the even
	/// index monsterIndex*2.
	/// </summary>
	public void SetPetBlood(float bloodShow,int monsterIndex,Monster mon){
		
		
		if (bloodShow < 0.15f) {
			petBloodShow[monsterIndex].justChangeType(1,3);
			if(petBloodShow[monsterIndex].xScaleFloat >= 0.15f && bloodShow>0){
				TrimEffectTran warnEffect = CreateOneTrimEffect (petBloodBack.transform.position.x, petBloodBack.transform.position.y
				                                          , 1109, 0, null,false,getH_1280(48),false);
				// The warning effect is pulled to z -20.4 in place of the -15 that
				// CreateOneTrimEffect gives it, and it also plays sound 19 once.
				warnEffect.transform.position = new Vector3(warnEffect.transform.position.x,warnEffect.transform.position.y,-20.4f);
				warnEffect.showTimes = 1;
				PlayAudioAgain(19);
			}
		} else {
			petBloodShow[monsterIndex].justChangeType(4,0);
		}
		petBloodShow[monsterIndex].setSpectionUV (bloodShow, true);
		petBloodShow [monsterIndex].transform.localScale = new Vector3( petBloodScaleX*bloodShow
		                       , petBloodShow[monsterIndex].transform.localScale.y
		                       , petBloodShow[monsterIndex].transform.localScale.z);
		petBloodShow[monsterIndex].transform.position = new Vector3(petBloodShowPosition[monsterIndex*2]
		                              - (1-bloodShow) / 2 * petBloodScaleX
		                              ,petBloodShow[monsterIndex].transform.position.y
		                              ,petBloodShow[monsterIndex].transform.position.z);
	}
	/// <summary>
	/// Same axis swap as getTypeIsHorizontal, but it reads doNotHaveTd, where 1 marks an empty cell
	/// and 0 a cell holding a piece.
	/// </summary>
	private int getIsHaveIsHorizontal(int firstIndex,int nextIndex){
		return doNotHaveTd [whenCheckIsHorizontal?firstIndex : nextIndex
		                  , !whenCheckIsHorizontal ? firstIndex : nextIndex];
	}
	
	/// <summary>
	/// Makes one MyAuido per entry in MyAuido.AUDIO_NAME, so audioLists indices follow that name
	/// table. Entry 0 is the looping background track.
	/// </summary>
	private void LoadAudio(){
		for (int i = 0; i < MyAuido.AUDIO_NAME.Length; i++) {
			audioLists.Add (CreateAudio(i));
		}
		backAudio_1 = (MyAuido)audioLists [0];
		backAudio_1.SetLoop (true);
		backAudio_1.SetVolumn (0.1f);		
		backAudio_1.Play ();
		
		// setVoice runs after the 0.1 volume was set above, so the track ends at 0.3. userStr must
		// already be loaded, because entry 7 decides whether the music keeps playing.
		setVoice ();
		setBackgroundMusic (userStr [7] == 0);
	}
	
	/// <summary>
	/// Reuses a pooled WordMoney: it places it, sets its x and y scale while keeping z, and sets
	/// its glyph type and number.
	/// </summary>
	private WordMoney CreateWoldMoneyPre(float x,float y,float z,float scalex,float scaley,int type,int number){

		WordMoney worldMoney = myMap.getNoUseWordMoney ();
		worldMoney.transform.position = new Vector3 (x, y, z);

		worldMoney.transform.localScale = new Vector3 (scalex,scaley,worldMoney.transform.localScale.z);
		worldMoney.setType (type, number);

		return worldMoney;

	}
	/// <summary>
	/// Creates a new pool entry at (-300,-300,30), away from the play area, with type -1 marking it
	/// as idle.
	/// </summary>
	public WordMoney CreateWoldMoneyNoUse(){
		Vector3 worldMoneyPosition = new Vector3 (-300f, -300f, 30f);
		GameObject wMoney = (GameObject)Instantiate(wordMoneyPrefab,worldMoneyPosition,wordMoneyPrefab.transform.rotation);
		WordMoney worldMoney = wMoney.GetComponent<WordMoney> ();
		
		wMoney.transform.localScale = new Vector3 (1,1,wMoney.transform.localScale.z);
		worldMoney.setType (-1);

		return worldMoney;
	} 
	
	/// <summary>
	/// Same as CreateWoldMoneyNoUse but for trim effects, and it is parked at z -15.
	/// </summary>
	public TrimEffectTran CreateTrimEffectNoUse(){
		Vector3 trimPosition = new Vector3 (-300f, -300f, -15f);
		GameObject tri = (GameObject)Instantiate(trimEffectPrefab,trimPosition,wordMoneyPrefab.transform.rotation);
		TrimEffectTran trimTran = tri.GetComponent<TrimEffectTran> ();
		tri.transform.localScale = new Vector3 (1,1,tri.transform.localScale.z);
		trimTran.setType (-1,0,null);		
		return trimTran;
	}
	
	/// <summary>
	/// Splits the width scaleX into length equal slots centred on x, each filled with a pooled
	/// glyph showing 0. Example: x 0, scaleX 3, length 3 gives slot width 1 and centres at -1, 0
	/// and 1.
	/// </summary>
	public NumberShowContain CreateNumberShowCon(float x,float y,float z,float scaleX,float scaley
	                                             ,int type,int length){
		NumberShowContain numberContain = new NumberShowContain ();
		numberContain.nowType = type;
		for(int i = 0;i < length;i++){
			WordMoney worldMoney = CreateWoldMoneyPre(x - scaleX/2 + (i + 0.5f)*(scaleX / length), y,z, scaleX / length
			                                          ,scaley ,type,0);
			
			numberContain.AddWordMoney(worldMoney);			                                           
		}	
		return numberContain;
	}
	
	/// <summary>
	/// allLength is the digit count plus one. Slot 0, the leftmost, holds a fixed sign glyph, and
	/// the digits fill the slots from right to left using tempNum % 10. Example: 305 gives
	/// allLength 4, and slots 3, 2, 1 show 5, 0, 3. The leftmost glyph is centred on x and the row
	/// extends right. The glyphs are parented to monsterBackground so they move with it, and
	/// setMove starts their drift.
	/// </summary>
	public void CreateAttackBlood(float x,float y,float z,int number){
		float widthOne = 0.6f;
		float heightOne = 0.8f;
		int allLength = 2;
		int tempNum = number;
		while(tempNum >= 10){
			allLength += 1;
			tempNum /= 10;
		}
		tempNum = number;
		for(int i = allLength - 1;i >=0 ;i--){
			WordMoney worldMoney = CreateWoldMoneyPre(x - widthOne/2 + (i+0.5f)*widthOne, y,z, widthOne ,heightOne
			                                          , i == 0 ? 14 : 15
			                                          , i == 0 ? 1:(tempNum % 10));
			worldMoney.transform.parent = monsterBackground.transform;
			worldMoney.setMove(0,2f,2f);
			tempNum /=10;
		}
	}
	
	/// <summary>
	/// Same layout as CreateAttackBlood, but with larger 1 by 1.3 glyphs, type 9 digits, a type 2
	/// glyph 4 in the leftmost slot, and a slower setMove.
	/// </summary>
	public void CreateAddBlood(float x,float y,float z,int number){
		float widthOne = 1;
		float heightOne = 1.3f;
		int allLength = 2;
		int tempNum = number;
		while (tempNum >= 10) {
			allLength += 1;
			tempNum /= 10;
		}
		tempNum = number;
		for(int i = allLength - 1;i >=0 ;i--){
			WordMoney worldMoney = CreateWoldMoneyPre(x - widthOne/2 + (i+0.5f)*widthOne, y,z, widthOne ,heightOne
			                                          , i == 0 ? 2 : 9 , i == 0 ? 4:(tempNum % 10));
			worldMoney.transform.parent = monsterBackground.transform;
			worldMoney.setMove(0,2f,0.6f);
			tempNum /=10;
		}
	}
	
	
	/// <summary>
	/// Entries from index 2 onward get full volume and entry 0 gets 0.3. Entry 1 is never touched
	/// here.
	/// </summary>
	private void setVoice(){
		for (int i = 2; i < audioLists.Count; i++) {
			((MyAuido)audioLists [i]).SetVolumn (1f);
		}
		((MyAuido)audioLists [0]).SetVolumn (0.3f);
	}
	
	private void setBackgroundMusic(bool isPlay){
		if (isPlay) {
			backAudio_1.Play();
		} else {
			backAudio_1.Stop();
		}
	}
	
	/// <summary>
	/// Both branches skip entries 0 and 1, so the background loop is controlled only through
	/// setBackgroundMusic.
	/// </summary>
	private void setMusic(bool isPlay){
		if(isPlay){
			for(int i = 0 ;i < audioLists.Count;i++){
				if( i != 0 && i != 1)
				((MyAuido)audioLists[i]).Play();
			}
		}else{
			for(int i = 1 ;i < audioLists.Count;i++){
				if( i != 0 && i != 1)
				((MyAuido)audioLists[i]).Stop();
			}
		}
	}
	
	/// <summary>
	/// Scans from the last row downward and left to right along each row. Indices are [column,row].
	/// It fills the first empty cell it finds by setting its flag to 0, so at most one cell changes
	/// per call, and nothing changes when the board is full.
	/// </summary>
	public void CreateOneTDByBullet(){
		for (int i = tdBoardHeight - 1; i >= 0; i--) {
			for (int j = 0; j < tdBoardWidth; j++) {
				if(doNotHaveTd[j,i] == 1){
					doNotHaveTd[j,i] = 0;
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Rerolls only occupied cells whose piece has nowTdLevel 0, giving each a type from 0 to 5
	/// (the integer Random.Range excludes its upper bound). Levelled pieces keep their type.
	/// </summary>
	public void reSetBoard(){
		for (int j = 0; j < tdBoardWidth; j++) {
			for (int i = 0; i < tdBoardHeight; i++) {
				if(doNotHaveTd[j,i] == 0){
					if(tdBoard[j,i].nowTdLevel == 0){
						tdBoard[j,i].justChangeType(Random.Range (0, 6));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// In teaching mode with stones allowed, types come in order from teachJewelGet_teach, and the
	/// shared index moves forward on every call. Otherwise the type is drawn by weight. Either way
	/// the piece itself comes from myMap's pool.
	/// </summary>
	private Td getRandomTd(bool isHaveStone = true){
		int type = 0;
		int upFloorType = 0;
		if (isHaveStone && isTeach) {
			type = teachJewelGet_teach[teachJewelGetIndex_teach];
			teachJewelGetIndex_teach++;
		}else{
			getRandomCardType(out type,out upFloorType,isHaveStone);
		}
		Td tempTd = myMap.getNoUseTD ();

		tempTd.setType (type);
		tempTd.setUpFloorType (upFloorType);
		return tempTd;
	}
	
	/// <summary>
	/// Types 0, 1 and 2 each get weight beadCreateChance[0], type 3 gets [1], and 300 gets [2] only
	/// when isHaveStone is true. Example with weights {10,5,2} and stones: a roll of 0-9 gives 0,
	/// 10-19 gives 1, 20-29 gives 2, 30-34 gives 3, and 35-36 gives 300. UpFloorType is always 0.
	/// </summary>
	public void getRandomCardType(out int type,out int UpFloorType,bool isHaveStone){
		int randomLength = beadCreateChance [0] * 3 + beadCreateChance [1] + (isHaveStone?beadCreateChance [2]:0);
		type = Random.Range (0, randomLength);
		UpFloorType = 0;
		if (type < beadCreateChance [0]) {
			type = 0;
		} else if (type < beadCreateChance [0] * 2) {
			type = 1;
		}else if (type < beadCreateChance [0] * 3){
			type = 2;
		}else if (type < beadCreateChance [0] * 3 + beadCreateChance [1]){
			type = 3;
		}else{
			type = 300;
		}
	}
	
	
	/// <summary>
	/// The counter is capped at 100. Sound 7 plays only on the call that carries it from below 100
	/// to 100, not on later calls.
	/// </summary>
	public void addOneMonsterToChoose(int monsterType,int howMuch){
		int lastMonsterCount = chooseSoldierCount [monsterType];
		chooseSoldierCount [monsterType] += howMuch;
		if (chooseSoldierCount [monsterType] >= 100) {
			chooseSoldierCount [monsterType] = 100;
			if(lastMonsterCount < 100){
				PlayAudioAgain(7);
			}
		}
		freshMonsterChooseShow ();
	}
	/// <summary>
	/// Covers the three selectable slots. A full counter with a living monster puts the marker
	/// above the monster's head and the base under its feet. Both are positioned before parenting,
	/// so they keep those world positions and then follow the monster. Otherwise the marker and
	/// base are moved to (-100,-100).
	/// </summary>
	public void freshMonsterChooseShow(){
		for (int i = 0; i < 3; i++) {
			
			if (chooseSoldierCount [i] >= 100&& monsterLists[i] != null && !monsterLists[i].isDead()) {
				
				chooseSoldierShow [i].transform.position = new Vector3 (monsterLists [i].transform.position.x + 0.3f
				                                                        , monsterLists [i].transform.position.y + 
				                                                        monsterLists [i].transform.localScale.y / 2 +  
				                                                        chooseSoldierShow [i].transform.localScale.y / 2+1.2f
				                                                        , monsterLists [i].transform.position.z - 17);
				chooseSoldierShow [i].transform.parent = monsterLists [i].transform;
				chooseSoldierBottom [i].transform.position = new Vector3 (monsterLists [i].transform.position.x + 0.2f
				                                                          , monsterLists [i].transform.position.y -
				                                                          monsterLists[i].transform.localScale.y / 2 - 0.2f
				                                                          , monsterLists [i].transform.position.z + 0.2f);
				chooseSoldierBottom [i].transform.parent = monsterLists [i].transform;
			} else {
				chooseSoldierShow[i].transform.position = new Vector3(-100,-100,chooseSoldierShow[i].transform.position.z);
				chooseSoldierBottom[i].transform.position 
				= new Vector3(-100,-100,chooseSoldierBottom[i].transform.position.z);
				chooseSoldierShow[i].transform.parent = null;
				chooseSoldierBottom[i].transform.parent = null;
			}
		}
	}
	
	/// <summary>
	/// Camp 0 creates nothing and returns the unit already in that slot. The other camp queues one
	/// int: a type below 10000 comes back with % 10000 and the level with / 10000. Example: type 2
	/// at level 3 is stored as 30002.
	/// </summary>
	public Monster addOneMonsterToCreate(int monsterType,int witchCamp,int nowTdLevel){
		if (witchCamp == 0) {
			return monsterLists [monsterType];
		}
		monsterCreateLists_2.Add(monsterType + nowTdLevel*10000);
		return null;
	}
	
	/// <summary>
	/// The caller's x and y are overwritten, because the spawn point comes from the chosen road's
	/// x2 and y2. The two camps map weaponsType 0 and 1 to roads in opposite order.
	/// </summary>
	public Monster CreateMonster(float x,float y,int indexX,int heroType
	                             ,int heroLevel,int weaponsType,int weaponsLevel
	                             ,int witchCamp,bool setBig){
		
		Road myRoad = null;
		int linshi = Random.Range (0, 3);
		if (witchCamp == 0) {
			if (weaponsType == 1) {
				myRoad = firstRoad;
			} else if (weaponsType == 0) {
				myRoad = secondRoad;
			}else{
				myRoad = thirdRoad;
			}
		}else{
			if (weaponsType == 0) {
				myRoad = firstRoad_2;
			} else if (weaponsType == 1) {
				myRoad = secondRoad_2;
			}else{
				myRoad = thirdRoad_2;
			}
		}
		
		Monster mon = myMap.getNoUseMonster ();
		if (witchCamp == 0) {
			x = myRoad.x2 + monsterBackground.transform.position.x;
			y  = myRoad.y2 + 2;
		}else{
			y  = myRoad.y2 + 2;
			x = myRoad.x2 + 1;
		}
		mon.transform.position = new Vector3 (x, y, mon.transform.position.z);
		// This second assignment replaces the z from the line above with the monster's own
		// getTranslate_Z value.
		mon.transform.position = new Vector3 (x, y, mon.getTranslate_Z());
		mon.setType (heroType, heroLevel,witchCamp);
		
		// The unit goes into the first null slot of its camp's list. When every slot is taken it
		// is still returned, but not stored. Camp 0 passes the road-local x2 to
		// setFirstPositionXY, while the other camp passes the world x.
		if(witchCamp == 0){
			for(int i = 0;i < monsterLists.Length;i++){
				if(monsterLists[i] == null){
					monsterLists[i] = mon;
					break;
				}
			}
			
			mon.setMyRoad (myRoad);
			mon.setFirstPositionXY (myRoad.x2, y);
		}else{
			for(int i = 0;i < monsterLists_2.Length;i ++){
				if(monsterLists_2[i] == null){
					monsterLists_2[i] = mon;
					break;
				}
			}
			mon.setMyRoad (myRoad);
			mon.setFirstPositionXY (x, y);
		}
		return mon;
	}
	
	/// <summary>
	/// Setting type -1 before recycling leaves the pooled glyph idle until CreateWoldMoneyPre sets
	/// a new type.
	/// </summary>
	public void MyDestoryWordMoney(WordMoney bu){
		bu.setType (-1);
		myMap.RecycleWordMoney (bu);
	}
	public void MyDestoryEffect(EffectShow es){
		es.setType (-1, 0, null);
		myMap.RecycleEffect (es);
	}
	
	public void MyDestoryTrimEffect(TrimEffectTran es){
		es.setType (-1, 0, null);
		myMap.RecycleTrimEffectShow (es);
	}
	
	/// <summary>
	/// Drops every scene reference to the unit first: the matching skill reference and its list
	/// slot. It then clears its state, marks it type -1 and returns it to the pool. Only the first
	/// matching slot is cleared.
	/// </summary>
	public void MyDestoryMonster(Monster mon){
		if (mon.witchCamp == 0) {
			if(mon.Equals(skillMonster_1)){
				skillMonster_1 = null;
			}else if(mon.Equals(skillMonster_2)){
				skillMonster_2 = null;
			}else if(mon.Equals(skillMonster_3)){
				skillMonster_3 = null;
			}
			for (int i = 0; i < monsterLists.Length; i++) {
				if(mon.Equals(monsterLists[i])){
					monsterLists[i] = null;
					break;
				}
			}
		}else{
			for (int i = 0; i < monsterLists_2.Length; i++) {
				if(mon.Equals (monsterLists_2[i])){
					monsterLists_2[i] = null;
					break;
				}
			}
		}
		mon.clearState ();
		mon.setType (-1, 0, 0);
		myMap.RecycleMonster (mon);
	}
	
	/// <summary>
	/// Frees only the unit's list slot, so CreateMonster can reuse that slot. The unit is not reset
	/// or returned to the pool here.
	/// </summary>
	public void NowDeadMonster(Monster mon){
		if (mon.witchCamp == 0) {		
			for (int i = 0; i < monsterLists.Length; i++) {
				if (mon.Equals (monsterLists [i])) {
					monsterLists [i] = null;
					break;
				}
			}
		} else {
			for (int i = 0; i < monsterLists_2.Length; i++) {
				if (mon.Equals (monsterLists_2 [i])) {
					monsterLists_2 [i] = null;
					break;
				}
			}
		}

	}
	
	
	/// <summary>
	/// Adds to the value already shown, so the score accumulates across calls.
	/// </summary>
	public void addScore(int score){
		getScore.SetNumber (score + getScore.nowNum, false);
	}
	
	/// <summary>
	/// Records the start time for the popup and places its background 0.1 nearer on z than the
	/// given transform.
	/// </summary>
	public void ShowAddScore(Transform tra,int number){
		addScoreShow.setHaveAddNumber (number);
		showAddScoreTime = Time.time;
		addScoreBackground.transform.position = new Vector3(tra.position.x,tra.position.y,tra.position.z - 0.1f);
		isShowAddScore = true;
	}
	
	/// <summary>
	/// The null check on imgTrimUv makes this run once per process. All three tables are allocated
	/// before Map.readUvThing, so anything it calls can write into them.
	/// </summary>
	public static void loadTrimImgUV(){
		if (imgTrimUv == null) {
			imgTrimUv = new int[imgTrimUv_Count, 10];
			imgUv = new float[imgUv_count, 8, 5];
			moveLength = new int[imgUv_count];
			Map.readUvThing ();
		}
	}


	/// <summary>
	/// An empty stored string is returned as is. Otherwise the value is decrypted and the
	/// 7-character prefix added by WriteJustPrefsStr is removed. If the prefix is missing,
	/// needExitApp is set and the decrypted text is returned unchanged.
	/// </summary>
	public static string ReadJustPrefsStr(string key){
		string keyUse = key;
		string str =  PlayerPrefs.GetString(keyUse);
		
		if (str.Length < 1) {
			return str;
		} else {
			string str1 = Map.AESDecrypt(PlayerPrefs.GetString(keyUse),true);
			if(str1.StartsWith("huangtu")){
				str1 = str1.Substring(7);
			}else{
				needExitApp = true;
			}
			return str1;
		}
	}
	
	public static void WriteJustPrefsStr(string key,string myValue){
		string keyUse = key;

		// The prefix is encrypted together with the value, which lets ReadJustPrefsStr tell its
		// own entries apart. PlayerPrefs.Save flushes the entry to storage at once.
		PlayerPrefs.SetString(keyUse,Map.AESEncrypt("huangtu" + myValue,true));
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// A null result from Map.ReadFile becomes an empty string, unless isTest is set, in which case
	/// null is passed back so the caller can tell a missing entry apart.
	/// </summary>
	public static string ReadPlayerPrefsStr(string key,bool isTest = false){
		string str = Map.ReadFile (key);
		if (str == null) {
			if(!isTest)
			str = string.Empty;
		}
		return str;
	}
	
	public static void WritePlayerPrefsStr(string key,string myValue){
	}

	/// <summary>
	/// Falls back to initValue when nothing is read, so the caller always gets the stored text or
	/// the default.
	/// </summary>
	private void InitTheStr(string keyWord,string initValue,out string mapstr){
		mapstr = ReadPlayerPrefsStr(keyWord);
		if (mapstr.Length < 1) {
			mapstr = initValue;
			WritePlayerPrefsStr (keyWord, mapstr);
		}
	}
	
	/// <summary>
	/// Each int is appended with its default string form. An empty array produces an empty string
	/// before encryption.
	/// </summary>
	public static void SaveAllArrayJustPrefs(string key, int[] myvalue){        //1 2 3 4  1_2_3_4
		string str = string.Empty;
		for(int i = 0;i < myvalue.Length;i ++){
			str += myvalue[i];
			if(i != myvalue.Length -1){
				str += "_";
			}
		}
		WriteJustPrefsStr(key, str);
	}
	
	/// <summary>
	/// Each element is joined through string concatenation, so every element's ToString text is
	/// stored.
	/// </summary>
	public static void SaveAllArrayJustPrefs(string key, ArrayList myvalue){        //1 2 3 4  1_2_3_4
		string str = string.Empty;
		for(int i = 0;i < myvalue.Count;i ++){
			str += myvalue[i];
			if(i != myvalue.Count -1){
				str += "_";
			}
		}
		WriteJustPrefsStr(key, str);
	}
	
	/// <summary>
	/// Pass exactly one array. The count comes from f_witchInit whenever it is set, but values go
	/// to i_witchInit whenever that is set. Parsing stops at the shorter of the count and the
	/// number of fields. A non-numeric field throws, and float.Parse follows the current culture.
	/// </summary>
	public static void InitTheStr(string keyWord,string initValue,int[] i_witchInit,float[] f_witchInit = null){

		string str = ReadPlayerPrefsStr (keyWord);
		if (str.Length < 1) {
			str = initValue;
			WritePlayerPrefsStr (keyWord, str);
		}
		
		string[] str1;
		str1 = str.Split (new char[] { '_' });
		
		int howMuch = 0;
		if(f_witchInit != null){
			howMuch = f_witchInit.Length;
		}else{
			howMuch = i_witchInit.Length;
		}

		for (int i = 0; i < howMuch && i < str1.Length; i++) {
			if(i_witchInit != null){
				if(i_witchInit.Length > i)
				{
					i_witchInit[i] = int.Parse(str1[i]);
				}
			}else{
				if(f_witchInit.Length > i)
				{
					f_witchInit[i] = float.Parse(str1[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// When nothing is stored, initValue is used first, then defaultValue, and otherwise one zero
	/// per array entry, so a length of 3 gives 0_0_0. That fallback is written back so the next
	/// read finds it. Entries beyond the number of fields keep their values.
	/// </summary>
	public static void InitUserInfoStr(string keyWord,string initValue,string defaultValue,int[] intArray){
		
		string str = ReadJustPrefsStr (keyWord);
		if (str.Length < 1) {
			if(initValue != null)
				str = initValue;
			else if(defaultValue != null)
				str = defaultValue;
			else{
				str = "0";
				for(int i = 1 ;i < intArray.Length;i ++){
					str += "_0";
				}
			}
			WriteJustPrefsStr (keyWord, str);
		}
		
		string[] str1;
		str1 = str.Split (new char[] { '_' });

		for (int i = 0; i < str1.Length && i < intArray.Length;  i++) {
			intArray[i] = int.Parse(str1[i]);
		}
	}
	
	/// <summary>
	/// An empty keyWord is skipped. More than 10 fields are needed, or the row stays unchanged.
	/// Rows below index 50 take fields 1 to 10 and skip field 0, while rows at 50 and above take
	/// fields 0 to 9.
	/// </summary>
	public static void InitTheStrImgTrimUv(int index, string keyWord){
		if (keyWord.Length < 1) {
			return;
		}
		string[] str1;
		str1 = keyWord.Split (new char[] { '_' });
		int inits = 0;
		if (index >= 50) {
			inits = -1;
		}
		if(str1.Length > 10){
			imgTrimUv [index, 0] = int.Parse (str1 [1 + inits]);
			imgTrimUv [index, 1] = int.Parse (str1 [2 + inits]);
			imgTrimUv [index, 2] = int.Parse (str1 [3 + inits]);
			imgTrimUv [index, 3] = int.Parse (str1 [4 + inits]);
			imgTrimUv [index, 4] = int.Parse (str1 [5 + inits]);
			imgTrimUv [index, 5] = int.Parse (str1 [6 + inits]);
			imgTrimUv [index, 6] = int.Parse (str1 [7 + inits]);
			imgTrimUv [index, 7] = int.Parse (str1 [8 + inits]);
			imgTrimUv [index, 8] = int.Parse (str1 [9 + inits]);
			imgTrimUv [index, 9] = int.Parse (str1 [10 + inits]);
		}
	}
	
	/// <summary>
	/// Each frame record has five fields, and moveLength counts the whole records with integer
	/// division. With fewer than 8 records, up to 8 are copied as is into slots 0 to 7.
	/// </summary>
	public static void InitTheStrImgUv(int index,string initValue){
		
		string[] str1;
		str1 = initValue.Split (new char[] { '_' });
		moveLength [index] = str1.Length / 5;
		if (moveLength [index] >= 8) {
			
			imgUv [index, 0, 0] = float.Parse (str1 [0]);
			imgUv [index, 0, 1] = float.Parse (str1 [1]);
			imgUv [index, 0, 2] = float.Parse (str1 [2]);
			imgUv [index, 0, 3] = float.Parse (str1 [3]);
			imgUv [index, 0, 4] = float.Parse (str1 [4]);
			
			// Slot 0 holds the first record. Each later record either opens a new slot, when its
			// field 4 or field 1 differs from the current group, or extends the current slot by
			// adding 1 to field 3. The current group starts as field 4 = -1 and field 1 = 0. A group
			// past slot 7 ends the read.
			bool isChange = false;
			
			int wz = 0;
			float nowUvx = 0;
			float nowUvy = 0;
			float now = -1;
			
			float linshi1 = 0;
			float linshi2 = 0;
			float linshi3 = 0;
			float linshi4 = 0;
			float linshi5 = -1;
			for (int i = 5; wz < 8 && i < str1.Length; i += 5) {
				isChange = false;
				linshi1 = float.Parse (str1 [i]);
				linshi2 = float.Parse (str1 [i + 1]);
				linshi3 = float.Parse (str1 [i + 2]);
				linshi4 = float.Parse (str1 [i + 3]);
				linshi5 = float.Parse (str1 [i + 4]);
				if (now != linshi5) {
					isChange = true;
				}
				if (linshi2 != nowUvy) {
					isChange = true;
				}
				if (isChange) {
					if (wz == 7) {
						break;
					}
					isChange = false;	
					now = linshi5;	
					nowUvy = linshi2;
					
					wz ++;
					imgUv [index, wz, 0] = linshi1;
					imgUv [index, wz, 1] = linshi2;
					if (i == 5) {	
						imgUv [index, wz, 2] = 1;
						imgUv [index, wz, 3] = 1;
					} else {									
						// A new slot starts its range at the previous slot's end plus 1. Example:
						// records A, A, B after the first give slot 1 the range 1 to 2 and slot 2
						// the range 3 to 3.
						imgUv [index, wz, 2] = imgUv [index, wz - 1, 3] + 1;					
						imgUv [index, wz, 3] = imgUv [index, wz - 1, 3] + 1;
					}			
					imgUv [index, wz, 4] = linshi5;
				} else {
					imgUv [index, wz, 3] = imgUv [index, wz, 3] + 1;
				}
			}			
		} else {
			for (int i = 0; i < 8 * 5 && i < str1.Length; i += 5) {
				imgUv [index, i /5, 0] = float.Parse (str1 [i]);
				imgUv [index, i /5, 1] = float.Parse (str1 [i + 1]);
				imgUv [index, i /5, 2] = float.Parse (str1 [i + 2]);
				imgUv [index, i /5, 3] = float.Parse (str1 [i + 3]);
				imgUv [index, i /5, 4] = float.Parse (str1 [i + 4]);
			}
		}
	}
	
	
	public void createOneGoOnState(int skillType,float x
	                          ,float y,int witchCamp){
		
		
	}
	
	/// <summary>
	/// For effectType 4 it returns null unless at least one camp-0 unit exists, so callers must
	/// handle null. In that case tagetTra must carry a Monster component, and setTypeGoOnPet is
	/// used instead of setType. z is fixed at -15 and the scale is uniform.
	/// </summary>
	public TrimEffectTran CreateOneTrimEffect(float x, float y
	                                          ,int effectShowType,int effectType,Transform tagetTra,bool isHaveFather
	                                          ,float yScaly,bool faceLeft = true){
		if (effectType == 4) {
			bool isOn = false;
			for(int i = 0;i < monsterLists.Length;i ++){
				if(monsterLists[i] != null){
					isOn = true;
					break;
				}
			}
			if(!isOn){
				return null;
			}
		}
		TrimEffectTran effectShow = myMap.getNoUseTrimEffect ();
		
		effectShow.setFace (faceLeft);
		effectShow.transform.position = new Vector3 (x, y, -15);
		effectShow.transform.localScale = new Vector3 (yScaly, yScaly, effectShow.transform.localScale.z);
		if (isHaveFather) {
			effectShow.transform.parent = monsterBackground.transform;
		} else {
			effectShow.transform.parent = null;
		}
		
		
		if (effectType == 4) {
			Monster mon = tagetTra.GetComponent<Monster>();
			effectShow.setTypeGoOnPet(mon);
		} else {
			effectShow.setType (effectShowType, effectType, tagetTra);
		}
		return effectShow;
	}
	
	/// <summary>
	/// Shorthand for parenting to monsterBackground at scale 2.
	/// </summary>
	public EffectShow CreateOneEffect(float x,float y
	                                  ,int effectShowType,int effectType,Transform tagetTra){
		
		EffectShow effectShow = CreateOneEffect(x,y,effectShowType,effectType,tagetTra,true,2);
		return effectShow;
	}
	/// <summary>
	/// Same as above, but the caller chooses the parent, still at scale 2.
	/// </summary>
	public EffectShow CreateOneEffect(float x,float y
	                                  ,int effectShowType,int effectType,Transform tagetTra,bool isHaveFather){
		EffectShow effectShow = CreateOneEffect(x,y,effectShowType,effectType,tagetTra,isHaveFather,2);
		return effectShow;
	}
	
	/// <summary>
	/// Parents to monsterBackground at the given scale.
	/// </summary>
	public EffectShow CreateOneEffect(float x,float y
	                                  ,int effectShowType,int effectType,Transform tagetTra,float yScaly){
		
		EffectShow effectShow = CreateOneEffect(x,y,effectShowType,effectType,tagetTra,true,yScaly);
		return effectShow;
	}
	
	/// <summary>
	/// Follows the same rules as CreateOneTrimEffect, except that the pooled object keeps its own z
	/// and has no facing step.
	/// </summary>
	public EffectShow CreateOneEffect(float x,float y
	                                  ,int effectShowType,int effectType,Transform tagetTra,bool isHaveFather
	                                  ,float yScaly){
		if (effectType == 4) {
			bool isOn = false;
			for(int i = 0;i < monsterLists.Length;i ++){
				if(monsterLists[i] != null){
					isOn = true;
					break;
				}
			}
			if(!isOn){
				return null;
			}
		}
		EffectShow effectShow = myMap.getNoUseEffectShow ();
		
		effectShow.transform.position = new Vector3 (x, y, effectShow.transform.position.z);
		effectShow.transform.localScale = new Vector3 (yScaly,yScaly,effectShow.transform.localScale.z);
		if (isHaveFather) {
			effectShow.transform.parent = monsterBackground.transform;
		} else {
			effectShow.transform.parent = null;
		}
		
		
		if (effectType == 4) {
			Monster mon = tagetTra.GetComponent<Monster>();
			effectShow.setTypeGoOnPet(mon);
		} else {
			effectShow.setType (effectShowType, effectType, tagetTra);
		}
		return effectShow;
	}
	
	/// <summary>
	/// New board pieces are parked at (-30,-30,22) with the board's tile scale and type -1.
	/// </summary>
	public Td CreateNoUseTD(){
		Vector3 tdPosition = new Vector3 (-30, -30, 22.0f);
		GameObject td1 = (GameObject)Instantiate(tdPrefab,tdPosition,tdPrefab.transform.rotation);
		Td td = td1.GetComponent<Td> ();
		td.transform.localScale =
			new Vector3 (tdScaleX,tdScaleY,td.transform.localScale.z);
		
		td.setType (-1);
		return td;
	}
	
	public void ShowCanCreateTd(){
		
		
	}
	

	
	/// <summary>
	/// The new effect is parented to monsterBackground from the start, so it follows that object's
	/// transform.
	/// </summary>
	public EffectShow CreateNoUseEffect(){
		Vector3 effectShowPosition = new Vector3 (-30, -30, -14);
		GameObject eff = (GameObject)Instantiate(effectShowPrefab,effectShowPosition,effectShowPrefab.transform.rotation);
		eff.transform.parent = monsterBackground.transform;
		EffectShow effectShow = eff.GetComponent<EffectShow> ();
		effectShow.setType (-1, 0, null);
		return effectShow;
	}
	
	/// <summary>
	/// Besides creating the editor UI, this sets isWaitingStart to true.
	/// </summary>
	public EditUnityUI CreateNoEditUnityUI(){
		Vector3 editUnityUIPosition = new Vector3 (0,0,4);
		GameObject eui = (GameObject)Instantiate(editUnityUIprefab,editUnityUIPosition,editUnityUIprefab.transform.rotation);
		eui.transform.parent = monsterBackground.transform;
		EditUnityUI editUnityUI = eui.GetComponent<EditUnityUI> ();
		isWaitingStart = true;
		return editUnityUI;
	}
	
	/// <summary>
	/// New units start idle under monsterBackground, with type -1 and level and camp 0.
	/// </summary>
	public Monster CreateNoUseMonster(){
		Vector3 monsterPosition = new Vector3 (-30, -30, 6.6f);
		GameObject mon = (GameObject)Instantiate(monsterPrefab,monsterPosition,monsterPrefab.transform.rotation);
		mon.transform.parent = monsterBackground.transform;
		Monster monster = mon.GetComponent<Monster> ();
		monster.setType (-1, 0, 0);
		return monster;
	}
	
	public Monster FindTagetMonster(){
		return null;
	}
}
