/*
 * Runs the scripted tutorial, stamina regeneration, level-map display, cloud recycling and pet
 * detail panel for the main UI. The tutorial moves forward when OneDoOver increments the step
 * counter userStr[6] and calls doNextTeach. Each step then either opens a talk bubble through
 * nowTalk, or raises one control with MustCheck and records it as the only touch target with
 * SetJustCanTouchTeach. SetZBack puts raised controls back at their saved z before the next step
 * runs. Stamina is timed in seconds since 1900-01-01 against lastGetPowerTime: judgePower adds
 * whole periods and caps at 10, and SaveBackGetPowerTime moves the stored timestamp forward by the
 * periods used, so partial progress carries over.
 */
using UnityEngine;

public partial class HT_UI_MAIN : MonoBehaviour 
{
    private void setBackgroundMusic(bool isPlay)
    {
        if(isPlay) 
        {
            myBack.Play();
        } 
        else 
        {
            myBack.Stop();
        }
    }


    /// <summary>
    /// Runs the tutorial step chosen by userStr[6]; values outside 1 to 37 do nothing. Talk steps
    /// set the talk index and canTouchType_teach 8, show the full cover and draw the first page.
    /// Highlight steps raise one control and make it the touch target. Steps that only set
    /// isDoNext_teach or petHaveToMove_teach leave the next advance to other code reading those
    /// flags.
    /// </summary>
    private void doNextTeach()
    {
        if(userStr[6] == 1) 
        {
            startTalkIndex_myTalk = 13;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 2) 
        {
            // Resets the stored last-used pet entry to three -1 slots before the first level
            // button is highlighted.
            string lastEnterPetStr_1 = "-1_-1_-1";
            MainBackground.WriteJustPrefsStr(KEY_PET_LAST_USE,lastEnterPetStr_1);
            MustCheck((UIShow)levelShowLists[0]);
            SetJustCanTouchTeach(((UIShow)levelShowLists[0]).transform);
        } 
        else if(userStr[6] == 3) 
        {
            startTalkIndex_myTalk = 14;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 4) 
        {
            MustCheck(petBottomButton_1_fightBefore);
            SetJustCanTouchTeach(petBottomButton_1_fightBefore.transform);
        } 
        else if(userStr[6] == 5) 
        {
            startTalkIndex_myTalk = 15;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 6) 
        {
            MustCheck(petButton_1_fightBefore);
            SetJustCanTouchTeach(petButton_1_fightBefore.transform);
        } 
        else if(userStr[6] == 7) 
        {
            startTalkIndex_myTalk = 16;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 8) 
        {
            MustCheck(petBottomButton_1_fightBefore);
            SetJustCanTouchTeach(petBottomButton_1_fightBefore.transform);
        } 
        else if(userStr[6] == 9) 
        {
            MustCheck(petBottomButton_2_fightBefore);
            SetJustCanTouchTeach(petBottomButton_2_fightBefore.transform);
        } 
        else if(userStr[6] == 10) 
        {
            MustCheck(startFight_fightBefore);
            SetJustCanTouchTeach(startFight_fightBefore.transform);
            // With this flag set, the next OneDoOver only increments the counter and clears the
            // flag, so that call does not dispatch step 11.
            notDoNextIndex_teach = true;
        } 
        else if(userStr[6] == 11) 
        {
            startTalkIndex_myTalk = 17;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
            // SetPetInfoShow treats a petUnlock value of 0 as locked and gives the pet's level and
            // skill buttons funType 0.
            petUnlock[3] = 0;
        } 
        else if(userStr[6] == 12) 
        {
            MustCheck(petButton_mainUI);
            SetJustCanTouchTeach(petButton_mainUI.transform);
        } 
        else if(userStr[6] == 13) 
        {
            startTalkIndex_myTalk = 18;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 14) 
        {
            petHaveToMove_teach = true;
        } 
        else if(userStr[6] == 15) 
        {
            startTalkIndex_myTalk = 19;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 16) 
        {
            MustCheck((UIShow)petShowListsButton_pet[3]);
            SetJustCanTouchTeach(((UIShow)petShowListsButton_pet[3]).transform);
        } 
        else if(userStr[6] == 17) 
        {
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 18) 
        {
            // Sets userStr[3] to 1000 and zeroes pet 3's level and skill level before its unlock
            // confirmation is highlighted.
            userStr[3] = 1000;
            MustCheck(background_petSure);
            // MustCheck raised the whole confirmation panel; SetHandUI then points the hand at the
            // unlock button inside it, without raising anything more.
            SetHandUI(unlock_petSure);
            SetJustCanTouchTeach(unlock_petSure.transform);
            petLevels[3] = 0;
            petSkillLevels[3] = 0;
        } 
        else if(userStr[6] == 19) 
        {
            startTalkIndex_myTalk = 20;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 20) 
        {
            startTalkIndex_myTalk = 21;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 21) 
        {
            MustCheck(levelUpButton_petInfo);
            SetJustCanTouchTeach(levelUpButton_petInfo.transform);
        } 
        else if(userStr[6] == 22) 
        {
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 23) 
        {
            // Sets userStr[0] to exactly 1000 before the level-up confirmation; step 27 sets 4000
            // for the skill-up confirmation.
            userStr[0] = 1000;
            MustCheck(background_makeSureLevel);
            SetHandUI(sure_makeSureLevel);
            SetJustCanTouchTeach(sure_makeSureLevel.transform);
        } 
        else if(userStr[6] == 24) 
        {
            startTalkIndex_myTalk = 22;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 25) 
        {
            MustCheck(skillUpButton_petInfo);
            SetJustCanTouchTeach(skillUpButton_petInfo.transform);
        } 
        else if(userStr[6] == 26) 
        {
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 27) 
        {
            userStr[0] = 4000;
            MustCheck(background_makeSureLevel);
            SetHandUI(sure_makeSureLevel);
            SetJustCanTouchTeach(sure_makeSureLevel.transform);
        } 
        else if(userStr[6] == 28) 
        {
            startTalkIndex_myTalk = 23;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 29) 
        {
            changeWitchPanel(WITCHPANEL_UI_MAIN);
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 30) 
        {
            // Makes userStr[3] equal the price of tool 1, the same tool whose shop button step 33
            // highlights.
            userStr[3] = toolOnePrice[1];
            startTalkIndex_myTalk = 24;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 31) 
        {
            // Preselects shop page 1 so the shop opens on that page when its button is pressed in
            // step 31.
            nowPageChoose_shop = 1;
            MustCheck(shopButton_mainUI);
            SetJustCanTouchTeach(shopButton_mainUI.transform);
        } 
        else if(userStr[6] == 32) 
        {
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 33) 
        {
            MustCheck((UIShow)shopToolButtonLists[1]);
            SetJustCanTouchTeach(((UIShow)shopToolButtonLists[1]).transform);
        } 
        else if(userStr[6] == 34) 
        {
            isDoNext_teach = true;
        } 
        else if(userStr[6] == 35) 
        {
            // Clears the counts of the first four tools before the purchase confirmation is
            // highlighted.
            for(int i = 0;i < 4;i++) 
            {
                userToolNumber[i] = 0;
            }
            MustCheck(sure_makeSureTool);
            SetJustCanTouchTeach(sure_makeSureTool.transform);
        } 
        else if(userStr[6] == 36) 
        {
            startTalkIndex_myTalk = 25;
            canTouchType_teach = 8;
            SetCoverTeach(1);
            nowTalk();
        } 
        else if(userStr[6] == 37) 
        {
            changeWitchPanel(WITCHPANEL_UI_MAIN);
            // Leaves the tutorial by clearing isTeach after going back to the main panel.
            isTeach = false;
        }
    }

