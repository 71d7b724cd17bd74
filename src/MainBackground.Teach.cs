/*
 * Runs a scripted tutorial over the game board, one step per call to doNextTeach. Each call
 * advances teachIndex_teach and either shows a dialogue page through nowTalk or sets up one guided
 * action. A guided action lifts the relevant skill, monster or tool with getOneHigh, fills
 * canTouch_teach with the cells the player may touch, and places the pointing hand through
 * nowNeedTouch. Covers are toggled through SetTeachCover, and reSetHighType restores lifted
 * objects before the next step lifts others. Dialogue text comes from stored preferences keyed by
 * talk index. nowTalk pages it and sets isDoNextTalk_teach once the last page is shown.
 */
using UnityEngine;

public partial class MainBackground : MonoBehaviour {
	
	/// <summary>
	/// Only raises the flag and stores a start time one second ahead; whatever shows the word reads
	/// startShowSpecialWord_main and lastShowWordTime_main elsewhere.
	/// </summary>
	public void startShowSpecialWord(){
		startShowSpecialWord_main = true;
		lastShowWordTime_main = Time.time + 1.0f;
	}
	
	//设置可以触屏的范围
	void nowNeedTouch(bool isNeed=true){
		// With false, every board cell is cleared to 0 and both overlays and the hand are hidden.
		// With true, canTouch_teach is left as the caller set it and is only drawn.
		if(!isNeed){
			//隐藏所有
			UIMainShow pointTo;
			UIMainShow highDown;
			for(int i=0;i<tdBoardWidth;i++){
				for(int j=0;j<tdBoardHeight;j++){
					// The flat index is column*tdBoardHeight+row, the same layout every caller
					// uses when it writes canTouch_teach directly.
					canTouch_teach[i*tdBoardHeight+j] = 0;
					pointTo = (UIMainShow)notShowzCoverLists[i*tdBoardHeight+j];
					highDown = (UIMainShow)highDownCoverLists[i*tdBoardHeight+j];
					highDown.gameObject.SetActive(false);
					pointTo.gameObject.SetActive(false);
				}
			}
			// The hand is hidden here but not moved, so getOneHigh and the white-monster step
			// place it again before showing it.
			handUI.gameObject.SetActive(false);
		}else {
			UIMainShow pointTo;
			UIMainShow highDown;
			//显示不可触范围
			for(int i=0;i<tdBoardWidth;i++){
				for(int j=0;j<tdBoardHeight;j++){
					pointTo = (UIMainShow)notShowzCoverLists[i*tdBoardHeight+j];
					highDown = (UIMainShow)highDownCoverLists[i*tdBoardHeight+j];
					// Cell values: 0 shows pointTo with type 158 and hides highDown; 1 shows both,
					// with pointTo set to 172; any other value, as doNextTeach's 2, shows highDown
					// only.
					if(canTouch_teach[i*tdBoardHeight+j] == 0){//有不可触范围
						highDown.gameObject.SetActive(false);
						pointTo.gameObject.SetActive(true);
						pointTo.setType(158);
					}else if(canTouch_teach[i*tdBoardHeight+j] == 1){
						highDown.gameObject.SetActive(true);
						pointTo.gameObject.SetActive(true);
						pointTo.setType(172);
					}else{
						highDown.gameObject.SetActive(true);
						pointTo.gameObject.SetActive(false);
					}
					
				}
			}
			//手归位..
			
			handUI.transform.position = new Vector3(touchIndex_x_teach*tdScaleX + tdStartPositionX + (touchIndex_x_teach==0?-1:1) * -2.0f,tdStartPositionY - touchIndex_y_teach*tdScaleY - 1.0f,handUI.transform.position.z);
			// The hand body has just been placed 2 units to the side and 1 unit below the target
			// cell. Column 0 gives (-1)*(-2)=+2, so the hand sits right of it; any other column
			// gives -2, so it sits left. Child 0 goes exactly on the cell centre, 0.1 further
			// along z.
			handUI.transform.GetChild(0).position = new Vector3(touchIndex_x_teach*tdScaleX + tdStartPositionX ,tdStartPositionY - touchIndex_y_teach*tdScaleY,handUI.transform.position.z + 0.1f);
			handUI.gameObject.SetActive(true);
			// The facing follows the same column-0 test as the offset above, so the hand always
			// points back toward the cell.
			if(touchIndex_x_teach == 0){
				handUI.SetFaceLeft(false);
			}else{
				handUI.SetFaceLeft(true);
			}
		}
	}
	
