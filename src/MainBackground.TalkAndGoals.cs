/*
 * Runs the level screen's story and goal layer. showWord pages the talk before and after a level,
 * which is stored in player prefs. judgeSpecialShowWord runs the first-level tutorial, whose
 * typewriter text moves on by tap or by timer. SetAlreadyTalk records which talks a level has
 * already played. Two goal slots keyed by endType are set up by intTheCondition, advanced by
 * SetEndCondition, redrawn by ShowAllContion and scored by GetStar, all sharing endData,
 * endDataTag and endData_2. CalColorAttackNumber turns cleared colour-tile counts into damage for
 * three monsters, and ShowCombox and judgeCombox time the combo readout.
 */
using System;
using UnityEngine;

/**
 * 游戏主界面背景,每一关都会改变这个背景(背景音乐,灰熊动画,然后状态层会改变不同的状态层),主界面的背景,状态栏一直都在不会改变
 * **/
public partial class MainBackground : MonoBehaviour
{
	/// <summary>
	/// Shows one page of the current level's talk on each call. The talk string is a '_'-joined
	/// list of triples (side flag, head type, text), and startTalkIndex_myTalk picks the triple.
	/// startWordInex_myTakl is the offset into that triple's text, so long lines span several
	/// calls. When the talk runs out the box is parked at x=200, and for the end talk ShowEnd is
	/// called.
	/// </summary>
	private void showWord ()
	{
		string nowShowTalk;
		// 0 shows the end talk always; 1 or 2 shows it only when myUi.winState equals that value.
		int isAccordToCondition = 0;//是否需要根据游戏内的状态来显示，为0的话永显
		if (isEndTalk_talk) {
			nowShowTalk = ReadPlayerPrefsStr (KEY_END_TALK + userStr [4], false);		
			string condition = ReadPlayerPrefsStr ("LEVEL_END_TALK_CONTION_" + userStr [4], false);	
			if (condition.Length > 0) {
				isAccordToCondition = int.Parse (condition);
			}
		} else {
			nowShowTalk = ReadPlayerPrefsStr (KEY_START_TALK + userStr [4], false);					
		}
		/**
		 *	出现颠覆可能性的状态的时候，设不设置无所谓，说话结束后反正要判断游戏得胜什么的
		 * **/
		//这里不调用myUi.isWin(),因为此时游戏还没开始不能加判断条件
		if (isEndTalk_talk) {
			// The end talk is skipped without calling ShowEnd when its required win state is not
			// met, so the caller must handle the end screen in that case.
			if (isAccordToCondition == 1 && myUi.winState != 1) {
				//表示已经说完
				isWait_talk = false;
				back_myTalk.transform.position = new Vector3 (200, word_myTalk.transform.position.y, word_myTalk.transform.position.z);		
				//对话框移动到隐藏位置
				return;
			} else if (isAccordToCondition == 2 && myUi.winState != 2) {
																			
				//表示已经说完
				isWait_talk = false;
				back_myTalk.transform.position = new Vector3 (200, word_myTalk.transform.position.y, word_myTalk.transform.position.z);		
				//对话框移动到隐藏位置
				return;
			}
		}
										
		// An empty prefs entry means the level has no talk of this kind, so it counts as already
		// finished.
		if (nowShowTalk.Length < 1) {
			//表示已经说完
			isWait_talk = false;
			back_myTalk.transform.position = new Vector3 (200, word_myTalk.transform.position.y, word_myTalk.transform.position.z);		
			//对话框移动到隐藏位置
			if (isEndTalk_talk) {
				//至此结束说话页面
				ShowEnd ();
			}				
			return;
		}
					
		// The box is still sliding in from ±18 towards 0, so the page is not advanced until it
		// settles at 0 or is parked at 200.
		if (back_myTalk.transform.position.x != 0 && back_myTalk.transform.position.x != 200) {
			return;
		}
					
		string[] nowShowTalkArray = nowShowTalk.Split ('_');
		// Triple n needs indexes 3n to 3n+2. For example, with 6 parts, triple 1 (index 5) exists
		// and triple 2 (index 8) does not, so the talk ends there.
		if (nowShowTalkArray.Length <= startTalkIndex_myTalk * 3 + 2) {
			//表示已经说完
			isWait_talk = false;
			back_myTalk.transform.position = new Vector3 (200, back_myTalk.transform.position.y, back_myTalk.transform.position.z);		
			//对话框移动到隐藏位置
			if (isEndTalk_talk) {
				//至此结束说话页面
				ShowEnd ();
			}				
			return;
		}
		//需要开始说第几段话
		string nowShowWorld = string.Empty;
		bool isLeftSay = false;
		// Any nonzero side flag puts the speaker on the left.
		if (int.Parse (nowShowTalkArray [startTalkIndex_myTalk * 3]) != 0) {
			//是在左边的人物
			isLeftSay = true;
		}
		// An offset of 0 means a new triple starts, so the head sprite and the box side are set up
		// only once per triple, not for its later pages.
		if (startWordInex_myTakl <= 0) {
			//表示这个对话需要重新开始初始化了
			int type = int.Parse (nowShowTalkArray [startTalkIndex_myTalk * 3 + 1]);
			// Head codes above 8 are shifted by 3 before the base 120 is added. For example, code
			// 3 becomes 123 and code 9 becomes 132.
			if (type > 8) {
				type += 3;
			}
			type += 120;
			headShow_myTalk.setType (type);
			// The box starts at ±18 and is sent to x=0 below. This makes the settle check above
			// hold off the next page until the slide ends.
			if (!isLeftSay) {
				back_myTalk.transform.position = new Vector3 (-18f, back_myTalk.transform.position.y, back_myTalk.transform.position.z);						
				headShow_myTalk.transform.position = new Vector3 (-23.75f, headShow_myTalk.transform.position.y, headShow_myTalk.transform.position.z);						
				word_myTalk.transform.position = new Vector3 (-20.5f, word_myTalk.transform.position.y, word_myTalk.transform.position.z);						
				//设置头像方向面朝右
				back_myTalk.SetFaceLeft (false);
				headShow_myTalk.SetFaceLeft (false);
								
				// The small continue arrow sits 7 units to the side of the box, mirrored with the
				// speaker's side.
				continue_myTalk.transform.position = new Vector3 (back_myTalk.transform.position.x + 7f, continue_myTalk.transform.position.y, continue_myTalk.transform.position.z);
			} else {
				back_myTalk.transform.position = new Vector3 (18f, back_myTalk.transform.position.y, back_myTalk.transform.position.z);						
				headShow_myTalk.transform.position = new Vector3 (23.75f, headShow_myTalk.transform.position.y, headShow_myTalk.transform.position.z);	
				word_myTalk.transform.position = new Vector3 (11.5f, word_myTalk.transform.position.y, word_myTalk.transform.position.z);						
				//设置头像方向面朝左
				back_myTalk.SetFaceLeft (true);
				headShow_myTalk.SetFaceLeft (true);
				//修改底部小箭头的位置
				continue_myTalk.transform.position = new Vector3 (back_myTalk.transform.position.x - 7f, continue_myTalk.transform.position.y, continue_myTalk.transform.position.z);						
			}
			//需要移动到的位置
			back_myTalk.SetMoveToWhere (0, back_myTalk.transform.position.y, 0.5f, false);
		}
				
		//每次说话最多24字，每行8字
		if (nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Length > HT_UI_MAIN.wordLength_16 + startWordInex_myTakl) {
			// Text longer than wordLength_16 past the offset gets three lines of up to
			// wordLength_8 characters. The first line is indented for a left speaker and the last
			// for a right one. The third line is clamped with Mathf.Min so Substring stays in
			// range.
			nowShowWorld = (isLeftSay ? "      " : string.Empty) + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (0 + startWordInex_myTakl, HT_UI_MAIN.wordLength_8) + "\r\n" +
				"   " + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (HT_UI_MAIN.wordLength_8 + startWordInex_myTakl, HT_UI_MAIN.wordLength_8) + "\r\n" +
				(!isLeftSay ? "      " : string.Empty) + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (HT_UI_MAIN.wordLength_16 + startWordInex_myTakl, Mathf.Min (nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Length - (HT_UI_MAIN.wordLength_16 + startWordInex_myTakl), HT_UI_MAIN.wordLength_8));
		} else if (nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Length > HT_UI_MAIN.wordLength_8 + startWordInex_myTakl) {
			// Text longer than wordLength_8 past the offset gets two lines. The second line takes
			// the rest of the text.
			nowShowWorld = (isLeftSay ? "      " : string.Empty) + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (0 + startWordInex_myTakl, HT_UI_MAIN.wordLength_8) + "\r\n" +
				"   " + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (HT_UI_MAIN.wordLength_8 + startWordInex_myTakl);
		} else {
			nowShowWorld = (isLeftSay ? "      " : string.Empty) + nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Substring (0 + startWordInex_myTakl);
		}
		// If more than wordLength_24 characters remain past the offset, the offset moves on one
		// page. Otherwise the next call starts the next triple from offset 0.
		if (nowShowTalkArray [startTalkIndex_myTalk * 3 + 2].Length > HT_UI_MAIN.wordLength_24 + startWordInex_myTakl) {
			//表示还需要重现初始化
			startWordInex_myTakl += HT_UI_MAIN.wordLength_24;					
		} else {
			//需要显示下一段话
			startWordInex_myTakl = 0;
			startTalkIndex_myTalk++;
		}
		word_myTalk.text = nowShowWorld;		
	}
	
