/*
 * Runs one tap or tool use on a tile-matching board held in tdBoard, with doNotHaveTd marking
 * cells that never hold a tile and tdBoardFog marking fogged cells. checkIsCanDelete resets every
 * haveBlow counter, then marks tiles with SetBeDelete, either by flood fill through loopSetDelete
 * or by a board-wide colour sweep. It then fires any marked special tiles through
 * loopRowColumnDelete, which can chain into further specials. Last, CalHowMuchDelete tallies the
 * cleared colours and raises haveBlow on the neighbours of cleared tiles. checkIsTool handles the
 * two player tools, and the static helpers at the end do overlap and distance tests.
 */
using UnityEngine;

public partial class MainBackground : MonoBehaviour{
	
	/// <summary>
	/// Clears the row, the column or both through the tile at (xIndex, yIndex), chosen by its
	/// deleteRowOrOther value: 162 walks the column, 161 the row, and 163 does both. Any special
	/// tile met on the way is handled by a recursive call.
	/// </summary>
	public void loopRowColumnDelete(int xIndex,int yIndex,Td[,] tempTdBoard){
		// isBeUse makes each special fire once, so two specials that lie in each other's line
		// cannot recurse into each other forever.
		if(tdBoard[xIndex,yIndex].isBeUse){
			return;
		}
		tdBoard[xIndex,yIndex].isBeUse = true;

		if(tempTdBoard[xIndex,yIndex].deleteRowOrOther == 162){
			tdBoard[xIndex,yIndex].SetBeDelete(false,false);
			// The upper effect spans from the tile's centre to above row 0. For example, with
			// yIndex 2 and tdScaleY 1, haveScale is 3 and the centre is 0.5 below
			// tdStartPositionY, so the bottom edge lands on row 2's centre.
			float haveScale = (yIndex + 1) * tdScaleY;
			EffectShow effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX,tdStartPositionY - yIndex*tdScaleY + (haveScale/2),182,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.transform.localScale = new Vector3(tdScaleX,haveScale, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			// The lower effect covers the remaining rows. For example, with tdBoardHeight 8 and
			// yIndex 2, it spans 6 tiles downward from the tile's centre.
			haveScale = (tdBoardHeight - yIndex)* tdScaleY;
			effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX,tdStartPositionY - yIndex*tdScaleY - (haveScale/2),183,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.transform.localScale = new Vector3(tdScaleX,haveScale, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			for(int i = 0;i<tdBoardHeight;i++){
				if(i == yIndex){
					continue;
				}
				// The first two branches only check that a tile exists, so tiles that are moving
				// or already marked are still visited here.
				if(doNotHaveTd[xIndex,i] != 0){
					continue;
				}
				if(tdBoard[xIndex,i] == null){
					continue;
				}
				// Only a plain tile (type below 6, no upper layer, not special) is marked
				// directly. It passes true as the second argument, where the source tile passed
				// false.
				if(tdBoard[xIndex,i].type < 6 && tdBoard[xIndex,i].upFloorShowType == 0 && tdBoard[xIndex,i].deleteRowOrOther == 0){
					
					tdBoard[xIndex,i].SetBeDelete(false,true);
				}else{
					// A special tile with no upper layer is not marked here. It fires its own line
					// clear instead, and the continue skips the haveBlow step.
					if(tdBoard[xIndex,i].upFloorShowType == 0){
						if(tdBoard[xIndex,i].deleteRowOrOther == 161 || tdBoard[xIndex,i].deleteRowOrOther == 162 || tdBoard[xIndex,i].deleteRowOrOther == 163){
							loopRowColumnDelete(xIndex,i,tempTdBoard);
							continue;
						}
					}
					// A layered tile is not removed. Its haveBlow count is raised instead, the
					// same counter CalHowMuchDelete raises for neighbours.
					if(tdBoard[xIndex,i].upFloorShowType > 0){
						tdBoard[xIndex,i].haveBlow ++;
					}
					
				}
			}
			PlayAudioAgain(3);
		}else if(tempTdBoard[xIndex,yIndex].deleteRowOrOther == 161){
			tdBoard[xIndex,yIndex].SetBeDelete(false,false);
			// This is the row version of the same geometry. haveScale is the width from column 0
			// up to and including xIndex, and the effect is centred half that width left of the
			// tile.
			float haveScale = (xIndex + 1) * tdScaleX;
			EffectShow effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX-(haveScale/2),tdStartPositionY - yIndex*tdScaleY,182,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.SetTurnLeft(true);
			effectShow.transform.localScale = new Vector3(haveScale,tdScaleY, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			haveScale = (tdBoardWidth- xIndex)* tdScaleX;
			effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX+(haveScale/2),tdStartPositionY - yIndex*tdScaleY,183,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.SetTurnLeft(true);
			effectShow.transform.localScale = new Vector3(haveScale,tdScaleY, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			
			for(int i = 0;i<tdBoardWidth;i++){
				if(i == xIndex){
					continue;
				}
				if(doNotHaveTd[i,yIndex] != 0){
					continue;
				}
				if(tdBoard[i, yIndex] == null){
					continue;
				}
				if(tdBoard[i,yIndex].type < 6 && tdBoard[i,yIndex].upFloorShowType == 0 && tdBoard[i,yIndex].deleteRowOrOther == 0){
					
					tdBoard[i,yIndex].SetBeDelete(false,true);
				}else{
					if(tdBoard[i,yIndex].upFloorShowType == 0){
						if(tdBoard[i,yIndex].deleteRowOrOther == 161 || tdBoard[i,yIndex].deleteRowOrOther == 162 || tdBoard[i,yIndex].deleteRowOrOther == 163){
							loopRowColumnDelete(i,yIndex,tempTdBoard);
							continue;
						}
					}
					if(tdBoard[i,yIndex].upFloorShowType > 0){
						tdBoard[i,yIndex].haveBlow ++;
					}
					
				}
			}
			PlayAudioAgain(2);
		}else if(tdBoard[xIndex,yIndex].deleteRowOrOther == 163){

			tdBoard[xIndex,yIndex].SetBeDelete(false,false);

			// Value 163 repeats the column sweep and then the row sweep, with one sound for each.
			float haveScale = (yIndex + 1) * tdScaleY;
			EffectShow effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX,tdStartPositionY - yIndex*tdScaleY + (haveScale/2),182,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.transform.localScale = new Vector3(tdScaleX,haveScale, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			haveScale = (tdBoardHeight - yIndex)* tdScaleY;
			effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX,tdStartPositionY - yIndex*tdScaleY - (haveScale/2),183,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.transform.localScale = new Vector3(tdScaleX,haveScale, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			for(int i = 0;i<tdBoardHeight;i++){
				if(i == yIndex){
					continue;
				}
				// Unlike the first two branches, the 163 sweep uses checkOneIsFine, so it also
				// skips tiles that are moving, already marked, or already blown.
				if(!checkOneIsFine(xIndex,i)){
					continue;
				}
				
				if(tdBoard[xIndex,i].type < 6 && tdBoard[xIndex,i].upFloorShowType == 0 && tdBoard[xIndex,i].deleteRowOrOther == 0){
					tdBoard[xIndex,i].SetBeDelete(false,true);
				}else{
					if(tdBoard[xIndex,i].upFloorShowType == 0){
						if(tdBoard[xIndex,i].deleteRowOrOther == 161 || tdBoard[xIndex,i].deleteRowOrOther == 162 || tdBoard[xIndex,i].deleteRowOrOther == 163){
							loopRowColumnDelete(xIndex,i,tdBoard);
							continue;
						}
					}
					if(tdBoard[xIndex,i].upFloorShowType > 0){ 
						tdBoard[xIndex,i].haveBlow ++;
					}
				}
			}
			PlayAudioAgain(3);
			
			
			
			
			// The horizontal half runs after the column loop. Any specials the column chained into
			// have therefore already marked their tiles before the row is checked.
			haveScale = (xIndex + 1) * tdScaleX;
			effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX-(haveScale/2),tdStartPositionY - yIndex*tdScaleY,182,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.SetTurnLeft(true);
			effectShow.transform.localScale = new Vector3(haveScale,tdScaleY, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			haveScale = (tdBoardWidth- xIndex)* tdScaleX;
			effectShow = CreateOneEffect(xIndex * tdScaleX + tdStartPositionX+(haveScale/2),tdStartPositionY - yIndex*tdScaleY,183,0,null,false);
			effectShow.SetChangeImgCd(0.05f);
			effectShow.SetTurnLeft(true);
			effectShow.transform.localScale = new Vector3(haveScale,tdScaleY, effectShow.transform.localScale.z);
			effectShow.transform.position = new Vector3(effectShow.transform.position.x,effectShow.transform.position.y,effectShow.transform.position.z-0.1f);
			
			
			
			for(int i = 0;i<tdBoardWidth;i++){
				if(i == xIndex){
					continue;
				}
				if(!checkOneIsFine(i, yIndex)){
					continue;
				}
				if(tdBoard[i,yIndex].type < 6 && tdBoard[i,yIndex].upFloorShowType == 0 && tdBoard[i,yIndex].deleteRowOrOther == 0){
					
					tdBoard[i,yIndex].SetBeDelete(false,true);
				}else{
					if(tdBoard[i,yIndex].upFloorShowType == 0){
						if(tdBoard[i,yIndex].deleteRowOrOther == 161 || tdBoard[i,yIndex].deleteRowOrOther == 162 || tdBoard[i,yIndex].deleteRowOrOther == 163){
							loopRowColumnDelete(i,yIndex,tdBoard);
							continue;
						}
					}
					if(tdBoard[i,yIndex].upFloorShowType > 0){
						tdBoard[i,yIndex].haveBlow ++;
					}
				}
			}
			PlayAudioAgain(2);
			
		}
		
	}
	
	/// <summary>
	/// Bounds-checked test that a cell exists on the board and currently holds a tile. It is the
	/// only check here that accepts out-of-range indices, so CalHowMuchDelete can probe past the
	/// edges with it.
	/// </summary>
	public bool checkOneJustHave(int xIndex,int yIndex){
		if(xIndex < 0 || xIndex >= tdBoardWidth){
			return false;
		}
		if(yIndex < 0 || yIndex >= tdBoardHeight){
			return false;
		}
		if(doNotHaveTd[xIndex,yIndex] != 0){
			return false;
		}
		if(tdBoard[xIndex, yIndex] == null){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Applies the same five tests as checkOneIsFine. It has no bounds check, so callers must pass
	/// in-range indices.
	/// </summary>
	public bool RowColumnDeleteFine(int xIndex,int yIndex){
		if(doNotHaveTd[xIndex,yIndex] != 0){
			return false;
		}
		if(tdBoard[xIndex, yIndex] == null){
			return false;
		}
		if(tdBoard[xIndex,yIndex].needMove){
			return false;
		}
		if(tdBoard[xIndex,yIndex].isBeDelete){
			return false;
		}
		if(tdBoard[xIndex,yIndex].haveBlow > 0 ){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// True when the cell holds a tile that is not moving, not marked for deletion and has no
	/// pending blow. It has no bounds check; every caller here guards the range first.
	/// </summary>
	public bool checkOneIsFine(int xIndex,int yIndex){
		if(doNotHaveTd[xIndex,yIndex] != 0){
			return false;
		}
		if(tdBoard[xIndex, yIndex] == null){
			return false;
		}
		if(tdBoard[xIndex,yIndex].needMove){
			return false;
		}
		if(tdBoard[xIndex,yIndex].isBeDelete){
			return false;
		}
		if(tdBoard[xIndex,yIndex].haveBlow > 0 ){
			return false;
		}
		return true;
	}
	
	
	/// <summary>
	/// Applies the selected tool (nowUserTool) to a cell. The return value tells the caller whether
	/// the tap is finished: tool 1 always returns false, and tool 2 returns true unless the target
	/// fails checkOneIsFine.
	/// </summary>
	public bool checkIsTool(int xIndex,int yIndex){
		
		
		
		// Tool 1 turns a plain tile into type plus 314. checkIsCanDelete treats types 314 to 317
		// as a sweep of colour 0 to 3, so a type 2 tile becomes 316 and later clears every type 2
		// tile.
		if(nowUserTool == 1){
			
			if(!checkOneIsFine(xIndex,yIndex)){
				return false;
			}
			
			if(tdBoard[xIndex,yIndex].upFloorShowType>0){
				return false;
			}
			
			if(tdBoard[xIndex,yIndex].type<6){
				TrimEffectTran trimEffectTran = CreateOneTrimEffect(tdBoard[xIndex,yIndex].transform.position.x+0.1f,tdBoard[xIndex,yIndex].transform.position.y-0.2f,670,0,null,false,
				                                                    6f,true);
				trimEffectTran.SetChangeImgCd(0.133f);
				int oldType = tdBoard[xIndex,yIndex].type;
				tdBoard[xIndex,yIndex].setType(oldType + 314);
				
				
				nowUserTool = 0;
				updateToolBombShow();
				
			}else{
				return false;
			}
			
			// The tool count is reduced, clamped at zero and saved once the tile has been turned.
			userToolNumber[0]--;
			if(userToolNumber[0] <0){
				userToolNumber[0] = 0;
			}
			
			PlayAudioAgain(16);
			initToolNumber();
			SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER,userToolNumber);
			
			return false;
		}else if(nowUserTool == 2){
			
			// Tool 2 removes one tile outright, including special types. Fog on the cell is lifted
			// as well.
			if(!checkOneIsFine(xIndex,yIndex)){
				return false;
			}
			
			TrimEffectTran trimEffectTran = CreateOneTrimEffect(tdBoard[xIndex,yIndex].transform.position.x+1,tdBoard[xIndex,yIndex].transform.position.y+1,697,0,null,false,
			                                                    EditUnityUI.getH(280f),false);
			// On the last column the effect is flipped and re-placed, so it is drawn facing the
			// other way.
			if(xIndex == tdBoardWidth-1){
				trimEffectTran.setFace(true);
				trimEffectTran.justUpdateUv();
				trimEffectTran.transform.position = new Vector3(tdBoard[xIndex,yIndex].transform.position.x+1,trimEffectTran.transform.position.y,trimEffectTran.transform.position.z);
			}
			trimEffectTran.SetChangeImgCd(0.088f);
			
			
			
			nowUserTool = 0;
			updateToolBombShow();
			
			
			
			Td tempTd = tdBoard[xIndex,yIndex];
			if(tempTd.type == 313 || tempTd.type == 312){
				SetEndCondition(5,0);
			}
			if(tempTd.upFloorShowType%1000 == 311 || tempTd.upFloorShowType%1000 == 310 || tempTd.upFloorShowType%1000 == 309){
				SetEndCondition(6,0);
			}
			
			
			tdBoard[xIndex,yIndex] = null;
			myMap.RecycleTd(tempTd);
			trimEffectTran.transform.position = new Vector3(trimEffectTran.transform.position.x,trimEffectTran.transform.position.y,trimEffectTran.transform.position.z-0.1f);
			
			
			userToolNumber[1]--;
			if(userToolNumber[1] <0){
				userToolNumber[1] = 0;
			}
			initToolNumber();
			SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER,userToolNumber);
			PlayAudioAgain(34);
			
			// Records that a deletion happened and when it happened, using Time.time.
			deleteHaveCombox = true;
			deleteHaveComboxTime = Time.time;
			
			
			if(tdBoardFog[xIndex,yIndex] > 0){
				// tdFogShowLists is flat, column-major: with tdBoardHeight 8, cell (2, 3) is entry
				// 2*8+3 = 19.
				TdShow temp = (TdShow)tdFogShowLists[xIndex*tdBoardHeight+yIndex];
				TrimEffectTran fogEffect = CreateOneTrimEffect(temp.transform.position.x, temp.transform.position.y,
				                                                     187, 0, null, false, 3f, true);
				fogEffect.SetChangeImgCd(0.133f);
				
				
				nowUserTool = 0;
				updateToolBombShow();
				
				tdBoardFog[xIndex,yIndex] = 0;
				judgeSetFog();
				
				return true;
			}
			
			return true;
		}else{
			// Any other tool value just deselects the tool and lets the tap go on as normal.
			nowUserTool = 0;
			updateToolBombShow();
			return true;
		}
		
	}
	
	
	/// <summary>
	/// Handles a tap on a tile. It returns true when at least one tile was marked for deletion, and
	/// false when the tap is refused. noNeedCheck skips the fog, layer and availability tests on
	/// the tapped cell.
	/// </summary>
	public bool checkIsCanDelete(int xIndex,int yIndex,bool noNeedCheck = false){
		if(!noNeedCheck){
			
			if(!checkOneIsFine(xIndex,yIndex)){
				return false;
			}
			if(tdBoardFog[xIndex,yIndex]>0){
				return false;
			}
			
			if(tdBoard[xIndex,yIndex].upFloorShowType>0){
				return false;
			}
			
		}
		
		// Clears the haveBlow counters left from the previous move, before line clears and
		// CalHowMuchDelete raise them again for this move.
		for(int i = 0;i<tdBoardWidth;i++){
			for(int j = 0;j<tdBoardHeight;j++){
				if(checkOneJustHave(i,j)){
					tdBoard[i,j].haveBlow = 0;
				}
			}
		}
		
		tdBoard[xIndex,yIndex].setBeCenter(true);
		// Types 314 to 317 map to colours 0 to 3. For example, 316 gives haveChangeType 2, and
		// every uncovered type 2 tile on the board is marked.
		if(tdBoard[xIndex,yIndex].type == 314 ||
		   tdBoard[xIndex,yIndex].type == 315 ||
		   tdBoard[xIndex,yIndex].type == 316 ||
		   tdBoard[xIndex,yIndex].type == 317) {
			int haveChangeType = 0;
			if(tdBoard[xIndex,yIndex].type == 315){
				haveChangeType = 1;
			}else if(tdBoard[xIndex,yIndex].type == 316){
				haveChangeType = 2;
			}else if(tdBoard[xIndex,yIndex].type == 317){
				haveChangeType = 3;
			}
			
			tdBoard[xIndex, yIndex].SetBeDelete(false, false);
			for(int i = 0;i<tdBoardWidth;i++){
				for(int j = 0;j<tdBoardHeight;j++){
					if(doNotHaveTd[i,j] != 0){
						continue;
					}

					if(tdBoard[i,j] != null && tdBoard[i,j].type == haveChangeType && tdBoard[i,j].upFloorShowType==0){
						tdBoard[i,j].SetBeDelete(false,false);
					}
				}
			}
			
		}else if(tdBoard[xIndex,yIndex].type>=50 && tdBoard[xIndex,yIndex].type<=300){
			// Types 50 to 300 refuse the tap. The haveBlow reset and setBeCenter above have
			// already run by then.
			return false;
		}else{
			
			// Flood fill starting from each of the four neighbours that match the tapped type and
			// have no upper layer.
			int haveChangeType = tdBoard[xIndex,yIndex].type;
			tdBoard[xIndex,yIndex].SetBeDelete(false,false);
			
			if(xIndex>0 && checkOneIsFine(xIndex-1,yIndex) && haveChangeType == tdBoard[xIndex-1,yIndex].type && tdBoard[xIndex-1,yIndex].upFloorShowType==0){
				tdBoard[xIndex,yIndex].SetBeDelete(false,false);
				tdBoard[xIndex-1,yIndex].SetBeDelete(false,false);
				loopSetDelete(xIndex,yIndex,xIndex-1,yIndex);
			}
			if(yIndex>0 && checkOneIsFine(xIndex,yIndex-1) && haveChangeType == tdBoard[xIndex,yIndex-1].type && tdBoard[xIndex,yIndex-1].upFloorShowType==0){
				tdBoard[xIndex,yIndex].SetBeDelete(false,false);
				tdBoard[xIndex,yIndex-1].SetBeDelete(false,false);
				loopSetDelete(xIndex,yIndex,xIndex,yIndex-1);
			}
			if(xIndex<tdBoardWidth-1 && checkOneIsFine(xIndex+1,yIndex) && haveChangeType == tdBoard[xIndex+1,yIndex].type && tdBoard[xIndex+1,yIndex].upFloorShowType==0){
				tdBoard[xIndex,yIndex].SetBeDelete(false,false);
				tdBoard[xIndex+1,yIndex].SetBeDelete(false,false);
				loopSetDelete(xIndex,yIndex,xIndex+1,yIndex);
			}
			if(yIndex<tdBoardHeight-1 && checkOneIsFine(xIndex,yIndex+1) && haveChangeType == tdBoard[xIndex,yIndex+1].type && tdBoard[xIndex,yIndex+1].upFloorShowType==0){
				tdBoard[xIndex,yIndex].SetBeDelete(false,false);
				tdBoard[xIndex,yIndex+1].SetBeDelete(false,false);
				loopSetDelete(xIndex,yIndex,xIndex,yIndex+1);
				
			}
			
			
		}
		
		// deleteCount counts every tile on the board flagged isBeDelete, including tiles marked by chained
		// line clears.
		int deleteCount = 0;
		for(int i = 0;i<tdBoardWidth;i++){
			for(int j = 0;j<tdBoardHeight;j++){
				if(doNotHaveTd[i,j] != 0){
					continue;
				}
				if(tdBoard[i, j] != null && tdBoard[i,j].isBeDelete){
					deleteCount ++;
				}
			}
		}
		
		
		if(deleteCount>0){
			
			if(tdBoard[xIndex,yIndex].type < 6){
				
				// The group size decides what the tapped tile turns into, but only when the tapped
				// tile's type is below 6. A count of 7 or more gives type plus 314, 6 gives 163,
				// and 5 gives 161. For example, 6 marked tiles set isChangeType to 163.
				if(deleteCount >= 7){
					tdBoard[xIndex,yIndex].isChangeType = tdBoard[xIndex,yIndex].type + 314;
				}else if(deleteCount >= 6){
					tdBoard[xIndex,yIndex].isChangeType = 163;
				}else if(deleteCount >= 5){
					tdBoard[xIndex,yIndex].isChangeType = 161;
				}
				
			}
			for(int i = 0;i<tdBoardWidth;i++){
				for(int j = 0;j<tdBoardHeight;j++){
					if(doNotHaveTd[i,j] != 0){
						continue;
					}
					// Fires each marked special that has not yet been used. isBeUse stops specials
					// already fired in a chain from firing twice.
					if(tdBoard[i, j] != null && tdBoard[i,j].isBeDelete && tdBoard[i,j].deleteRowOrOther >0 && !tdBoard[i,j].isBeUse){
						loopRowColumnDelete(i,j,tdBoard);
					}
				}
			}
			
			CalHowMuchDelete();
			// Resets both counters after each successful clear.
			lastTempOtherTimes_beDelte = 0;
			lastTempShowVoice_beDelete = 0;
			
			PlayAudioAgain(22);
		}else{
			return false;
		}
		return true;
	}
	
	
	/// <summary>
	/// Counts marked tiles of types 0 to 3 into four colour totals; other types are not counted.
	/// Each marked tile then raises haveBlow on its four neighbours, so a tile next to two cleared
	/// tiles ends with 2. Tiles flagged isKillBySpring skip this neighbour step but are still
	/// counted.
	/// </summary>
	private void CalHowMuchDelete() {
		for(int i = 0;i<tdBoardWidth;i++){
			for(int j = 0;j<tdBoardHeight;j++){
				if(doNotHaveTd[i,j] != 0){
					continue;
				}
				if(tdBoard[i, j] != null && tdBoard[i,j].isBeDelete){
					if(tdBoard[i,j].type == 0){
						count_beDelete_red ++;
					}else if(tdBoard[i,j].type == 1){
						count_beDelete_yellow ++;
					}else if(tdBoard[i,j].type == 2){
						count_beDelete_blue ++;
					}else if(tdBoard[i,j].type == 3){
						count_beDelete_pink ++;
					}
					
					if(tdBoard[i,j].isKillBySpring){
						continue;
					}
					if(checkOneJustHave(i+1,j)){
						tdBoard[i+1,j].haveBlow ++;
					}
					if(checkOneJustHave(i,j+1)){
						tdBoard[i,j+1].haveBlow ++;
					}
					if(checkOneJustHave(i-1,j)){
						tdBoard[i-1,j].haveBlow ++;
					}
					if(checkOneJustHave(i,j-1)){
						tdBoard[i,j-1].haveBlow ++;
					}
					
				}
			}
		}
		
		
		
		CalColorAttackNumber();
		
	}
	
	/// <summary>
	/// Builds a floating number from glyph sprites. allLength is the digit count plus one
	/// leading slot. For 45, the loop leaves temp at 4 with allLength 3. Slot 2 shows 5, slot 1
	/// shows 4, and slot 0 uses parameters 2 and 3 in place of a digit. Each slot is totalWidth/3
	/// wide, and slot 0 is leftmost.
	/// </summary>
	public void CreateAddStarNumber(float x,float y,float z,int number){
		float totalWidth = 1f;
		float totalHeight = 1.3f;
		int allLength = 2;
		int temp = number;
		while(temp>=10){
			allLength ++;
			temp /=10;
		}
		temp = number;
		
		for(int i = allLength-1;i >= 0;i--){
			WordMoney wordMoney = CreateWoldMoneyPre(x-( totalWidth/2 ) +( i+0.5f)*(totalWidth/allLength),y,z,totalWidth/allLength,totalHeight,
			                                         i==0?2:7,i==0?3:temp%10);
			
			wordMoney.transform.parent = monsterBackground.transform;
			wordMoney.setMove(0,2,0.6f);
			
			temp/=10;
		}
	}
	
	
	
	
	/// <summary>
	/// Recursive flood fill over tiles of the same type. (xindexFrom, yindexFrom) is the cell just
	/// left, and it is skipped to avoid stepping straight back. Every other already-visited cell is
	/// stopped only by checkOneIsFine's tests. Types are compared with that previous cell, which
	/// matches the group's type.
	/// </summary>
	public void loopSetDelete(int xindexFrom,int yindexFrom,int xindex,int yindex){
		if(xindex>0){
			if(xindex-1 != xindexFrom || yindex != yindexFrom){
				if(checkOneIsFine(xindex-1,yindex) && tdBoard[xindexFrom,yindexFrom].type == tdBoard[xindex-1,yindex].type && tdBoard[xindex-1,yindex].upFloorShowType==0){
					tdBoard[xindex-1,yindex].SetBeDelete(false,false);
					loopSetDelete(xindex,yindex,xindex-1,yindex);
				}
			}
		}
		if(yindex>0){
			if(xindex != xindexFrom || yindex-1 != yindexFrom){
				if(checkOneIsFine(xindex,yindex-1) && tdBoard[xindexFrom,yindexFrom].type == tdBoard[xindex,yindex-1].type && tdBoard[xindex,yindex-1].upFloorShowType==0){
					tdBoard[xindex,yindex-1].SetBeDelete(false,false);
					loopSetDelete(xindex,yindex,xindex,yindex-1);
				}
			}
		}
		if(xindex<tdBoardWidth-1){
			if(xindex+1 != xindexFrom || yindex != yindexFrom){
				if(checkOneIsFine(xindex+1,yindex) && tdBoard[xindexFrom,yindexFrom].type == tdBoard[xindex+1,yindex].type && tdBoard[xindex+1,yindex].upFloorShowType==0){
					tdBoard[xindex+1,yindex].SetBeDelete(false,false);
					loopSetDelete(xindex,yindex,xindex+1,yindex);
				}
				
			}
		}
		if(yindex<tdBoardHeight-1){
			if(xindex != xindexFrom || yindex+1 != yindexFrom){
				if(checkOneIsFine(xindex,yindex+1) && tdBoard[xindexFrom,yindexFrom].type == tdBoard[xindex,yindex+1].type && tdBoard[xindex,yindex+1].upFloorShowType==0){
					tdBoard[xindex,yindex+1].SetBeDelete(false,false);
					loopSetDelete(xindex,yindex,xindex,yindex+1);
				}
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Tells whether a tile of the given type at (xIndex, yIndex) would line up with two neighbours
	/// of that type, not counting direction notCheckWay. It tries the centred case first, then the
	/// four one-sided cases.
	/// </summary>
	public bool checkIsCanChange(int xIndex,int yIndex,int type,int notCheckWay){
		if(checkHorizontalVerticalWay(xIndex, yIndex, type, notCheckWay)){
			return true;
		}
		for(int i = 0;i<4;i++){
			if(i != notCheckWay){
				if(checkOneWay(xIndex, yIndex, type, i)){
					return true;
				}
			}
		}
		
		return false;
	}
	
	
	
	/// <summary>
	/// Ways 0 to 3 look up, right, down and left at the next two cells. The fixed limits of 2 and 5
	/// keep the probed indices within 0 to 7.
	/// </summary>
	private bool checkOneWay(int xIndex,int yIndex,int type,int way){
		if(way == 0){
			if(yIndex < 2){
				return false;
			}
			if(doNotHaveTd[xIndex,yIndex-1] != 0 || doNotHaveTd[xIndex,yIndex-2] != 0){
				return false;
			}
			if(tdBoard[xIndex,yIndex-1].type != type || tdBoard[xIndex,yIndex-2].type != type){
				return false;
			}
			
		}else if(way == 1){
			if(xIndex > 5){
				return false;
			}
			if(doNotHaveTd[xIndex+1,yIndex] != 0 || doNotHaveTd[xIndex+2,yIndex] != 0){
				return false;
			}
			if(tdBoard[xIndex+1,yIndex].type != type || tdBoard[xIndex+2,yIndex].type != type){
				return false;
			}
			
		}else if(way == 2){
			if(yIndex > 5){
				return false;
			}
			if(doNotHaveTd[xIndex,yIndex+1] != 0 || doNotHaveTd[xIndex,yIndex+2] != 0){
				return false;
			}
			if(tdBoard[xIndex,yIndex+1].type != type || tdBoard[xIndex,yIndex+2].type != type){
				return false;
			}
			
		}else if(way == 3){
			if(xIndex < 2){
				return false;
			}
			if(doNotHaveTd[xIndex-1,yIndex] != 0 || doNotHaveTd[xIndex-2,yIndex] != 0){
				return false;
			}
			if(tdBoard[xIndex-1,yIndex].type != type || tdBoard[xIndex-2,yIndex].type != type){
				return false;
			}
			
		}
		return true;
	}
	
	
	/// <summary>
	/// Checks the tile as the middle of three. When the excluded way is vertical (0 or 2), it
	/// checks the left and right neighbours; otherwise it checks the ones above and below. Index 0
	/// or 7 returns false because one side would be off an 8-cell line.
	/// </summary>
	private bool checkHorizontalVerticalWay(int xIndex,int yIndex,int type,int notThisWay){
		if(notThisWay == 0 || notThisWay == 2){
			if(xIndex == 7 || xIndex == 0){
				return false;
			}
			if(doNotHaveTd[xIndex+1,yIndex] != 0 || doNotHaveTd[xIndex-1,yIndex] != 0){
				return false;
			}
			if(tdBoard[xIndex+1,yIndex].type != type || tdBoard[xIndex-1,yIndex].type != type){
				return false;
			}
			
		}else{
			if(yIndex == 7 || yIndex == 0){
				return false;
			}
			if(doNotHaveTd[xIndex,yIndex+1] != 0 || doNotHaveTd[xIndex,yIndex-1] != 0){
				return false;
			}
			if(tdBoard[xIndex,yIndex+1].type != type || tdBoard[xIndex,yIndex-1].type != type){
				return false;
			}
		}
		return true;
	}
	
	
	
	/// <summary>
	/// Compares horizontal distance only; y and y_2 are not read. The test is strict, so a gap
	/// exactly equal to radii returns false.
	/// </summary>
	public static bool isColliterOn_NotRound(float x,float y,float x_2,float y_2,float radii){
		return Mathf.Abs(x - x_2) < radii;
	}
	
	
	/// <summary>
	/// Circle test on squared distance, which avoids a square root. Touching counts: for a point
	/// 3,4 away with radii 5, 25 &lt;= 25 is true.
	/// </summary>
	public static  bool isColliterOn(float x,float y,float x_2,float y_2,float radii){
		return (x - x_2) * (x - x_2) + (y - y_2) * (y - y_2) <= radii * radii;
	}
	
	
	/// <summary>
	/// Point-in-box test with inclusive edges. sacleX and sacleY are full sizes, so a box of width
	/// 2 at x_2 = 0 accepts x from -1 to 1.
	/// </summary>
	public static bool isAABBIN(float x,float y,float x_2,float y_2,float sacleX,float sacleY){
		if(x < x_2 - sacleX/2 || x > x_2 + sacleX/2){
			return false;
		}
		if(y < y_2 - sacleY/2 || y > y_2 + sacleY/2){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Square version in which radii is the half-size, so it accepts exactly the points within
	/// radii on each axis.
	/// </summary>
	public static bool isAABBIN(float x,float y,float x_2,float y_2,float radii){
		if(x < x_2 - radii || x > x_2 + radii){
			return false;
		}
		if(y < y_2 - radii || y > y_2 + radii){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Accepts the other point only if it lies on one side. For myRoadWay 0, x_2 must exceed x +
	/// 0.5; for any other value, x_2 must be below x - 0.5. Then the inclusive circle test applies.
	/// </summary>
	public static  bool isCooliterOnOneWay(float x,float y,float x_2,float y_2,float radii,int myRoadWay){
		
		if(myRoadWay == 0){
			if((x+0.5f) >= x_2){
				return false;
			}
		}else{
			if((x-0.5f) <= x_2){
				
				return false;
			}
		}
		
		
		return (x - x_2) * (x - x_2) + (y - y_2) * (y - y_2) <= radii * radii;
	}
	
	/// <summary>
	/// True when (my_x, my_y) is strictly closer to (x, y) than the other point; ties return false.
	/// It compares squared distances.
	/// </summary>
	public static bool isNearest(float x,float y,float my_x,float my_y,float other_x,float other_y){
		return (my_x - x)*(my_x - x)+(my_y - y)*(my_y - y) < (other_x - x)*(other_x - x)+(other_y - y)*(other_y - y);
	}
	
	/// <summary>
	/// The int cast drops any fraction of mySqrt's result. For (0, 0) and (3, 4), the squared sum
	/// is 25.
	/// </summary>
	public static int getDistance(int x,int y,int x_2,int y_2){
		return (int)mySqrt((x-x_2)*(x-x_2)+(y-y_2)*(y-y_2));
	}
	
	
	/// <summary>
	/// Squares data count times, giving data raised to 2^count. For example, 3 with count 2 gives 9
	/// and then 81. A count of 0 or less returns data unchanged.
	/// </summary>
	public static float getMultipleFloat(float data,int count){
		
		for(int i = 0;i<count;i++){
			data *= data;
		}
		return data;
	}
	public static float getW_720(float w){ return w * 18f / 720f; }
	public static float getH_1280(float h){ return h * 32f / 1280f; }
	public static float getW(float w){ return w * 18f / 720f; }
	public static float getH(float h){ return h * 32f / 1280f; }
	private void changeZ(Transform trans, float z){ trans.position = new Vector3(trans.position.x, trans.position.y, z); }
	private void changeX(Transform trans, float x){ trans.position = new Vector3(x, trans.position.y, trans.position.z); }
	public static float myAtan_2(float x, float y){ return Mathf.Atan2(y, x); }
	public static float mySqrt(float f){ return Mathf.Sqrt(f); }
	public void nowBuyThing(int type, int number, bool fromEndPanel){
		HT_UI_MAIN.nowBuyThingId = HT_UI_MAIN.BUY_PRODUCT_ID[type];
		HT_UI_MAIN.nowBuyThingNumber = number;
		if (cls == null) {
			cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
		}
		ddd.SetStatic<string>("buyThingId", HT_UI_MAIN.nowBuyThingId);
		ddd.SetStatic<int>("buyThingNumber", number);
		ddd.Call("DoBuyThing");
	}
}