	/// <summary>
	/// 重置半透明覆盖层
	/// </summary>
	/// <param name='type'>
	/// Type. 0 不存在， 1 正在显示， 2 显示完毕，
	/// </param>
	public void SetTeachCover(int type){
		// Covers are never enabled or disabled, only slid along x: 300 keeps a cover away from the
		// board, 0 brings it over it. Any type other than 0, 1 or 2 leaves both where they are.
		if(type == 0){
			halfCover_teach.transform.position = new Vector3(300,halfCover_teach.transform.position.y,halfCover_teach.transform.position.z);
			allCover_teach.transform.position = new Vector3(300,allCover_teach.transform.position.y,allCover_teach.transform.position.z);
		}else if(type == 1){
			halfCover_teach.transform.position = new Vector3(300,halfCover_teach.transform.position.y,halfCover_teach.transform.position.z);
			allCover_teach.transform.position = new Vector3(0,allCover_teach.transform.position.y,allCover_teach.transform.position.z);
		}else if(type == 2){
			halfCover_teach.transform.position = new Vector3(0,halfCover_teach.transform.position.y,halfCover_teach.transform.position.z);
			allCover_teach.transform.position = new Vector3(300,allCover_teach.transform.position.y,allCover_teach.transform.position.z);
		}
	}
	/// <summary>
	/// 设置当前需要特意显示的
	/// </summary>
	/// <param name='type'>
	/// Type. 0~2 technology, 3~6工具., 7 獭
	/// </param>
	public void getOneHigh(int type){
		// Only z is changed, to -27 for skills and monsters and -27.5 for tools. Each call adds to
		// what earlier calls lifted, which is why doNextTeach calls reSetHighType first when it
		// switches targets.
		if(type == 0){
			skillMonster_1.transform.position = new Vector3(skillMonster_1.transform.position.x,skillMonster_1.transform.position.y,-27.0f);
		}else if(type==1){
			skillMonster_2.transform.position = new Vector3(skillMonster_2.transform.position.x,skillMonster_2.transform.position.y,-27.0f);
		}else if(type == 2){
			skillMonster_3.transform.position = new Vector3(skillMonster_3.transform.position.x,skillMonster_3.transform.position.y,-27.0f);
		}else if(type == 3){
			// Tool cases also turn the hand on and aim it at the button: body 2 left and 1 below,
			// child 0 on the button, always facing left.
			toolsButton[0].transform.position = new Vector3(toolsButton[0].transform.position.x,toolsButton[0].transform.position.y,-27.5f);
			handUI.gameObject.SetActive(true);
			handUI.transform.position = new Vector3(toolsButton[0].transform.position.x - 2.0f,toolsButton[0].transform.position.y - 1.0f,handUI.transform.position.z);
			handUI.transform.GetChild(0).position = new Vector3(toolsButton[0].transform.position.x ,toolsButton[0].transform.position.y,handUI.transform.position.z + 0.1f);
			handUI.SetFaceLeft(true);
		}else if(type == 4){
			toolsButton[1].transform.position = new Vector3(toolsButton[1].transform.position.x,toolsButton[1].transform.position.y,-27.5f);
			handUI.gameObject.SetActive(true);
			handUI.transform.position = new Vector3(toolsButton[1].transform.position.x - 2.0f,toolsButton[1].transform.position.y - 1.0f,handUI.transform.position.z);
			handUI.transform.GetChild(0).position = new Vector3(toolsButton[1].transform.position.x ,toolsButton[1].transform.position.y,handUI.transform.position.z + 0.1f);
			handUI.SetFaceLeft(true);
		}else if(type == 5){
			toolsButton[2].transform.position = new Vector3(toolsButton[2].transform.position.x,toolsButton[2].transform.position.y,-27.5f);
			handUI.gameObject.SetActive(true);
			handUI.transform.position = new Vector3(toolsButton[2].transform.position.x - 2.0f,toolsButton[2].transform.position.y - 1.0f,handUI.transform.position.z);
			handUI.transform.GetChild(0).position = new Vector3(toolsButton[2].transform.position.x ,toolsButton[2].transform.position.y,handUI.transform.position.z + 0.1f);
			handUI.SetFaceLeft(true);
		}else if(type == 6){
			toolsButton[3].transform.position = new Vector3(toolsButton[3].transform.position.x,toolsButton[3].transform.position.y,-27.5f);
			handUI.gameObject.SetActive(true);
			handUI.transform.position = new Vector3(toolsButton[3].transform.position.x - 2.0f,toolsButton[3].transform.position.y - 1.0f,handUI.transform.position.z);
			handUI.transform.GetChild(0).position = new Vector3(toolsButton[3].transform.position.x ,toolsButton[3].transform.position.y,handUI.transform.position.z + 0.1f);
			handUI.SetFaceLeft(true);
		}else if(type == 7){
			// Lifts every non-null entry of monsterLists_2 at once; null slots are skipped here
			// and in reSetHighType.
			for(int i=0;i<monsterLists_2.Length;i++){
				if(monsterLists_2[i]!=null){
					monsterLists_2[i].transform.position = new Vector3(monsterLists_2[i].transform.position.x,monsterLists_2[i].transform.position.y,-27.0f);
				}
			}
		}
	}
	