	/// <summary>
	/// Marks the current level's start talk (type 0) or end talk (any other type) as played. The
	/// start flag lives in the ones digit of levelAlreadyTalk and the end flag in the tens digit.
	/// For example, 0 goes to 1 on start, and then to 11 on end.
	/// </summary>
	public void SetAlreadyTalk (int type)
	{
		// A negative level index skips recording.
		if (userStr [4] >= 0) {
			if (type == 0) {
				//开始的时候
				if (levelAlreadyTalk [userStr [4]] % 10 < 1) {
					// This only goes from ones digit 0 to 1, so repeated calls don't stack, and
					// prefs are written only when the value changes.
					levelAlreadyTalk [userStr [4]]++;
					SaveAllArrayJustPrefs (KEY_LEVEL_ALREADY_TALK, levelAlreadyTalk);
				}
			} else {
				//结束的时候
				if (levelAlreadyTalk [userStr [4]] < 10) {
					// Adds 10 only while the tens digit is still 0. A value of 1 (start played)
					// becomes 11.
					levelAlreadyTalk [userStr [4]] += 10;
					SaveAllArrayJustPrefs (KEY_LEVEL_ALREADY_TALK, levelAlreadyTalk);
				}
			}
		}
	}
	
	//当开始的时候显示特殊提示时，调用这个来控制
	private void judgeSpecialShowWord ()
	{
		//调用这个后，显示新手引导的提示话
		//在这个里面屏蔽掉所有提示和对话
		if (isHaveSpecialShow_main && startShowSpecialWord_main) {
			// This tap flag is rebuilt every frame. It is true only on the frame the button or
			// finger is released.
			isPushButton = false;
			if (isWindows) {
				if (Input.GetMouseButton (0)) {
					//按下去
					if (oldTouchOk) {
						// oldTouchOk was set last frame too, so this is a held press rather than a
						// new one.
						lastIsTouch = true;
					}
					oldTouchOk = true;
					oldTouchx = Input.mousePosition.x;
					oldTouchy = Input.mousePosition.y;								
					isMoved = false;
				} else if (Input.GetMouseButtonUp (0)) {
					isPushButton = true;
					oldTouchOk = false;	
					lastIsTouch = false;
				} else {
					oldTouchOk = false;
					lastIsTouch = false;
				}
			} else {
				// With no touches, a release is reported only if a touch was down the frame
				// before. A count of two or more touches leaves all state unchanged.
				if (Input.touchCount == 0) {
					if (oldTouchOk) {
						isPushButton = true;
					}
					oldTouchOk = false;	
					lastIsTouch = false;
				} else if (Input.touchCount == 1) {
					if (oldTouchOk) {
						lastIsTouch = true;
					}
					oldTouchOk = true;
					oldTouchx = Input.touches [0].position.x;
					oldTouchy = Input.touches [0].position.y;
					//按下去
					isMoved = false;	
				}
			}
			//进行判定
			if (isPushButton) {
				//表示点击了一下
				if (wordIndex_main == 0) {
					// A tap while the line is still typing shows it whole at once and adds a 1 s
					// pause. A tap after it is whole moves on to the next stage. Text longer than
					// 20 characters is broken after character 20.
					if (nowShowWordCount_main < Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						heiUp_main.transform.position = new Vector3 (0, 24f - getH_1280 (285f), heiUp_main.transform.position.z);
						string wordToShow = Word.PET_FIRST_LEVEL_WORD [wordIndex_main];
						if (wordToShow.Length > 20) {
							wordToShow = wordToShow.Substring (0, 20) + "\r\n" + wordToShow.Substring (20);
						}
						word_main.text = wordToShow;
						nowShowWordCount_main = Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length;
						lastShowWordTime_main = Time.time + 1f;
					} else {
						// Stage 0 ends by sliding the lower panel to its row and clearing the text
						// for stage 1.
						heiDown_main.SetMoveToWhere (0, 24f - getH_1280 (830f), 0.7f, false);
						nowShowWordCount_main = 0;
						wordIndex_main++;
						word_main.text = string.Empty;
						lastShowWordTime_main = Time.time;
					}
				} else if (wordIndex_main == 1) {
					if (nowShowWordCount_main < Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						// The slide is cancelled before snapping to x=0, so a tap mid-slide
						// doesn't leave a pending move.
						heiDown_main.clearMoveTo ();
						heiDown_main.transform.position = new Vector3 (0, heiDown_main.transform.position.y, heiDown_main.transform.position.z);
						string wordToShow = Word.PET_FIRST_LEVEL_WORD [wordIndex_main];
						if (wordToShow.Length > 20) {
							wordToShow = wordToShow.Substring (0, 20) + "\r\n" + wordToShow.Substring (20);
						}
						word_main.text = wordToShow;
						nowShowWordCount_main = Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length;
						lastShowWordTime_main = Time.time + 1f;
					} else {
						// Between stages 1 and 2 both panels get new sprite types. The upper one
						// restarts at x=-18 and slides in, and the lower one is parked at x=18
						// until stage 2 ends.
						heiUp_main.setType (117);
						heiUp_main.transform.position = new Vector3 (-18f, 24f - getH_1280 (285f), -38.6f);
						heiUp_main.SetMoveToWhere (0, 24f - getH_1280 (285f), 0.7f, false);
						heiDown_main.setType (118);
						heiDown_main.transform.position = new Vector3 (18f, 24f - getH_1280 (830f), -38.6f);
						wordIndex_main++;
						word_main.text = string.Empty;
						nowShowWordCount_main = 0;
						//准备下一段文字
						lastShowWordTime_main = Time.time + 1f;
					}
				} else if (wordIndex_main == 2) {
					if (nowShowWordCount_main < Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						heiUp_main.clearMoveTo ();
						heiUp_main.transform.position = new Vector3 (0, heiUp_main.transform.position.y, heiUp_main.transform.position.z);
						string wordToShow = Word.PET_FIRST_LEVEL_WORD [wordIndex_main];
						if (wordToShow.Length > 20) {
							wordToShow = wordToShow.Substring (0, 20) + "\r\n" + wordToShow.Substring (20);
						}
						word_main.text = wordToShow;
						nowShowWordCount_main = Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length;
						lastShowWordTime_main = Time.time + 1f;
					} else {
						heiDown_main.SetMoveToWhere (0, 24f - getH_1280 (830f), 0.7f, false);
						lastShowWordTime_main = Time.time + 1f;
						nowShowWordCount_main = 0;
						wordIndex_main++;
						word_main.text = string.Empty;
					}
				} else if (wordIndex_main == 3) {
					if (nowShowWordCount_main < Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						heiDown_main.clearMoveTo ();
						heiDown_main.transform.position = new Vector3 (0, heiDown_main.transform.position.y, heiDown_main.transform.position.z);
						string wordToShow = Word.PET_FIRST_LEVEL_WORD [wordIndex_main];
						if (wordToShow.Length > 20) {
							wordToShow = wordToShow.Substring (0, 20) + "\r\n" + wordToShow.Substring (20);
						}
						word_main.text = wordToShow;
						nowShowWordCount_main = Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length;
						lastShowWordTime_main = Time.time + 1f;
					} else {
						//结束了
						heiBack_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						heiUp_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						heiDown_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						isHaveSpecialShow_main = false;				
						isWait_main = false;
					}
				}
			}
			// Typewriter tick, once every showWordCd_main seconds: show the first
			// nowShowWordCount_main characters, then add one. Once the count passes the length,
			// the next tick is pushed 2 s out, and the tick after that takes the same stage step
			// as a tap. For a 30-character line, the stage advances on the tick after the count
			// reaches 31.
			if (Time.time > lastShowWordTime_main + showWordCd_main) {
				lastShowWordTime_main = Time.time;
				string wordShowNow = Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Substring (0, Mathf.Min (nowShowWordCount_main, Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length));
				if (wordShowNow.Length > 20) {
					wordShowNow = wordShowNow.Substring (0, 20) + "\r\n" + wordShowNow.Substring (20);
				}
				word_main.text = wordShowNow;
				if (wordIndex_main == 0) {
					if (nowShowWordCount_main <= Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						nowShowWordCount_main += 1;
						if (nowShowWordCount_main > Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
							lastShowWordTime_main = Time.time + 2f;
						}
					} else {
						heiDown_main.SetMoveToWhere (0, 24f - getH_1280 (830f), 0.7f, false);
						lastShowWordTime_main = Time.time + 1f;
						nowShowWordCount_main = 0;
						wordIndex_main++;
						word_main.text = string.Empty;
					}
				} else if (wordIndex_main == 1) {
					if (nowShowWordCount_main <= Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						nowShowWordCount_main += 1;
						if (nowShowWordCount_main > Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
							lastShowWordTime_main = Time.time + 2f;
						}
					} else {
						heiUp_main.setType (117);
						heiUp_main.transform.position = new Vector3 (-18f, 24f - getH_1280 (285f), -38.6f);
						heiUp_main.SetMoveToWhere (0, 24f - getH_1280 (285f), 0.7f, false);
						
						heiDown_main.setType (118);
						heiDown_main.transform.position = new Vector3 (18f, 24f - getH_1280 (830f), -38.6f);				
						wordIndex_main++;
						word_main.text = string.Empty;
						nowShowWordCount_main = 0;
						//准备下一段文字
						lastShowWordTime_main = Time.time + 1f;
					}
				} else if (wordIndex_main == 2) {
					if (nowShowWordCount_main <= Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						nowShowWordCount_main += 1;
						if (nowShowWordCount_main > Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
							lastShowWordTime_main = Time.time + 2f;
						}						
					} else {
						heiDown_main.SetMoveToWhere (0, 24f - getH_1280 (830f), 0.7f, false);
						lastShowWordTime_main = Time.time + 1f;
						nowShowWordCount_main = 0;
						wordIndex_main++;
						word_main.text = string.Empty;
					}
				} else if (wordIndex_main == 3) {
					if (nowShowWordCount_main <= Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
						nowShowWordCount_main += 1;
						if (nowShowWordCount_main > Word.PET_FIRST_LEVEL_WORD [wordIndex_main].Length) {
							lastShowWordTime_main = Time.time + 2f;
						}
					} else {
						//结束了
						heiBack_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						heiUp_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						heiDown_main.transform.position = new Vector3 (300, 0, heiBack_main.transform.position.z);
						isHaveSpecialShow_main = false;				
						isWait_main = false;
					}
				}
			}
		}		
	}	
	