    /// <summary>
    /// Scrolls the level tree one frame toward the entry whose number minus one equals userStr[12].
    /// Once that entry's label is below y 5.5, it sets isGoToTheLevel and isMoveTree and returns
    /// without moving. Otherwise the speed is proportional to the label's height above 4.5: a label
    /// at y 14.5 gives (14.5 - 4.5) * 2 = 20 units per second, so the scroll slows as it arrives.
    /// If no entry matches, it uses a fixed 240.
    /// </summary>
    private void goToNowLevel()
    {
        bool haveFind = false;
        NumberShowContain levelNSC = null;
        for(int i = 0;i < levelNumberShowLists.Count;i++) 
        {
            levelNSC = (NumberShowContain)levelNumberShowLists[i];
            if(levelNSC.nowNum - 1 == userStr[12]) 
            {
                haveFind = true;
                // Only the first digit object's y is checked; it stands for the whole label.
                if(((WordMoney)levelNSC.numberContain[0]).transform.position.y < 5.5f) 
                {
                    isGoToTheLevel = true;
                    isMoveTree = true;
                    return;
                } 
                else 
                {
                    break;
                }
            }
        }
        if(haveFind) 
        {
            goLevelSpeed = (((WordMoney)levelNSC.numberContain[0]).transform.position.y - 4.5f) * 2f;
        } 
        else 
        {
            goLevelSpeed = 240;
        }
        // The tree moves by a negative amount scaled by deltaTime, which keeps the speed per
        // second regardless of frame rate.
        moveTree_level(-1f * goLevelSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Ends the current tutorial step and starts the next one. It resets the talk page offset,
    /// restores raised controls, hides the talk bubble, and parks the cover and hand at x 200.
    /// Restoring z first keeps needBackZ_teach down to the new step's controls, and it lets
    /// MustCheck save their real z, not the raised one.
    /// </summary>
    private void OneDoOver()
    {
        userStr[6]++;
        startWordInex_myTakl = 0;
        SetZBack();
        moveTalk();
        allCover_teach.transform.position = new Vector3(200f,0f,allCover_teach.transform.position.z);
        handUI.transform.position = new Vector3(200f,0f,handUI.transform.position.z);
        // The value 10 replaces the talk-mode value 8 that talk steps set; the next step's own
        // setup may change it again.
        canTouchType_teach = 10;
        if(! notDoNextIndex_teach) 
        {
            doNextTeach();
        } 
        else 
        {
            notDoNextIndex_teach = false;
        }
    }

    /// <summary>
    /// Records the world centre and world scale of the one control left touchable. The four fields
    /// are overwritten on each call, so only the latest target is kept.
    /// </summary>
    private void SetJustCanTouchTeach(Transform tra)
    {
        mustCheckCircle_x_teach = tra.position.x;
        mustCheckCircle_y_teach = tra.position.y;
        mustCheckScale_x_teach = tra.lossyScale.x;
        mustCheckScale_y_teach = tra.lossyScale.y;
    }

    /// <summary>
    /// Places the hand at (-2, -1) from the control at z -37, with its first child on the control's
    /// exact centre at z -36.9. It then shows the full cover at x 0, saves the control's z in
    /// oldZ_teach and moves the control to z -36. Queuing it in needBackZ_teach lets SetZBack undo
    /// the move; calling this twice on one control without SetZBack in between would save -36 as
    /// its old z.
    /// </summary>
    private void MustCheck(UIShow type)
    {
        handUI.transform.position = new Vector3(
            type.transform.position.x - 2f,
            type.transform.position.y - 1f,
            -37);
        handUI.transform.GetChild(0).position = new Vector3(
            type.transform.position.x,
            type.transform.position.y,
            -36.9f);
        allCover_teach.transform.position = new Vector3(0f,0f,allCover_teach.transform.position.z);
        type.oldZ_teach = type.transform.position.z;
        type.transform.position = new Vector3(
            type.transform.position.x,
            type.transform.position.y,
            -36);
        needBackZ_teach.Add(type);
    }

    /// <summary>
    /// Moves only the hand, to a deeper z of -38.2 and -38.1. It does not touch the cover or queue
    /// the control, so it relies on an earlier MustCheck having raised the surrounding panel.
    /// </summary>
    private void SetHandUI(UIShow type)
    {
        handUI.transform.position = new Vector3(
            type.transform.position.x - 2f,
            type.transform.position.y - 1f,
            -38.2f);
        handUI.transform.GetChild(0).position = new Vector3(
            type.transform.position.x,
            type.transform.position.y,
            -38.1f);
    }

    /// <summary>
    /// Puts each queued control back at its saved z, then empties the queue; an empty queue does
    /// nothing.
    /// </summary>
    private void SetZBack()
    {
        UIShow tempType;
        for(int i = 0;i < needBackZ_teach.Count;i++) 
        {
            tempType = ((UIShow)needBackZ_teach[i]);
            tempType.transform.position = new Vector3(
                tempType.transform.position.x,
                tempType.transform.position.y,
                tempType.oldZ_teach);
        }
        needBackZ_teach.Clear();
    }

    /// <summary>
    /// Parks the talk bubble at x 200 and keeps its y and z.
    /// </summary>
    private void moveTalk() 
    {
        back_myTalk.transform.position = new Vector3(200f,back_myTalk.transform.position.y,back_myTalk.transform.position.z);
    }

    /// <summary>
    /// Type 0 parks the cover at x 200; any other value centres it at x 0.
    /// </summary>
    private void SetCoverTeach(int type) 
    {
        if(type == 0) 
        {
            allCover_teach.transform.position = new Vector3(200f,0f,allCover_teach.transform.position.z);
        } 
        else 
        {
            allCover_teach.transform.position = new Vector3(0f,0f,allCover_teach.transform.position.z);
        }
    }

    /// <summary>
    /// Reads the talk entry "TEACH_TALK_&lt;startTalkIndex_myTalk&gt;" and splits it on '_'. Field
    /// 0 non-zero means the left-facing layout, field 1 is the head type and field 2 is the text.
    /// The entry must have at least three fields and numeric first fields, or int.Parse and the
    /// indexing throw. Each call shows one page, starting at startWordInex_myTakl.
    /// </summary>
    private void nowTalk()
    {
        string nowStr_myTalk = MainBackground.ReadPlayerPrefsStr("TEACH_TALK_" + 
            startTalkIndex_myTalk,false);
        string[] nowStrs = nowStr_myTalk.Split('_');
        string nowTalkStr = string.Empty;
        bool leftFace = false;
        if(int.Parse(nowStrs[0]) != 0) 
        {
            leftFace = true;
        }
        // Head, bubble side and slide-in are set only on a talk's first page; later pages only
        // replace the text.
        if(startWordInex_myTakl <= 0) 
        {
            // Head types above 8 are shifted by 3, then all are offset by 120: type 5 becomes 125
            // and type 9 becomes 132.
            int headType = int.Parse(nowStrs[1]);
            if(headType > 8) 
            {
                headType += 3;
            }
            headType += 120;
            headShow_myTalk.setType(headType);
            // The right-facing layout mirrors the left one: bubble at -18 against 18, head at
            // -23.75 against 23.75, and the continue marker 7 units toward the centre on either
            // side.
            if(!leftFace) 
            {
                back_myTalk.transform.position = new Vector3(-18f,back_myTalk.transform.position.y,back_myTalk.transform.position.z);
                headShow_myTalk.transform.position = new Vector3(-23.75f,headShow_myTalk.transform.position.y,headShow_myTalk.transform.position.z);
                word_myTalk.transform.position = new Vector3(-20.5f,word_myTalk.transform.position.y,word_myTalk.transform.position.z);
                back_myTalk.SetFaceLeft(false);
                headShow_myTalk.SetFaceLeft(false);
                continue_myTalk.transform.position = new Vector3(back_myTalk.transform.position.x + 7f,continue_myTalk.transform.position.y,continue_myTalk.transform.position.z);
            } 
            else 
            {
                back_myTalk.transform.position = new Vector3(18f,back_myTalk.transform.position.y,back_myTalk.transform.position.z);
                headShow_myTalk.transform.position = new Vector3(23.75f,headShow_myTalk.transform.position.y,headShow_myTalk.transform.position.z);
                word_myTalk.transform.position = new Vector3(11.5f,word_myTalk.transform.position.y,word_myTalk.transform.position.z);
                back_myTalk.SetFaceLeft(true);
                headShow_myTalk.SetFaceLeft(true);
                continue_myTalk.transform.position = new Vector3(back_myTalk.transform.position.x - 7f,continue_myTalk.transform.position.y,continue_myTalk.transform.position.z);
            }
            // After placing the bubble at its side position, this starts its move toward x 0 with
            // the given duration and flag.
            back_myTalk.SetMoveToWhere(0,back_myTalk.transform.position.y,0.7f,false);
        }
        
        if(nowStrs[2].Length > (wordLength_16 + startWordInex_myTakl)) 
        {
            nowTalkStr = (leftFace ? "      ":string.Empty) + nowStrs[2].Substring(0 + startWordInex_myTakl,wordLength_8) + "\r\n   " +
                nowStrs[2].Substring(wordLength_8 + startWordInex_myTakl,wordLength_8) + "\r\n" +
                (! leftFace ? "      ":string.Empty) + nowStrs[2].Substring(wordLength_16 + startWordInex_myTakl,Mathf.Min(nowStrs[2].Length - (wordLength_16 + startWordInex_myTakl)
                    ,wordLength_8));
        }
        else if(nowStrs[2].Length > (wordLength_8 + startWordInex_myTakl)) 
        {
            nowTalkStr = (leftFace ? "      ":string.Empty) + nowStrs[2].Substring(0 + startWordInex_myTakl,wordLength_8) + "\r\n   " +
                nowStrs[2].Substring(wordLength_8 + startWordInex_myTakl);
        } 
        else 
        {
            nowTalkStr = (leftFace ? "      ":string.Empty) + nowStrs[2].Substring(0 + startWordInex_myTakl);
        }

        // When more than wordLength_24 characters remain after this page's start, the offset moves
        // forward and isDoNextTalk_teach stays false so another page follows. Otherwise the offset
        // goes back to 0 and the talk is marked finished.
        if(nowStrs[2].Length > (wordLength_24 + startWordInex_myTakl)) 
        {    
            startWordInex_myTakl += wordLength_24;
            isDoNextTalk_teach = false;
        } 
        else 
        {
            startWordInex_myTakl = 0;
            isDoNextTalk_teach = true;
        }
        // show Talk
        word_myTalk.text = nowTalkStr;
    }
    /// <summary>
    /// Redraws every level button from progress userStr[12]. The current-level effect is first
    /// parked at x 300 and detached, so it stays hidden if no level matches. Levels at or beyond
    /// canNotPushLevel are always locked. For example, with userStr[12] = 4, levels 1 to 4 show as
    /// open, level 5 is open and gets the effect, and levels 6 and up are locked.
    /// </summary>
    private void updateOpenLevel()
    {
        nowChooseLevelEffect.transform.position = new Vector3(300f,0f,nowChooseLevelEffect.transform.position.z);
        nowChooseLevelEffect.transform.parent = null;

        UIShow justLevelShow = null;
        int nowLevelNumber = 0;
        for(int i = 0;i < levelNumberShowLists.Count;i++)
        {
            nowLevelNumber = ((NumberShowContain)levelNumberShowLists[i]).nowNum;
            justLevelShow = (UIShow)(levelShowLists[i]);

            bool beOpenNow = false;
            if(nowLevelNumber >= canNotPushLevel) 
            {
                beOpenNow = false;
            } 
            else if((nowLevelNumber - 1) < userStr[12])
            {
                beOpenNow = true;
            } 
            else if((nowLevelNumber - 1) == userStr[12])
            {
                beOpenNow = true;
                nowChooseLevelEffect.transform.position = new Vector3(
                    justLevelShow.transform.position.x,
                    justLevelShow.transform.position.y,
                    nowChooseLevelEffect.transform.position.z);
                // Parenting the effect to the current button makes it move with the button when
                // the tree scrolls.
                nowChooseLevelEffect.transform.parent = justLevelShow.transform;
            } 
            else 
            {
                beOpenNow = false;    
            }
            if(beOpenNow) 
            {
                justLevelShow.setType(272,1);
                // levelStarShowLists holds three stars per level in list order, so level slot i
                // owns entries i*3 to i*3+2. A stored star count of 2 shows the first two and
                // hides the third.
                for(int j = 0;j < 3;j++) 
                {
                    justLevelShow = (UIShow)levelStarShowLists[i * 3 + j];
                    if(j < levelStar[nowLevelNumber - 1]) 
                    {
                        justLevelShow.gameObject.SetActive(true);
                        justLevelShow.setType(333);
                    } 
                    else 
                    {
                        justLevelShow.gameObject.SetActive(false);
                    }
                }
            } 
            else 
            {
                justLevelShow.setType(270,0);
                for(int j = 0;j < 3;j++) 
                {
                    justLevelShow = (UIShow)levelStarShowLists[i * 3 + j];

                    justLevelShow.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Places six decorations, two on each of the three repeating backgrounds: items 0 and 1 on
    /// main_1, 2 and 3 on main_2, and 4 and 5 on main_3. Table row 342 minus the background's type
    /// holds four floats, an x and a drop for each of the two items; i % 2 picks the pair. For
    /// example, type 340 gives row 2, and item 3 reads entries 10 and 11.
    /// </summary>
    private void updateWaterTreePosition()
    {
        int treeTypeIndex = 0;
        UIShow repeatShow = null;
        TrimEffectTran justTran = null;
        for(int i = 0;i < 6;i++) 
        {
            if(i < 2) 
            {
                repeatShow = repeatShow_main_1;
            } 
            else if(i < 4) 
            {
                repeatShow = repeatShow_main_2;
            } 
            else 
            {
                repeatShow = repeatShow_main_3;
            }
            treeTypeIndex = 342 - repeatShow.type;

            justTran = (TrimEffectTran)(waterTreeLists[i]);
            // x is the table value shifted by -9, and y is measured down from the background's top
            // edge (centre plus half its height).
            justTran.transform.position = new Vector3(
                waterTreePosition[treeTypeIndex * 4 + (i % 2) * 2] - 9f,
                repeatShow.transform.position.y + repeatShow.transform.localScale.y / 2f - waterTreePosition[treeTypeIndex * 4 + (i % 2) * 2 + 1],
                justTran.transform.position.z);
            // Items right of x 0 get setFace(false) and the others setFace(true), so each faces
            // the opposite way from its side.
            if(waterTreePosition[treeTypeIndex * 4 + (i % 2) * 2] - 9f > 0) 
            {
                justTran.setFace(false);
            } 
            else 
            {
                justTran.setFace(true);
            }
        }
    }

    /// <summary>
    /// A static method has no userStr, so it reloads the user info into a fresh ten-slot array,
    /// defaulting to "0_0_300". The click sound plays only when slot 8 is 0.
    /// </summary>
    public static void playButtonMusic() 
    {
        if(myButton != null) 
        {
            int[] savedUserStr = new int[10];
            MainBackground.InitUserInfoStr(KEY_USER_INFO,"0_0_300",null,savedUserStr);
            if(savedUserStr[8] == 0)
            {
                myButton.PlayAgain();
            }
        }
    }

    /// <summary>
    /// Negative input is clamped to 0, then split: 3725 seconds shows 1 hour, 2 minutes and 5
    /// seconds.
    /// </summary>
    public void setPowerLeft(int leftSecond)
    {
        if(leftSecond < 0) 
        {
            leftSecond = 0;
        }
        leftHour_byVality.SetNumber(leftSecond / 3600,false);
        leftMinute_byVality.SetNumber(leftSecond % 3600 / 60,false);
        leftSecond_byVality.SetNumber(leftSecond % 60,false);
    }

    /// <summary>
    /// userStr[2] holds a date as year * 1000 + day of year. The same day sets isSameDay_byGive,
    /// and this method never clears it. The previous day, including December 31 before January 1,
    /// counts as consecutive. Any other gap resets the counter in userStr[10] to 0. A consecutive
    /// day with the counter at 7 also resets it, so the count runs in cycles of seven.
    /// </summary>
    public void judgeWeekGive()
    {        
        int nowDayOfYear = System.DateTime.Now.DayOfYear;
        int nowYear = System.DateTime.Now.Year;
        bool sameWeek = false;
        if(nowYear == userStr[2] / 1000)
        {
            if(nowDayOfYear == userStr[2] % 1000)
            {
                isSameDay_byGive = true;
            }
            else if(nowDayOfYear - 1 == userStr[2] % 1000)
            {
                sameWeek = true;
            }
        }
        else if(nowYear - 1 == userStr[2] / 1000 && nowDayOfYear == 1 && userStr[2] % 1000 == new System.DateTime(nowYear - 1, 12, 31).DayOfYear)
        {
            sameWeek = true;
        }
        
        if(!isSameDay_byGive && !sameWeek)
        {
            userStr[10] = 0;
        }
        
        if(sameWeek && userStr[10] == 7)
        {
            userStr[10] = 0;
        }
    }
    
    /// <summary>
    /// Does nothing once stamina userStr[1] is 10 or more. passPowerCount is fractional. For
    /// example, with period P, stamina 6 and 2.5P elapsed, it adds 2 to reach 8, and
    /// SaveBackGetPowerTime(2) moves the timestamp forward by 2P, so the leftover half period still
    /// counts.
    /// </summary>
    public void judgePower()
    {
        if(userStr[1] >= 10) 
        {
            return;
        }
        System.TimeSpan nowTimeSpan = System.DateTime.Now - new System.DateTime(1900,1,1);
        double nowTimeSecond = nowTimeSpan.TotalSeconds;
        double passPowerCount = (nowTimeSecond - lastGetPowerTime) / HOW_SECOND_GET_POWER;
        
        if(passPowerCount >= 1) 
        {
            // More than ten periods fills stamina straight to 10 and resets the timestamp to now,
            // because nothing remains to carry over once full.
            if(passPowerCount > 10) 
            {
                userStr[1] = 10;
                setPowerLeft(0);
                setPowerShowLength(userStr[1] / 10f);
                powerNsc.SetNumber(userStr[1],false);
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
                SaveBackGetPowerTime(-1);
            } 
            else 
            {
                userStr[1] += (int)passPowerCount;
                // When the whole periods push stamina past 10, it is capped and treated the same
                // as the full case above.
                if(userStr[1] > 10) 
                {
                    userStr[1] = 10;
                    setPowerLeft(0);
                    setPowerShowLength(userStr[1] / 10f);
                    powerNsc.SetNumber(userStr[1],false);
                    MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
                    SaveBackGetPowerTime(-1);
                } 
                else 
                {
                    setPowerLeft((int)(lastGetPowerTime + (10 - userStr[1]) * HOW_SECOND_GET_POWER - nowTimeSecond));
                    setPowerShowLength(userStr[1] / 10f);
                    powerNsc.SetNumber(userStr[1],false);
                    MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO,userStr);
                    SaveBackGetPowerTime((int)passPowerCount);
                }
            }
        } 
        else if(userStr[1] < 10) 
        {
            // With no whole period gone yet, it only refreshes the countdown: the timestamp plus
            // the periods still needed to reach 10, minus now.
            setPowerLeft((int)(lastGetPowerTime + (10 - userStr[1]) * HOW_SECOND_GET_POWER - nowTimeSecond));
        }
    }

    /// <summary>
    /// Clamps only from above. It crops the bar's texture and width to the fraction, then shifts
    /// its centre left by (1 - scale) / 2 of the full width so the left edge stays put. A scale of
    /// 0.5 halves the width and moves the centre a quarter of the full width left.
    /// </summary>
    public void setStarShowLength(float scale)
    {
        if(scale > 1) 
        {
            scale = 1f;    
        }
        starShow_mainUI.setSpectionUV(scale,true);
        starShow_mainUI.transform.localScale = new Vector3(getW(160f) * scale,starShow_mainUI.transform.localScale.y,starShow_mainUI.transform.localScale.z);
        starShow_mainUI.transform.position = new Vector3(getP_X(93f) - (1 - scale) / 2 * getW(160f),starShow_mainUI.transform.position.y,starShow_mainUI.transform.position.z);
    }

    /// <summary>
    /// Same bar logic for the stamina bar; judgePower passes stamina / 10, so 8 stamina gives 0.8.
    /// </summary>
    public void setPowerShowLength(float scale)
    {
        if(scale > 1) 
        {
            scale = 1f;    
        }
        valityShow_mainUI.setSpectionUV(scale,true);
        valityShow_mainUI.transform.localScale = new Vector3(getW(160f) * scale,valityShow_mainUI.transform.localScale.y,valityShow_mainUI.transform.localScale.z);
        valityShow_mainUI.transform.position = new Vector3(getP_X(93f) - (1 - scale) / 2 * getW(160f),valityShow_mainUI.transform.position.y,valityShow_mainUI.transform.position.z);
    }

    /// <summary>
    /// A negative index stamps the current time. Otherwise it adds index periods to the stored
    /// stamp, not to the field, so the stored value must already exist and parse as a double. The
    /// field and storage are updated together.
    /// </summary>
    public void SaveBackGetPowerTime(int index)
    {
        if(index < 0) 
        {
            System.TimeSpan nowTimeSpan = System.DateTime.Now - new System.DateTime(1900,1,1);
            double nowTimeSecond = nowTimeSpan.TotalSeconds;
            lastGetPowerTime = nowTimeSecond;
            MainBackground.WriteJustPrefsStr(KEY_LAST_POWER, nowTimeSecond + string.Empty);
        } 
        else 
        {
            double oldPowerTime = double.Parse(MainBackground.ReadJustPrefsStr(KEY_LAST_POWER));
            lastGetPowerTime = oldPowerTime + (index * HOW_SECOND_GET_POWER);
            MainBackground.WriteJustPrefsStr(KEY_LAST_POWER, oldPowerTime + (index * HOW_SECOND_GET_POWER) + string.Empty);
        }
    }

    /// <summary>
    /// Places every cloud at random. A size roll from 0 to 239 sets both scale and depth: z is 20 +
    /// roll/100, so smaller clouds sit at larger z. A roll of 140 gives a size of 180 by 128 in
    /// design units. Each cloud goes near x 77 or 600, plus or minus 70, at a y from -500 to 499.
    /// </summary>
    public void InitTheCloud()
    {
        int cloudScale = 0;
        UIShow tempUI;
        int cloudY = 0;
        int cloudSide = 0;
        int cloudOffsetX = 0;
        for(int i = 0;i < cloudLists.Count;i++) 
        {
            tempUI = (UIShow)cloudLists [i];
            cloudScale = UnityEngine.Random.Range(0,240);
        
            cloudY = UnityEngine.Random.Range(0,1000) - 500;
            cloudSide = UnityEngine.Random.Range(0,2);
            cloudOffsetX = UnityEngine.Random.Range(0,140) - 70;

            tempUI.transform.position = new Vector3(
                cloudSide == 0 ? getP_X (77 + cloudOffsetX) : getP_X (600 + cloudOffsetX),
                getP_Y(cloudY),
                20 + cloudScale / 100f);
            tempUI.transform.localScale = new Vector3(
                getW(320 - cloudScale),
                getH(228f - cloudScale / 1.4f),
                tempUI.transform.localScale.z);
        }
    }

    /// <summary>
    /// Recycles clouds that have left the view: above 22 while the background is below 16, or below
    /// -22. Such a cloud gets a new size and side, and its y is mirrored 2 units inward, so 23
    /// becomes -21 and -23 becomes 21. The cloud re-enters from the opposite end.
    /// </summary>
    public void processCreateCloud()
    {
        int cloudScale = 0; 
        UIShow tempUI; 
        int cloudY = 0; 
        int cloudSide =0; 
        int cloudOffsetX= 0;
        for(int i = 0;i < cloudLists.Count;i++) 
        {
            tempUI = (UIShow)cloudLists[i];
            if((tempUI.transform.position.y > 22f && moveBackgroud_main.transform.position.y < 16f) || tempUI.transform.position.y < -22) 
            {
                cloudScale = UnityEngine.Random.Range(0,240);
                cloudSide = UnityEngine.Random.Range(0,2);
                cloudOffsetX = UnityEngine.Random.Range(0,140) - 70;

                tempUI.transform.position = new Vector3(
                    cloudSide == 0 ? getP_X (77 + cloudOffsetX) : getP_X (600 + cloudOffsetX),
                    tempUI.transform.position.y > 0 ? -1 * tempUI.transform.position.y + 2f : -1 * tempUI.transform.position.y - 2f,
                    20 + cloudScale / 100f);
                tempUI.transform.localScale = new Vector3(
                    getW(320 - cloudScale),
                    getH(228f - cloudScale / 1.4f),
                    tempUI.transform.localScale.z);
            }
        }
    }

    /// <summary>
    /// Fills the pet detail panel for one pet. Its stats are base plus growth times level, from
    /// three entries per pet: health at index*3, attack at +1 and defence at +2. At level 4, a base
    /// of 100 with growth 10 shows 140. Levels are stored from 0, so the displayed level is one
    /// higher.
    /// </summary>
    public void SetPetInfoShow(int petIndex)
    {
        int maxSkillNumber = 3;
        for(int i = 0;i < 5;i++) 
        {
            if(i < maxSkillNumber) 
            {
                skillBoxShow_petInfo[i].gameObject.SetActive(true);
            } 
            else 
            {
                skillBoxShow_petInfo[i].gameObject.SetActive(false);
            }
        }

        skillLog_petInfo.setType(petIndex + 307);

        petHeadShow_petInfo.justChangeType(petShowKeyTo[petIndex * 2]);
        petName_petInfo.setType(petNameShowKeyTo[petIndex]);
        petLvel_petInfo.SetNumber(petLevels[petIndex] + 1,false);
        petLvel_petInfo_2.SetNumber(petLevels[petIndex] + 1,true);

        if(petUnlock[petIndex] > 0) 
        {
            skillUpButton_petInfo.funType = 1;
            levelUpButton_petInfo.funType = 1;
        } 
        else 
        {
            skillUpButton_petInfo.funType = 0;
            levelUpButton_petInfo.funType = 0;
        }

        petAttack_petInfo.		SetNumber(petTempData[petIndex*3 + 1] + petTempDataGrow[petIndex*3 + 1] * petLevels[petIndex],false);
        petBlood_petInfo.		SetNumber(petTempData[petIndex*3] + petTempDataGrow[petIndex*3] * petLevels[petIndex],false);
        petDefence_petInfo.		SetNumber(petTempData[petIndex*3 + 2] + petTempDataGrow[petIndex*3 + 2] * petLevels[petIndex],false);

        // Skill boxes 0 to the pet's skill level are shown; skill level 2 shows boxes 0, 1 and 2.
        for(int i = 0;i < 5;i++) 
        {
            if(i <= petSkillLevels[petIndex]) 
            {
                skillBoxShow_petInfo[i].gameObject.SetActive(true);
            } 
            else 
            {
                skillBoxShow_petInfo[i].gameObject.SetActive(false);
            }
        }

        string describeStr = Word.PET_DESCRIBE[petIndex];
        // Breaks the description every 14 characters into at most four lines; everything after
        // character 42 stays on the last line at any length. The skill text below stops at three
        // lines.
        if(describeStr.Length > 42) 
        {
            describeStr = describeStr.Substring(0,14) + "\n" + describeStr.Substring(14,14) + "\n" + describeStr.Substring(28,14) + "\n" + describeStr.Substring(42);
        } 
        else if(describeStr.Length > 28) 
        {
            describeStr = describeStr.Substring(0,14) + "\n" + describeStr.Substring(14,14) + "\n" + describeStr.Substring(28);
        } 
        else if(describeStr.Length > 14) 
        {
            describeStr = describeStr.Substring(0,14) + "\n" + describeStr.Substring(14);
        }
        petDescribeText_petInfo.text = describeStr;
        describeStr = Word.PET_SKILL_DESCRIBE[petIndex];
        if(describeStr.Length > 28) 
        {
            describeStr = describeStr.Substring(0,14) + "\n" + describeStr.Substring(14,14) + "\n" + describeStr.Substring(28);
        } 
        else if(describeStr.Length > 14) 
        {
            describeStr = describeStr.Substring(0,14) + "\n" + describeStr.Substring(14);
        }
        skillDescribeText_petInfo.text = describeStr;
    }

    /// <summary>
    /// Saves the confirmation type and values in fields for whatever handles the confirm press. It
    /// shows secondData as the cost and picks the icon through getToolShowKeyTo[makeSureType],
    /// which must be a valid index. It then opens the tool confirmation panel.
    /// </summary>
    public void ShowMakeSurePanelTool(int makeSureType,int firstData,int secondData,int addData = 0)
    {
        makeSureType_Tool = makeSureType;
        makeSureFirstData_Tool = firstData;
        makeSureAddData_Tool = addData;
        costNumber_makeSureTool.SetNumber(secondData,false);
        getLog_makeSureTool.setType(getToolShowKeyTo[makeSureType]);
        makeSureSecondData_Tool = secondData;
        changeWitchPanel(WITCHPANEL_BY_MAKESURE_TOOL);
    }
}