	/// <summary>
	/// 重置高z轴
	/// </summary>
	public void reSetHighType(){
		// Skills and monsters get back the z reported by their own getNowTranslate_Z. Tools get
		// the fixed -20.5, so a tool button's resting z must stay at that value for this to undo
		// getOneHigh.
		skillMonster_1.transform.position = new Vector3(skillMonster_1.transform.position.x,skillMonster_1.transform.position.y,skillMonster_1.getNowTranslate_Z());
		skillMonster_2.transform.position = new Vector3(skillMonster_2.transform.position.x,skillMonster_2.transform.position.y,skillMonster_2.getNowTranslate_Z());
		skillMonster_3.transform.position = new Vector3(skillMonster_3.transform.position.x,skillMonster_3.transform.position.y,skillMonster_3.getNowTranslate_Z());
		
		for(int i=0;i<monsterLists_2.Length;i++){
			if(monsterLists_2[i]!=null){
				monsterLists_2[i].transform.position = new Vector3(monsterLists_2[i].transform.position.x,monsterLists_2[i].transform.position.y,monsterLists_2[i].getNowTranslate_Z());
			}
		}
		
		// Assumes toolsButton has at least four entries, matching tool types 3 to 6 in getOneHigh.
		for(int i=0;i<4;i++){
			toolsButton[i].transform.position = new Vector3(toolsButton[i].transform.position.x,toolsButton[i].transform.position.y,-20.5f);
		}
	}
	