	private void initToolNumber ()
	{
		// Copies the four tool counts in userToolNumber into their number displays.
		for (int i = 0; i < 4; i++) {
			toolsNumber [i].SetNumber (userToolNumber [i], false);		
		}		
	}
	
	//初始化过关条件
	private void intTheCondition ()
	{
		// Sets up the two goal slots. endType 0 means the slot is unused, so its background is
		// hidden. Otherwise the icon and the label sprite are looked up through endLogKey and
		// endWordShowKey.
		for (int i = 0; i < 2; i++) {		
			if (endType [i] == 0) {
				background_condition [i].gameObject.SetActive (false);		
			} else {
				log_condition [i].setType (endLogKey [endType [i]]);			
				showLog_cover_new [i].setType (endLogKey [endType [i]]);			
				showCondition_cover_new [i].setType (endWordShowKey [endType [i]]);
				// The label's target size is the width (column 2 minus 0) and height (column 3
				// minus 1) of its image in UIMainShow.imgUv. Multiplying by localScale/lossyScale
				// cancels the parent's scale, so the world size matches the image.
				showCondition_cover_new [i].transform.localScale = new Vector3 (getW_720 (UIMainShow.imgUv [endWordShowKey [endType [i]], 0, 2] - UIMainShow.imgUv [endWordShowKey [endType [i]], 0, 0]) * showCondition_cover_new [i].transform.localScale.x / showCondition_cover_new [i].transform.lossyScale.x,
						getW_720 (UIMainShow.imgUv [endWordShowKey [endType [i]], 0, 3] - UIMainShow.imgUv [endWordShowKey [endType [i]], 0, 1]) * showCondition_cover_new [i].transform.localScale.y / showCondition_cover_new [i].transform.lossyScale.y, showCondition_cover_new [i].transform.localScale.z);
				// Icons for goal types 5 and up, except type 6, are drawn at 0.65 scale.
				if (endType [i] >= 5 && endType [i] != 6) {
					showLog_cover_new [i].transform.localScale = new Vector3 (0.65f, 0.65f, 1);
					log_condition [i].transform.localScale = new Vector3 (0.65f, 0.65f, 1);
				} else {
					showLog_cover_new [i].transform.localScale = new Vector3 (1f, 1f, 1);
					log_condition [i].transform.localScale = new Vector3 (1f, 1f, 1);		
				}			
			}
			// Type 1 is the timed goal. It uses the minute/second displays instead of the number,
			// and the start time is stored in endData_2 for this slot.
			if (endType [i] == 1) {
				number_condition [i].setActive (false);//时间显示从number下面抽出来了
				endData_2 [i] = (int)Time.time;
			} else {
				time_condition [i].setActive (false);	
				time_condition [i + 2].setActive (false);
				time_condition [i + 4].setActive (false);
			}
		}		
		// Draws the initial numbers and star states for both slots.
		ShowAllContion ();	
	}
	
	/*
	 * 结束，根据达成的过关条件得出星星数量
	 * */
	public int GetStar ()
	{
		// Counts the goal slots whose condition is met, so the result is 0 to 2. Type 2 is met
		// while endData stays at or below endDataTag. Type 1 is met while time remains. Every
		// other known type is met once endData reaches endDataTag. For example, types {2,3} with
		// data {12,4} and targets {15,5} give 1 star. Type 0 and unknown types never score.
		int showStar = 0;
		for (int i = 0; i < 2; i++) {
			if (endType [i] == 2) {
				if (endData [i] <= endDataTag [i]) {
					showStar++;
				}
			} else if (endType [i] == 3) {
				if (endData [i] >= endDataTag [i]) {
					showStar++;
				}
			} else if (endType [i] == 8 || endType [i] == 9 || endType [i] == 10 || endType [i] == END_STAR_TYPE_DELETE_HEART || endType [i] == END_STAR_TYPE_DELETE_LAN
					|| endType [i] == END_STAR_TYPE_DELETE_LV || endType [i] == END_STAR_TYPE_DELETE_HONG || endType [i] == END_STAR_TYPE_DELETE_BAI) {
				if (endData [i] >= endDataTag [i]) {
					showStar++;
				}
			} else if (endType [i] == 5) {
				if (endData [i] >= endDataTag [i]) {
					showStar++;
				}
			} else if (endType [i] == 6) {
				if (endData [i] >= endDataTag [i]) {
					showStar++;
				}
			} else if (endType [i] == 1) {
				if (endDataTag [i] - userTime > 0) {
					showStar++;
				}
			} else if (endType [i] == 7) {//数字左上为字母方块存活
				if (endData [i] >= endDataTag [i]) {
					showStar++;
				}
			}
		}	
		return showStar;
	}
	