	void doNextTeach(){
		// While the delay in nextTeachTime_teach has not passed, the step is not advanced; only
		// isNeedWatiToDoNext_teach is raised so the caller can try again.
		if(nextTeachTime_teach > Time.time){
			isNeedWatiToDoNext_teach = true;
			return;
		}
		// The counter is increased before it is tested, so the first step, 0, runs only if
		// teachIndex_teach was -1 before this call.
		teachIndex_teach++;
		// Dialogue steps share one pattern: clear isDoNextTalk_teach, choose the talk key, restart
		// at character 0, set canTouchType_teach to 8 and use cover type 1. nowTalk then shows the
		// first page.
		if(teachIndex_teach == 0){
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 0;
			startWordInex_myTakl = 0;
			canTouchType_teach = 8;
			
			SetTeachCover(1);
			
			nowTalk();
		}else if(teachIndex_teach == 1){
			//第二条对话
			isDoNextTalk_teach = false;
			
			startTalkIndex_myTalk = 1;
			startWordInex_myTakl = 0;
			canTouchType_teach = 8;
			
			SetTeachCover(1);
			
			nowTalk();
		}else if(teachIndex_teach == 2){
			//第一个技能绿.. ..最大20....
			//出现他
			getOneHigh(1);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Cell 0 is column 0, row 0, which is the touchIndex pair set just below, so the hand
			// points at the only open cell.
			canTouch_teach[0] = 1;
			moveTalk();
			touchIndex_x_teach = 0;
			touchIndex_y_teach = 0;
			nowNeedTouch();
		}else if(teachIndex_teach == 3){
			//第二个技能蓝.. ..最大21....
			//出现他
			reSetHighType();
			
			getOneHigh(0);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// The fixed indices match the touchIndex pairs only when tdBoardHeight is 8: column 3,
			// row 0 gives 3*8+0=24. A different board height would open cells the hand does not
			// point at.
			canTouch_teach[24] = 1;
			touchIndex_x_teach = 3;
			touchIndex_y_teach = 0;
			nowNeedTouch();
		}else if(teachIndex_teach == 4){
			//第三个技能紫.. ..最大22....
			//出现他
			reSetHighType();
			
			getOneHigh(2);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Two cells, 32 and 40, are columns 4 and 5 of row 0 under the same layout. The hand
			// points at the first of them.
			canTouch_teach[32] = 1;
			canTouch_teach[40] = 1;
			moveTalk();
			touchIndex_x_teach = 4;
			touchIndex_y_teach = 0;
			nowNeedTouch();
		}else if(teachIndex_teach == 5){
			reSetHighType();
			nowNeedTouch(false);
			//第3条对话
			reSetHighType();
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 2;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach==6){
			//1-4
			
			reSetHighType();
			getOneHigh(0);
			getOneHigh(1);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Cells set to 2 are highlighted without the pointing overlay. The single 1, cell 4,
			// is column 0, row 4, where the hand goes.
			canTouch_teach[2] = 2;
			canTouch_teach[3] = 2;
			canTouch_teach[4] = 1;
			canTouch_teach[5] = 2;
			moveTalk();
			touchIndex_x_teach = 0;
			touchIndex_y_teach = 4;
			nowNeedTouch();
		}else if(teachIndex_teach==7){
			//1-8
			
			reSetHighType();
			getOneHigh(0);
			getOneHigh(1);
			getOneHigh(2);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			canTouch_teach[26] = 2;
			canTouch_teach[27] = 2;
			canTouch_teach[28] = 1;
			canTouch_teach[29] = 2;
			moveTalk();
			touchIndex_x_teach = 3;
			touchIndex_y_teach = 4;
			nowNeedTouch();
			
		}else if(teachIndex_teach == 8){
			//第4条对话
			reSetHighType();
			nowNeedTouch(false);
			reSetHighType();
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 3;

			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 9){
		//第5条对话
			reSetHighType();
			nowNeedTouch(false);
			reSetHighType();
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 4;

			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 10){
		//3-8
			reSetHighType();
			getOneHigh(0);
			getOneHigh(1);
			getOneHigh(2);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Seven cells are highlighted around two rows; only cell 69, column 8, row 5 (8*8+5),
			// gets the pointer.
			canTouch_teach[58] = 2;
			canTouch_teach[59] = 2;
			canTouch_teach[60] = 2;
			canTouch_teach[61] = 2;
			canTouch_teach[66] = 2;
			canTouch_teach[67] = 2;
			canTouch_teach[68] = 2;
			canTouch_teach[69] = 1;
			moveTalk();
			touchIndex_x_teach = 8;
			touchIndex_y_teach = 5;
			nowNeedTouch();
			
		}else if(teachIndex_teach==11){
		//第6条对话
			reSetHighType();
			nowNeedTouch(false);
			reSetHighType();
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 6;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 12){
			//3-8
			reSetHighType();
			getOneHigh(0);
			getOneHigh(1);
			getOneHigh(2);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Repeats the earlier setup but opens only the pointed cell 69.
			canTouch_teach[69] = 1;
			moveTalk();
			
			
			touchIndex_x_teach = 8;
			touchIndex_y_teach = 5;
			nowNeedTouch();
		}else if(teachIndex_teach == 13){
		//第7条对话
			reSetHighType();
			nowNeedTouch(false);
			reSetHighType();
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 5;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 14){
		//3-2
			reSetHighType();
			getOneHigh(1);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			canTouch_teach[1] = 1;
			moveTalk();
			touchIndex_x_teach = 0;
			touchIndex_y_teach = 1;
			// chooseSoldierCount[1] is set to 80 before the touch is allowed; the open cell is
			// column 0, row 1.
			chooseSoldierCount[1] = 80;
			nowNeedTouch();
		}else if(teachIndex_teach == 15){
		//不允许触摸,点出白色怪物
			reSetHighType();
			nowNeedTouch(false);
			
			getOneHigh(1);
			getOneHigh(7);//其他的怪物都降下去
			//高亮
			SetTeachCover(2);
			
			// No board cell is open here, since every entry is cleared below. canTouchType_teach 6
			// and a hand placed on monsterLists[1] direct the touch to that monster instead.
			canTouchType_teach = 6;
			handUI.gameObject.SetActive(true);
			handUI.transform.position = new Vector3(monsterLists[1].transform.position.x - 2.0f,monsterLists[1].transform.position.y - 1.0f,handUI.transform.position.z);
			handUI.transform.GetChild(0).position = new Vector3(monsterLists[1].transform.position.x  ,monsterLists[1].transform.position.y,handUI.transform.position.z + 0.1f);
			handUI.SetFaceLeft(true);
			
			moveTalk();
			
			//决定触范围
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			
		}else if(teachIndex_teach==16){
			//第8条对话
			reSetHighType();
			nowNeedTouch(false);
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 7;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 17){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(6);
			
			SetTeachCover(1);
			// In tool steps canTouchType_teach is one more than the lifted button's index: type 6
			// lifts toolsButton[3], so the value is 4. Steps 19, 26 and 28 follow the same rule
			// with values 2, 3 and 1.
			canTouchType_teach = 4;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach==18){
			//第9条对话
			reSetHighType();
			nowNeedTouch(false);
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 8;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 19){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(4);
			
			SetTeachCover(1);
			canTouchType_teach = 2;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach==20){
			//1-8
		SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Follows the tool step without reSetHighType, so the tool and its hand stay placed
			// until nowNeedTouch moves the hand to cell 7 (column 0, row 7).
			canTouch_teach[7] = 1;
			moveTalk();
			touchIndex_x_teach = 0;
			touchIndex_y_teach = 7;
			nowNeedTouch();
		}else if(teachIndex_teach == 21){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(4);
			
			SetTeachCover(1);
			canTouchType_teach = 2;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach==22){
			//1-8
		SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			canTouch_teach[6] = 1;
			moveTalk();
			touchIndex_x_teach = 0;
			touchIndex_y_teach = 6;
			nowNeedTouch();
		}else if(teachIndex_teach == 23){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(4);
			
			SetTeachCover(1);
			canTouchType_teach = 2;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach==24){
			//1-8
		SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			canTouch_teach[27] = 1;
			moveTalk();
			touchIndex_x_teach = 3;
			touchIndex_y_teach = 3;
			nowNeedTouch();
		}else if(teachIndex_teach==25){
			//第10条对话
			reSetHighType();
			nowNeedTouch(false);
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 9;
			
			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 26){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(5);
			
			// Unlike the other tool steps, this one shows neither cover while toolsButton[2] is
			// the target.
			SetTeachCover(0);
			canTouchType_teach = 3;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach == 27){
			//第11条对话
			reSetHighType();
			nowNeedTouch(false);
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			startTalkIndex_myTalk = 10;
			
			startWordInex_myTakl = 0;
			nowTalk();
			
		}else if(teachIndex_teach == 28){
			reSetHighType();
			nowNeedTouch(false);
			getOneHigh(3);
			
			SetTeachCover(1);
			canTouchType_teach = 1;
			isDoNextTalk_teach = false;
			moveTalk();
		}else if(teachIndex_teach == 29){
			//1-8
		SetTeachCover(2);
			//决定触范围
			canTouchType_teach = 0;
			//1,2
			for(int i=0;i<canTouch_teach.Length;i++){
				canTouch_teach[i] = 0;
			}
			// Same cell as the earlier step: 27 is column 3, row 3.
			canTouch_teach[27] = 1;
			moveTalk();
			touchIndex_x_teach = 3;
			touchIndex_y_teach = 3;
			nowNeedTouch();
		}else if(teachIndex_teach==30){
			//第12条对话
			reSetHighType();
			nowNeedTouch(false);
			
			SetTeachCover(1);
			canTouchType_teach = 8;
			isDoNextTalk_teach = false;
			// Uses 11 as the talk key suffix, so this
			// dialogue line is stored under that number.
			startTalkIndex_myTalk = 11;

			startWordInex_myTakl = 0;
			nowTalk();
		}else if(teachIndex_teach == 31){
			// Final step: removes the dialogue box and covers, ends the tutorial, resets the talk
			// state and records the level result in myUi and userStr.
			moveTalk();
			SetTeachCover(0);
			isTeach = false;
			isWaitingStart = true;
			
			isWait_talk = true;
			isEndTalk_talk = true;
			
			startTalkIndex_myTalk = 0;
			startWordInex_myTakl = 0;
			
			myUi.winState = 1;
			userStr[6] = 1;//..已经通关第6关..
		}else{
			//对话结束
			moveTalk();
			// Any index with no branch ends the tutorial the same way, without touching the win
			// state or userStr.
			SetTeachCover(0);
			isTeach = false;
			canNotUpTree_teach = false;
		}

	}
	
	
	/// <summary>
	/// 让后方的按钮往右边移动
	/// </summary>
	void moveTalk(){
		// Sends the dialogue box to x 200, far from the -18 and 18 positions nowTalk gives it,
		// without hiding it.
		back_myTalk.transform.position = new Vector3(200.0f,(back_myTalk.transform.position.y),back_myTalk.transform.position.z);
	}
	void nowTalk(){
		
		// The stored string must hold at least three '_'-separated fields with integers in the
		// first two. Otherwise the indexing or int.Parse below throws. Text containing '_' would
		// be cut short at it.
		string str = ReadPlayerPrefsStr(KEY_TEACH_TALK+startTalkIndex_myTalk, false);
		string[] datas = str.Split('_');
		string realWord = string.Empty;
		bool isSelfTalk = false;
		// A non-zero first field puts the speaker on the right side of the screen; zero puts it on
		// the left.
		if(int.Parse(datas[0]) != 0){
			isSelfTalk = true;
		}


		
		// Layout and head icon are set only for the first page, when the word offset is 0. Later
		// pages of the same line reuse them.
		if(startWordInex_myTakl > 0){
			//当前在继续说话
		}else{
			//位置改变
			int nowType = int.Parse(datas[1]);
			// Head values above 8 skip three extra before the base of 120 is added: 5 becomes 125,
			// while 9 becomes 132.
			if(nowType>8){
				nowType+=3;
			}
			nowType += 120;
			headShow_myTalk.setType(nowType);
			
			// Box, head and text are mirrored around x 0. The continue marker is placed 7 units
			// from the box toward the screen centre: 7 right on the left side, 7 left on the right
			// side.
			if(!isSelfTalk){
				back_myTalk.transform.position = new Vector3(-18.0f,(back_myTalk.transform.position.y),back_myTalk.transform.position.z);
				headShow_myTalk.transform.position = new Vector3(-23.75f,(headShow_myTalk.transform.position.y),headShow_myTalk.transform.position.z);
				word_myTalk.transform.position = new Vector3(-20.5f,(word_myTalk.transform.position.y),word_myTalk.transform.position.z);
				
				back_myTalk.SetFaceLeft(false);
				headShow_myTalk.SetFaceLeft(false);
				
				continue_myTalk.transform.position = new Vector3(back_myTalk.transform.position.x + 7.0f,continue_myTalk.transform.position.y,continue_myTalk.transform.position.z);
			}else {
				back_myTalk.transform.position = new Vector3(18.0f,(back_myTalk.transform.position.y),back_myTalk.transform.position.z);
				headShow_myTalk.transform.position = new Vector3(23.75f,(headShow_myTalk.transform.position.y),headShow_myTalk.transform.position.z);
				word_myTalk.transform.position = new Vector3(11.5f,(word_myTalk.transform.position.y),word_myTalk.transform.position.z);
				
				back_myTalk.SetFaceLeft(true);
				headShow_myTalk.SetFaceLeft(true);
				continue_myTalk.transform.position = new Vector3(back_myTalk.transform.position.x - 7.0f,continue_myTalk.transform.position.y,continue_myTalk.transform.position.z);
			}
			// The box has just been placed at ±18; SetMoveToWhere is given x 0, the current y and
			// 0.5f from there.
			back_myTalk.SetMoveToWhere(0,back_myTalk.transform.position.y,0.5f,false);
		}
		
		// Up to three lines are shown from the current offset, each wordLength_8 long, with the
		// third cut to what remains. The lines tile the text without gaps only if wordLength_16 is
		// twice and wordLength_24 three times wordLength_8. For example, with 8/16/24 a
		// 30-character line shows characters 0-23 first, then 24-29 alone on the next call.
		if(datas[2].Length > HT_UI_MAIN.wordLength_16+startWordInex_myTakl){
			realWord = (isSelfTalk?"      ":string.Empty) + datas[2].Substring(0+startWordInex_myTakl,HT_UI_MAIN.wordLength_8) + "\r\n"
					+ "   " + datas[2].Substring(HT_UI_MAIN.wordLength_8+startWordInex_myTakl,HT_UI_MAIN.wordLength_8) + "\r\n"
					+ (!isSelfTalk?"      ":string.Empty) +  datas[2].Substring(HT_UI_MAIN.wordLength_16+startWordInex_myTakl,Mathf.Min(datas[2].Length - (HT_UI_MAIN.wordLength_16+startWordInex_myTakl),HT_UI_MAIN.wordLength_8));
		}else if(datas[2].Length > HT_UI_MAIN.wordLength_8+startWordInex_myTakl){
			realWord = (isSelfTalk?"      ":string.Empty) + datas[2].Substring(0+startWordInex_myTakl,HT_UI_MAIN.wordLength_8) + "\r\n"
					+ "   " + datas[2].Substring(HT_UI_MAIN.wordLength_8+startWordInex_myTakl);
		}else{
			realWord = (isSelfTalk?"      ":string.Empty) + datas[2].Substring(0+startWordInex_myTakl);
		}


		// When more text remains past this page, the offset advances one full page. Otherwise it
		// returns to 0 and isDoNextTalk_teach tells the caller that this talk line is finished.
		if(datas[2].Length > HT_UI_MAIN.wordLength_24+startWordInex_myTakl){
			startWordInex_myTakl += HT_UI_MAIN.wordLength_24;
		}else{
			startWordInex_myTakl = 0;
			isDoNextTalk_teach = true;
		}
		// The text is assigned last, after the offset has moved on, so realWord still holds the
		// page computed from the old offset.
		word_myTalk.text = realWord;
	
	}
	
}