	private void ShowCombox (int times)
	{
		// Records when the combo was shown, so judgeCombox can hide it 2 s later. The value shown
		// is the combo times 20, so a 3-combo shows 60.
		comboxShowTimes = Time.time;
		comboxShowMostNumber = times;
		comboxPercent.SetNumber (times * 20, false);
	}
	
	//判断combox是否显示
	public void judgeCombox ()
	{
		// -1 means nothing is showing. Resetting to -1 makes the hide happen only once per
		// ShowCombox.
		if (comboxShowTimes >= 0 && Time.time > comboxShowTimes + 2f) {
			comboxShow.gameObject.SetActive (false);
			comboxShowTimes = -1;
		}	
	}
	
	/// <summary>
	/// Spawns a copy of textPrefab at (x, y, z) with the prefab's rotation, and sets its x/y scale
	/// (keeping z), RGB colour and text. The caller gets the new object and is responsible for it.
	/// </summary>
	public GameObject AddTextPrefab (float x, float y, float z, float scaleX, float scaleY, string text, float colorR, float colorG, float colorB)
	{
		Vector3 pos = new Vector3 (x, y, z);
		GameObject go = (GameObject)GameObject.Instantiate (textPrefab, pos, textPrefab.transform.rotation);
		go.transform.localScale = new Vector3 (scaleX, scaleY, go.transform.localScale.z);
		TextMesh tm = go.GetComponent<TextMesh> ();
		tm.color = new Color (colorR, colorG, colorB);
		tm.text = text;	
		return go;
	}
	
	/// <summary>
	/// Reports one game event to the goal slots, then redraws them. Type 4 is a colour-tile clear:
	/// someData is mapped through tdShowKeyTo into the deletion goal types (tdShowKeyTo[someData] +
	/// 8). Every slot whose endType matches counts the event, so two slots with the same type both
	/// advance.
	/// </summary>
	public void SetEndCondition (int endTypeType, int someData)
	{
		if (endTypeType == 4) {
			endTypeType = tdShowKeyTo [someData] + 8;
		}
			
		for (int i = 0; i < 2; i++) {
			if (endType [i] == endTypeType) {
				if (endTypeType == 2) {
					endData [i] += 1;
				} else if (endTypeType == 3) {
					// Type 3 counts at most once while isInOneRound is set, and only when someData
					// reaches this slot's endData_2 threshold.
					if (!isInOneRound && someData >= endData_2 [i]) {
						endData [i]++;
						isInOneRound = true;
					}
				} else if (endTypeType == 8 || endTypeType == 9 || endTypeType == 10 || endTypeType == END_STAR_TYPE_DELETE_HEART || endTypeType == END_STAR_TYPE_DELETE_LAN
						|| endTypeType == END_STAR_TYPE_DELETE_LV || endTypeType == END_STAR_TYPE_DELETE_HONG || endTypeType == END_STAR_TYPE_DELETE_BAI) {
					endData [i] += 1;
				} else if (endTypeType == 5) {
					endData [i] += 1;
				} else if (endTypeType == 6) {
					endData [i] += 1;
				} else if (endTypeType == 7) {//数字左上为字母方块存活持续时间
					endData [i] += 1;
				}  
			}
			
		}
		// The redraw also plays the star effect if this event completed a goal.
		ShowAllContion ();		
	}
					
	//显示星星
	private void ShowAllContion ()
	{
		// Refreshes each slot's remaining count and star sprite. The sprite is type 8 when the
		// goal is met and 75 otherwise, except type 2, which turns 75 only after endData exceeds
		// the target. Remaining counts are clamped at 0.
		for (int i = 0; i < 2; i++) {
			bool isFinish = false;
			if (endType [i] == 2) {
				number_condition [i].SetNumber (endDataTag [i] - endData [i] < 0 ? 0 : endDataTag [i] - endData [i], false);
				if (endData [i] > endDataTag [i]) {
					star_condition [i].setType (75);
				} else {
					star_condition [i].setType (8);
				}
			} else if (endType [i] == 3) {
				// For type 3 the number shown is the threshold stored in endData_2, not a
				// remaining count.
				number_condition [i].SetNumber (endData_2 [i], false);
				if (endData [i] >= endDataTag [i]) {
					// The effect fires only on the change into type 8, so later redraws of a
					// completed goal don't replay it.
					if (star_condition [i].type != 8) {
						isFinish = true;
					}
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
			} else if (endType [i] == 8 || endType [i] == 9 || endType [i] == 10 || endType [i] == END_STAR_TYPE_DELETE_HEART || endType [i] == END_STAR_TYPE_DELETE_LAN
					|| endType [i] == END_STAR_TYPE_DELETE_LV || endType [i] == END_STAR_TYPE_DELETE_HONG || endType [i] == END_STAR_TYPE_DELETE_BAI) {
				number_condition [i].SetNumber (endDataTag [i] - endData [i] < 0 ? 0 : endDataTag [i] - endData [i], false);
				if (endData [i] >= endDataTag [i]) {
					if (star_condition [i].type != 8) {
						isFinish = true;
					}
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
			} else if (endType [i] == 5) {
				number_condition [i].SetNumber (endDataTag [i] - endData [i] < 0 ? 0 : endDataTag [i] - endData [i], false);
				if (endData [i] >= endDataTag [i]) {
					if (star_condition [i].type != 8) {
						isFinish = true;
					}
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
			} else if (endType [i] == 6) {
				number_condition [i].SetNumber (endDataTag [i] - endData [i] < 0 ? 0 : endDataTag [i] - endData [i], false);
				if (endData [i] >= endDataTag [i]) {
					if (star_condition [i].type != 8) {
						isFinish = true;
					}
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
			} else if (endType [i] == 1) {
				if (endDataTag [i] - userTime > 0) {
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
				// Remaining time is split into minutes and seconds and clamped at 0. For example,
				// 125 left shows 2 and 5.
				time_condition [i].SetNumber ((int)((endDataTag [i] - userTime < 0 ? 0 : endDataTag [i] - userTime) / 60), false);
				time_condition [i + 2].SetNumber ((int)((endDataTag [i] - userTime < 0 ? 0 : endDataTag [i] - userTime) % 60), false);
			} else if (endType [i] == 7) {//数字左上为字母方块存活
				number_condition [i].SetNumber (endDataTag [i] - endData [i] < 0 ? 0 : endDataTag [i] - endData [i], false);
				if (endData [i] >= endDataTag [i]) {
					if (star_condition [i].type != 8) {
						isFinish = true;
					}
					star_condition [i].setType (8);
				} else {
					star_condition [i].setType (75);
				}
			}
			if (isFinish) {
				//----播放粒子效果
				TrimEffectTran showTrimNew = CreateOneTrimEffect (star_condition [i].transform.position.x, star_condition [i].transform.position.y, 797, 0, null, false, getH_1280 (38f), false);
				showTrimNew.SetChangeImgCd (0.088f);
				PlayAudio (15);
			}
		}
	}
	
	/**
	 * 每次爆炸后计算造成的伤害
	 * */
	private void CalColorAttackNumber ()
	{
		// The old shown values become the start point of the damage number count-up.
		for (int i = 0; i < 3; i++) {
			attackNumberShowStartNumber [i] = attackNumberForShow [i];
		}
		// Multiplier for colours 0 to 2 (red, yellow, blue feed monsters 1 to 3). It is 0 if no
		// tiles of that colour were cleared. Otherwise it is (1 + random 0 to
		// 10 over 100), times 1.4 on a 1-in-100 roll, times (1 + 0.1 per
		// tile), times (1 + 0.2 per otherAddTimes_beDelete). For example, 5 red tiles with 1
		// extra, no random bonus and no roll gives 1 × 1.5 × 1.2 = 1.8.
		attackNumber [0] = (count_beDelete_red > 0 ? 1 : 0) * ((UnityEngine.Random.Range (0, 11) / 100f + 1) * (UnityEngine.Random.Range (0, 100) == 0 ? 1.4f : 1) * (1 + count_beDelete_red * 0.1f) * (1 + otherAddTimes_beDelete * 0.2f));
		attackNumber [1] = (count_beDelete_yellow > 0 ? 1 : 0) * ((UnityEngine.Random.Range (0, 11) / 100f + 1) * (UnityEngine.Random.Range (0, 100) == 0 ? 1.4f : 1) * (1 + count_beDelete_yellow * 0.1f) * (1 + otherAddTimes_beDelete * 0.2f));
		attackNumber [2] = (count_beDelete_blue > 0 ? 1 : 0) * ((UnityEngine.Random.Range (0, 11) / 100f + 1) * (UnityEngine.Random.Range (0, 100) == 0 ? 1.4f : 1) * (1 + count_beDelete_blue * 0.1f) * (1 + otherAddTimes_beDelete * 0.2f));
		// Pink uses a flat rate with no random part: 0.1 for the first tile plus 0.05 for each
		// further tile. 3 pink with no extras gives 0.2. This value is not turned into a shown
		// number here.
		attackNumber [3] = (count_beDelete_pink > 0 ? 1 : 0) * ((0.1f + (count_beDelete_pink - 1) * 0.05f) * (1 + otherAddTimes_beDelete * 0.2f));
		// Shown damage is the monster's attackNumber times the multiplier, truncated to int, so
		// 100 × 1.8 shows 180. A missing or dead monster zeroes both values.
		if (skillMonster_1 != null && !skillMonster_1.isDead ()) {
			attackNumberForShow [0] = (int)(skillMonster_1.attackNumber * attackNumber [0]);
		} else {
			attackNumber [0] = 0;
			attackNumberForShow [0] = 0;
		}
		if (skillMonster_2 != null && !skillMonster_2.isDead ()) {
			attackNumberForShow [1] = (int)(skillMonster_2.attackNumber * attackNumber [1]);
		} else {
			attackNumber [1] = 0;
			attackNumberForShow [1] = 0;
		}
		if (skillMonster_3 != null && !skillMonster_3.isDead ()) {
			attackNumberForShow [2] = (int)(skillMonster_3.attackNumber * attackNumber [2]);
		} else {
			attackNumber [2] = 0;
			attackNumberForShow [2] = 0;
		}
		// A positive number is moved onto its monster and parented to it so it follows the
		// monster. A zero number is hidden.
		if (attackNumberForShow [0] > 0) {
			if (skillMonster_1 != null) {
				attackNumberShows [0].ChangePosition (skillMonster_1.transform.position.x, skillMonster_1.transform.position.y);
				attackNumberShows [0].SetParent (skillMonster_1.transform);
			}
		} else {
			attackNumberShows [0].setActive (false);
		}
		if (attackNumberForShow [1] > 0) {
			if (skillMonster_2 != null) {
				attackNumberShows [1].ChangePosition (skillMonster_2.transform.position.x, skillMonster_2.transform.position.y);
				attackNumberShows [1].SetParent (skillMonster_2.transform);
			}
		} else {
			attackNumberShows [1].setActive (false);
		}
		if (attackNumberForShow [2] > 0) {
			if (skillMonster_3 != null) {
				attackNumberShows [2].ChangePosition (skillMonster_3.transform.position.x, skillMonster_3.transform.position.y);
				attackNumberShows [2].SetParent (skillMonster_3.transform);
			}
		} else {
			attackNumberShows [2].setActive (false);
		}
		// Damage numbers stay up for 1 s from this call.
		attackNumberShowEndTime = Time.time + 1f;
	}														
						
}
