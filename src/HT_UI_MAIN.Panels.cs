/*
 * Handles touch input for each panel of the main menu screen. Most process methods first pass the
 * touch point vTemp to every UIShow in their panel's list, using CheckTouch mode 2 while
 * isPushButton is set, mode 1 while only oldTouchOk is set, and ClearShow otherwise; they then ask
 * single buttons IsPush and react. The reactions switch panels through changeWitchPanel, change
 * the shared userStr, fightPet, petLevels and userToolNumber arrays, and write them out with
 * MainBackground.SaveAllArrayJustPrefs. Confirmation panels read values that the panel which
 * opened them left behind, such as costInt_makeSureLevel, isLevelUpSkill_makeSureLevel and
 * type_makeSureDiamand. StartFight turns the fightPet slots into a string and saves it before the
 * fight scene loads.
 */
using System;


using UnityEngine;
using Object = UnityEngine.Object;

public partial class HT_UI_MAIN : MonoBehaviour
{
    /// <summary>
    /// Refreshes the main-screen buttons, then acts on the first pushed button in the fixed order
    /// of the chain; level tiles are refreshed and tested only when no main button fired.
    /// </summary>
    void processFirstUI()
    {
        UIShow uiShow = null;
        for (int i = 0; i < mainUIButtonLists.Count; i++)
        {
            uiShow = (UIShow)mainUIButtonLists[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        // Reset before the button checks; nothing later in this method sets it again.
        gameCenterButtonIsPush = false;
        if (gameCenterButton_mainUI.IsPush())
        {
            changeWitchPanel(WITCHPANEL_OPEN_MIANZE);
        }
        else if (shopButton_mainUI.IsPush())
        {
            changeWitchPanel(1);
        }
        else if (petButton_mainUI.IsPush())
        {
            changeWitchPanel(2);
        }
        else if (setButton_mainUI.IsPush())
        {
            changeWitchPanel(7);
        }
        else if (giveButton_mainUI.IsPush())
        {
            changeWitchPanel(12);
        }
        else if (goldButton_mainUI.IsPush())
        {
            changeWitchPanel(9);
        }
        else if (starButton_mainUI.IsPush())
        {
            changeWitchPanel(11);
        }
        else if (valityButton_mainUI.IsPush())
        {
            changeWitchPanel(10);
        }
        else if (firstChargeButton_mainUI.IsPush())
        {
            changeWitchPanel(WITCHPANEL_FIRST_CHARGE);
        }
        else if (diamondButton_mainUI.IsPush())
        {
            // Chooses shop page 2 before the switch; processShop treats page 2 as the
            // shopDiamondButtonLists page.
            nowPageChoose_shop = 2;
            changeWitchPanel(1);
        }
        else
        {
            for (int i = 0; i < levelShowLists.Count; i++)
            {
                uiShow = (UIShow)levelShowLists[i];
                if (isPushButton || oldTouchOk)
                {
                    uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
                }
                else
                {
                    uiShow.ClearShow();
                }
            }
            // Index of the first pushed tile, or -1 when none was pushed, in which case nothing
            // else happens in this call.
            int pushLevelIndex = -1;
            for (int i = 0; i < levelShowLists.Count; i++)
            {
                uiShow = (UIShow)levelShowLists[i];
                if (uiShow.IsPush())
                {
                    pushLevelIndex = i;
                    break;
                }
            }
            if (pushLevelIndex >= 0)
            {
                // otherData is used as a 1-based level number: every array index and stored value
                // below subtracts one from it.
                chooseLevelNumber = ((UIShow)levelShowLists[pushLevelIndex]).otherData;
                // Levels at or above canNotGoLevel are ignored: no panel change and nothing is
                // saved.
                if (chooseLevelNumber >= canNotGoLevel)
                {
                    return;
                }
                // The level is blocked only when both tests hold. Example: level 4 with a need of
                // 30, userStr[5] = 20 and userStr[13] = 3 gives 20 < 30 and 2 < 3, so the star
                // panel opens; with userStr[13] = 4 the second test is 3 < 3, which is false, so
                // the level opens anyway.
                if (userStr[5] < levelStarNeed[chooseLevelNumber - 1] && userStr[13] - 1 < chooseLevelNumber - 1)
                {
                    nowChooseLevel_starEnough = chooseLevelNumber - 1;
                    changeWitchPanel(WITCHPANEL_STAR_NOT_ENOUGH);
                }
                else
                {
                    // Stores the 0-based level, refreshes the main-screen numbers and saves
                    // userStr before the next panel opens, so the choice is already persisted.
                    userStr[4] = chooseLevelNumber - 1;
                    InitMainUINumber();
                    MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
                    changeWitchPanel(6);
                }
            }
        }
    }

    /// <summary>
    /// Redraws the three fight-slot icons from fightPet. A filled slot shows the effect type
    /// petShowKeyTo[pet * 2] scaled by petYScaleKeyTo[pet], an empty slot (-1) is hidden, and the
    /// bottom pet row is refreshed last.
    /// </summary>
    public void updatePetButtonShow()
    {
        TrimEffectTran effectTemp = null;
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                effectTemp = petButton_1_Show_fightBefore;
            }
            else if (i == 1)
            {
                effectTemp = petButton_2_Show_fightBefore;
            }
            else
            {
                effectTemp = petButton_3_Show_fightBefore;
            }

            if (fightPet[i] >= 0)
            {
                effectTemp.gameObject.SetActive(true);
                effectTemp.justChangeType(petShowKeyTo[fightPet[i] * 2]);
                // Dividing localScale by lossyScale cancels the parents' scale, so the icon's
                // world scale becomes the pet's factor. Example: local 2, lossy 4 and a factor of
                // 1.5 give 1.5 * 2 / 4 = 0.75 local, and with a parent scale of 2 that is 1.5 in
                // world space.
                effectTemp.transform.localScale = new Vector3(petYScaleKeyTo[fightPet[i]] * effectTemp.transform.localScale.x / effectTemp.transform.lossyScale.x, petYScaleKeyTo[fightPet[i]] * effectTemp.transform.localScale.y / effectTemp.transform.lossyScale.y, 1f);
            }
            else
            {
                effectTemp.gameObject.SetActive(false);
            }

            petBottomButton_2_fightBefore.IsPush();//重绘_恢复按钮缩放大小
        }

        updatePetBottomShow_fightBefore();
    }

    /// <summary>
    /// The three bottom buttons show a window of canUserPet_fightBefore that begins at
    /// nowShowIndexPoint_fightBefore, and a tap toggles that pet in or out of fightPet. The slot
    /// buttons remove a pet and left/right move the window. Start and close are tested after the
    /// chain, on their own.
    /// </summary>
    void processFightBefore()
    {
        UIShow uiShow = null;
        for (int i = 0; i < fightBeforeButtonLists.Count; i++)
        {
            uiShow = (UIShow)fightBeforeButtonLists[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (petBottomButton_1_fightBefore.IsPush())
        {//布置精灵_1
            // First empty fight slot, or -1 when all three are taken; a pet can only be added
            // while a slot is free.
            int petEmpty = -1;
            for (int i = 0; i < 3; i++)
            {
                if (fightPet[i] < 0)
                {
                    petEmpty = i;
                    break;
                }
            }
            // The first bottom button shows the window start itself. The index falls back to 0
            // past index 6, and also when it lands on a negative entry, which marks an unused
            // place in the seven-entry list.
            int tempPetShowPoint = nowShowIndexPoint_fightBefore;
            if (tempPetShowPoint > 6)
            {
                tempPetShowPoint = 0;
            }//图标循环检测
            if (canUserPet_fightBefore[tempPetShowPoint] < 0)
            {
                tempPetShowPoint = 0;
            }//当表点选完了图标时显示第一个图标
            // An entry of 10 or more means pet (entry % 10) is already placed. Subtracting 10
            // deselects it and the first fightPet slot holding that pet is emptied. Below 10, the
            // pet goes into the first free slot and 10 is added as the selected flag. Example:
            // entry 3 with slot 1 free becomes 13 and fightPet[1] = 3; a second tap turns it back
            // to 3 and empties that slot. Pet ids must stay below 10 for % 10 to return them.
            if (canUserPet_fightBefore[tempPetShowPoint] >= 10)
            {
                canUserPet_fightBefore[tempPetShowPoint] -= 10;
                for (int i = 0; i < 3; i++)
                {
                    if (fightPet[i] == (canUserPet_fightBefore[tempPetShowPoint] % 10))
                    {
                        fightPet[i] = -1;
                        break;
                    }
                }
            }
            else if (canUserPet_fightBefore[tempPetShowPoint] < 10 && petEmpty >= 0)
            {
                canUserPet_fightBefore[tempPetShowPoint] += 10;
                fightPet[petEmpty] = canUserPet_fightBefore[tempPetShowPoint] % 10;
            }
            updatePetButtonShow();
        }//布置精灵_1
        else if (petBottomButton_2_fightBefore.IsPush())
        {//布置精灵_2
            int petEmpty = -1;
            for (int i = 0; i < 3; i++)
            {
                if (fightPet[i] < 0)
                {
                    petEmpty = i;
                    break;
                }
            }
            int tempPetShowPoint = nowShowIndexPoint_fightBefore;
            // The second bottom button shows the entry one after the window start, with the same
            // fallback rules. Example: a start of 6 steps to 7, which falls back to 0; a start of
            // 2 whose entry 3 is negative also falls back to 0.
            tempPetShowPoint++;
            if (tempPetShowPoint > 6)
            {
                tempPetShowPoint = 0;
            }//图标循环检测
            if (canUserPet_fightBefore[tempPetShowPoint] < 0)
            {
                tempPetShowPoint = 0;
            }//当表点选完了图标时显示第一个图标
            if (canUserPet_fightBefore[tempPetShowPoint] >= 10)
            {
                canUserPet_fightBefore[tempPetShowPoint] -= 10;
                for (int i = 0; i < 3; i++)
                {
                    if (fightPet[i] == (canUserPet_fightBefore[tempPetShowPoint] % 10))
                    {
                        fightPet[i] = -1;
                        break;
                    }
                }
            }
            else if (canUserPet_fightBefore[tempPetShowPoint] < 10 && petEmpty >= 0)
            {
                canUserPet_fightBefore[tempPetShowPoint] += 10;
                fightPet[petEmpty] = canUserPet_fightBefore[tempPetShowPoint] % 10;
            }
            updatePetButtonShow();
        }//布置精灵_2
        else if (petBottomButton_3_fightBefore.IsPush())
        {//布置精灵_3
            int petEmpty = -1;
            for (int i = 0; i < 3; i++)
            {
                if (fightPet[i] < 0)
                {
                    petEmpty = i;
                    break;
                }
            }
            int tempPetShowPoint = nowShowIndexPoint_fightBefore;
            tempPetShowPoint++;
            if (tempPetShowPoint > 6)
            {
                tempPetShowPoint = 0;
            }//图标循环检测
            if (canUserPet_fightBefore[tempPetShowPoint] < 0)
            {
                tempPetShowPoint = 0;
            }//当表点选完了图标时显示第一个图标

            // The third button steps a second time, applying the fallback after each step, so a
            // window near the end of the list shows the first pets again.
            tempPetShowPoint++;
            if (tempPetShowPoint > 6)
            {
                tempPetShowPoint = 0;
            }//图标循环检测
            if (canUserPet_fightBefore[tempPetShowPoint] < 0)
            {
                tempPetShowPoint = 0;
            }//当表点选完了图标时显示第一个图标
            if (canUserPet_fightBefore[tempPetShowPoint] >= 10)
            {
                canUserPet_fightBefore[tempPetShowPoint] -= 10;
                for (int i = 0; i < 3; i++)
                {
                    if (fightPet[i] == (canUserPet_fightBefore[tempPetShowPoint] % 10))
                    {
                        fightPet[i] = -1;
                        break;
                    }
                }
            }
            else if (canUserPet_fightBefore[tempPetShowPoint] < 10 && petEmpty >= 0)
            {
                canUserPet_fightBefore[tempPetShowPoint] += 10;
                fightPet[petEmpty] = canUserPet_fightBefore[tempPetShowPoint] % 10;
            }
            updatePetButtonShow();
        }//布置精灵_3
        else if (petButton_1_fightBefore.IsPush())
        {//petButton_1
            // Empties slot 0 and removes the +10 flag from the first list entry holding the same
            // pet, so that pet can be picked again; slots 1 and 2 below work the same way.
            if (fightPet[0] >= 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    if ((canUserPet_fightBefore[i] % 10) == fightPet[0])
                    {
                        canUserPet_fightBefore[i] = canUserPet_fightBefore[i] % 10;
                        break;
                    }
                }
                fightPet[0] = -1;
            }
            updatePetButtonShow();
        }
        else if (petButton_2_fightBefore.IsPush())
        {
            if (fightPet[1] >= 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    if ((canUserPet_fightBefore[i] % 10) == fightPet[1])
                    {
                        canUserPet_fightBefore[i] = canUserPet_fightBefore[i] % 10;
                        break;
                    }
                }
                fightPet[1] = -1;
            }
            updatePetButtonShow();
        }
        else if (petButton_3_fightBefore.IsPush())
        {
            if (fightPet[2] >= 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    if ((canUserPet_fightBefore[i] % 10) == fightPet[2])
                    {
                        canUserPet_fightBefore[i] = canUserPet_fightBefore[i] % 10;
                        break;
                    }
                }
                fightPet[2] = -1;
            }
            updatePetButtonShow();
        }//petButton_3
        else if (leftButton_fightBefore.IsPush() && nowCanUsePet_fightBefore > 3)
        {//leftButton_fightBefore
            nowShowIndexPoint_fightBefore++;
            if (nowShowIndexPoint_fightBefore > 6)
            {
                nowShowIndexPoint_fightBefore = 0;
            }
            else if (canUserPet_fightBefore[nowShowIndexPoint_fightBefore] < 0)
            {
                nowShowIndexPoint_fightBefore = 0;
            }
            updatePetBottomShow_fightBefore();
        }//leftButton_fightBefore
        else if (rightButton_fightBefore.IsPush() && nowCanUsePet_fightBefore > 3)
        {//rightButton_fightBefore
            // Right moves the start back, wrapping from below 0 up to 6, then keeps stepping back
            // over negative entries until it rests on a non-negative one.
            nowShowIndexPoint_fightBefore--;
            if (nowShowIndexPoint_fightBefore < 0)
            {
                nowShowIndexPoint_fightBefore = 6;
            }
            while (canUserPet_fightBefore[nowShowIndexPoint_fightBefore] < 0)
            {
                nowShowIndexPoint_fightBefore--;
            }
            updatePetBottomShow_fightBefore();
        }//rightButton_fightBefore
        // Start and close are tested outside the chain above, so they are still handled in a call
        // where a pet button also acted.
        if (startFight_fightBefore.IsPush())
        {
            StartFight();
        }
        else if (closeFightBeforeButton.IsPush())
        {
            changeWitchPanel(0);
        }
    }

    /// <summary>
    /// Prices a pet or skill upgrade for choosePetType and opens the shared confirmation panel; the
    /// cost is only deducted in processMakeSureLevel.
    /// </summary>
    void processPetInfo()
    {
        UIShow uiShow = null;
        for (int i = 0; i < petInfoButtonLists.Count; i++)
        {
            uiShow = (UIShow)petInfoButtonLists[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (levelUpButton_petInfo.IsPush())
        {
            // Pet level upgrades are offered only below level 9. The cost grows with the square of
            // the next level: a base of 100 at level 2 gives 100 * 3 * 3 = 900.
            if (petLevels[choosePetType] < 9)
            {
                costInt_makeSureLevel = petLevelsCost[choosePetType] * (petLevels[choosePetType] + 1) * (petLevels[choosePetType] + 1);
                isLevelUpSkill_makeSureLevel = false;
                changeWitchPanel(WITCHPANEL_BY_MAKESURE_LEVEL);
            }
        }
        else if (skillUpButton_petInfo.IsPush() && petSkillLevels[choosePetType] < 4)
        {
            costInt_makeSureLevel = petSkillLevelsCost[choosePetType] * (petSkillLevels[choosePetType] + 1) * (petSkillLevels[choosePetType] + 1);
            isLevelUpSkill_makeSureLevel = true;
            changeWitchPanel(WITCHPANEL_BY_MAKESURE_LEVEL);
        }
        // Close is tested separately from the upgrade buttons.
        if (closeButton_petInfo.IsPush())
        {
            changeWitchPanel(-2);
        }
    }

    /// <summary>
    /// Starts a fight only when userStr[1] is above 0 and at least one slot is filled. When
    /// userStr[1] is 0 or below, panel 10 opens instead; when every slot is empty, nothing happens.
    /// </summary>
    void StartFight()
    {
        if (userStr[1] > 0)
        {
            bool canGo = false;
            for (int i = 0; i < 3; i++)
            {
                if (fightPet[i] >= 0)
                {
                    canGo = true;
                    break;
                }
            }
            if (canGo)
            {
                // Joins the filled slots in slot order with underscores and pads the result with
                // -1 up to three entries. Example: fightPet {-1, 4, 2} gives "4_2_-1", so empty
                // slots always end up at the end of the string.
                string tempPetString = string.Empty;
                int havaPetNumber = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (fightPet[i] >= 0)
                    {
                        if (havaPetNumber > 0)
                        {
                            tempPetString += "_" + fightPet[i];
                        }
                        else
                        {
                            tempPetString += fightPet[i];
                        }
                        havaPetNumber++;
                    }
                }
                for (int i = havaPetNumber; i < 3; i++)
                {
                    if (havaPetNumber > 0)
                    {
                        tempPetString += "_-1";
                    }
                    else
                    {
                        tempPetString += "-1";
                    }
                }
                // The same string is written under both keys.
                MainBackground.WriteJustPrefsStr(KEY_FIGHT_PET, tempPetString);
                MainBackground.WriteJustPrefsStr(KEY_PET_LAST_USE, tempPetString);
                // Takes one from userStr[1] and stores the background's y position in thousandths,
                // truncated toward zero: y = 1.2345 is stored as 1234.
                userStr[1]--;
                userStr[14] = (int)(moveBackgroud_main.transform.position.y * 1000f);
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
                SaveBackGetPowerTime(-1);

                AddUIShow(0f, 0f, -30f, 18, 32, 277, 0);
                AddUIShow(0f, 0f, -31f, 0, 0, 7, 3);
                // Every save is done before the asynchronous load of the main_fight scene starts.
                Application.LoadLevelAsync("main_fight");

            }
        }
        else
        {
            changeWitchPanel(10);
        }
    }

    /// <summary>
    /// Shop panel with three pages picked by tab buttons. A tab tap and a page button are never
    /// both acted on in the same call.
    /// </summary>
    void processShop()
    {
        UIShow uiShow = null;
        for (int i = 0; i < shopUIButtonLists.Count; i++)
        {
            uiShow = (UIShow)shopUIButtonLists[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (closeButton_shop.IsPush())
        {
            changeWitchPanel(0);
        }

        // The tab buttons get CheckTouch but no ClearShow when there is no touch.
        for (int i = 0; i < showCheckBoxLists.Count; i++)
        {
            uiShow = (UIShow)showCheckBoxLists[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
        }
        int findCheckPos = -1;
        for (int i = 0; i < showCheckBoxLists.Count; i++)
        {
            uiShow = (UIShow)showCheckBoxLists[i];
            if (uiShow.IsPush())
            {
                uiShow.changeToState(1);
                findCheckPos = i;
                break;
            }
        }
        // When a different tab was tapped, all three page backgrounds are given changeX(…, 300f)
        // and then only the chosen one is given changeX(…, 0f), which leaves a single page in
        // place.
        if (findCheckPos >= 0 && findCheckPos != nowPageChoose_shop)
        {
            nowPageChoose_shop = findCheckPos;
            changeX(giftShopBack_shop.transform, 300f);
            changeX(toolShopBack_shop.transform, 300f);
            changeX(diamondShopBack_shop.transform, 300f);
            if (nowPageChoose_shop == 0)
            {
                pageLeftButton_shop.changeToState(1);
                changeX(giftShopBack_shop.transform, 0f);
            }
            else if (nowPageChoose_shop == 1)
            {
                pageCenterButton_shop.changeToState(1);
                //恢复显示状态
                changeX(toolShopBack_shop.transform, 0f);
            }
            else
            {
                pageRightButton_shop.changeToState(1);
                changeX(diamondShopBack_shop.transform, 0f);
            }
        }
        else
        {
            // With no tab change, the current tab is set back to state 1 on every call, and only
            // the current page's buttons are processed.
            if (nowPageChoose_shop == 0)
            {
                pageLeftButton_shop.changeToState(1);
            }
            else if (nowPageChoose_shop == 1)
            {
                pageCenterButton_shop.changeToState(1);
            }
            else
            {
                pageRightButton_shop.changeToState(1);
            }
            int pushPos = -1;
            if (nowPageChoose_shop == 0)
            {
                for (int i = 0; i < shopGiftButtonLists.Count; i++)
                {
                    uiShow = (UIShow)shopGiftButtonLists[i];
                    if (isPushButton || oldTouchOk)
                    {
                        uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
                    }
                    else
                    {
                        uiShow.ClearShow();
                    }
                }
                for (int i = 0; i < shopGiftButtonLists.Count; i++)
                {
                    uiShow = (UIShow)shopGiftButtonLists[i];
                    if (uiShow.IsPush())
                    {
                        // Every gift button uses giftType 12; the first button opens the
                        // confirmation in mode 5 and all others in mode 6.
                        int giftType = 12;
                        if (i == 0)
                        {
                            ShowMakeSurePanel(5, giftType, giftType, 0);
                        }
                        else
                        {
                            ShowMakeSurePanel(6, giftType, giftType, 0);
                        }
                        break;
                    }
                }
            }
            else if (nowPageChoose_shop == 1)
            {
                // The refresh loop stops at the first button whose CheckTouch returns true. uiShow
                // therefore still points at that button for the IsPush checks below, and the
                // buttons after it are not refreshed in that call.
                pushPos = -1;
                for (int i = 0; i < shopToolButtonLists.Count; i++)
                {
                    uiShow = (UIShow)shopToolButtonLists[i];
                    if (isPushButton || oldTouchOk)
                    {
                        if (uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1))
                        {
                            pushPos = i;
                            break;
                        }
                    }
                    else
                    {
                        uiShow.ClearShow();
                    }
                }
                // The index ranges pick the purchase: 0 to 3 use getToolKeyToType and
                // toolOnePrice, 4 to 5 use tempNumber_byVality, and 6 to 7 use tempNumber_byGold.
                if (pushPos >= 0 && pushPos < 4)
                {
                    if (uiShow.IsPush())
                    {
                        ShowMakeSurePanelTool(getToolKeyToType[pushPos], 1, toolOnePrice[pushPos], 0);
                    }
                }
                else if (pushPos >= 4 && pushPos < 6)
                {
                    if (uiShow.IsPush())
                    {
                        // Maps index 4 to 1 and index 5 to 2. The table is read in strides of 3,
                        // so index 4 reads entries 1, 4 and 7.
                        int valityPos = pushPos - 3;
                        ShowMakeSurePanel(2, tempNumber_byVality[valityPos], tempNumber_byVality[valityPos + 3], tempNumber_byVality[valityPos + 6]);
                    }
                }
                else if (pushPos >= 6 && pushPos < 8)
                {
                    if (uiShow.IsPush())
                    {
                        // Maps index 6 to 1 and index 7 to 2, so index 6 reads tempNumber_byGold
                        // entries 1 and 4.
                        int goldPos = pushPos - 5;
                        ShowMakeSurePanel(0, tempNumber_byGold[goldPos], tempNumber_byGold[goldPos + 3], 0);
                    }
                }
            }
            else if (nowPageChoose_shop == 2)
            {
                for (int i = 0; i < shopDiamondButtonLists.Count; i++)
                {
                    uiShow = (UIShow)shopDiamondButtonLists[i];
                    if (isPushButton || oldTouchOk)
                    {
                        uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
                    }
                    else
                    {
                        uiShow.ClearShow();
                    }
                }
                pushPos = -1;
                for (int i = 0; i < shopDiamondButtonLists.Count; i++)
                {
                    uiShow = (UIShow)shopDiamondButtonLists[i];
                    if (uiShow.IsPush())
                    {
                        pushPos = i;
                        break;
                    }
                }
                if (pushPos >= 0)
                {
                    // shopDiamondkeyTo is read as three blocks of four: button 1 reads entries 1,
                    // 5 and 9.
                    ShowMakeSurePanel(1, shopDiamondkeyTo[pushPos], shopDiamondkeyTo[pushPos + 4], shopDiamondkeyTo[pushPos + 8]);
                }
            }
        }
    }
    /// <summary>
    /// Unlike the other panels, once CheckTouch reports a hit on one button, every later button in
    /// the list is cleared. At most one button takes the touch per call.
    /// </summary>
    void processSet()
    {
        UIShow uiShow = null;
        bool oldHasChange = false;
        for (int i = 0; i < setButtonLists_set.Count; i++)
        {
            uiShow = (UIShow)setButtonLists_set[i];
            if (oldHasChange)
            {
                uiShow.ClearShow();
            }
            else
            {
                if (isPushButton || oldTouchOk)
                {
                    if (uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1))
                    {
                        oldHasChange = true;
                    }
                }
                else
                {
                    uiShow.ClearShow();
                }
            }
        }
        if (closeButton_set.IsPush())
        {
            // The Android activity handle is looked up on first use and kept in cls and ddd;
            // moreGame_set uses the same cached handle.
            if (cls == null)
            {
                cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
            }
            ddd.Call("QuitGame");
        }
        else if (questionButton_set.IsPush())
        {
            changeWitchPanel(WITCHPANEL_HELP);
        }
        else if (voice_set.IsPush())
        {
            // Any nonzero value becomes 0 and 0 becomes 1. The button's image type is switched to
            // match before userStr is saved.
            if (userStr[8] == 0)
            {
                userStr[8] = 1;
            }
            else
            {
                userStr[8] = 0;
            }
            if (userStr[8] == 1)
            {
                voice_set.setType(334);
            }
            else
            {
                voice_set.setType(44);
            }
            MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
        }
        else if (backMusic_set.IsPush())
        {
            // Same toggle for userStr[7]. setBackgroundMusic receives true when the new value is
            // 0.
            if (userStr[7] == 0)
            {
                userStr[7] = 1;
            }
            else
            {
                userStr[7] = 0;
            }
            if (userStr[7] == 1)
            {
                backMusic_set.setType(335);
            }
            else
            {
                backMusic_set.setType(61);
            }
            MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
            setBackgroundMusic(userStr[7] == 0);
        }
        else if (closeButton_set.IsPush())
        {
            changeWitchPanel(0);
        }
        else if (moreGame_set.IsPush())
        {
            if (cls == null)
            {
                cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
            }
            ddd.Call("MoreGame");
        }

    }
    /// <summary>
    /// The pushed-button search leaves out the last button in the list. A hit on button i opens the
    /// confirmation with tempNumber_byGold[i] and tempNumber_byGold[i + 3].
    /// </summary>
    void processByGold()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_byGold.Count; i++)
        {
            uiShow = (UIShow)buttonLists_byGold[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (closeButton_byGold.IsPush())
        {
            changeWitchPanel(0);
        }
        int findPushPos = -1;
        for (int i = 0; i < (buttonLists_byGold.Count - 1); i++)
        {
            uiShow = (UIShow)buttonLists_byGold[i];
            if (uiShow.IsPush())
            {
                findPushPos = i;
                break;
            }
        }
        if (findPushPos >= 0)
        {
            ShowMakeSurePanel(0, tempNumber_byGold[findPushPos], tempNumber_byGold[findPushPos + 3], 0);
        }
    }

    /// <summary>
    /// Claims row userStr[10] of userWeekReward, then advances the row and stamps the claim day.
    /// </summary>
    void processByGive()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_byGive.Count; i++)
        {
            uiShow = (UIShow)buttonLists_byGive[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (getButton_byGive.IsPush())
        {
            // Rows are five ints wide, and offset 0 is not read here. Two (type, amount) pairs sit
            // at offsets 1–2 and 3–4; row 2 reads types at 11 and 13 and amounts at 12 and 14.
            // Type 0 adds to userStr[0], 1 to userStr[3], 2 to userStr[1], and 3 to 6 to
            // userToolNumber[0] to [3]. Any other type is skipped.
            int tempGiftPos = userStr[10];
            for (int i = 0; i < 2; i++)
            {
                if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 0)
                {
                    userStr[0] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 1)//金币
                {
                    userStr[3] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 2)//体力
                {
                    userStr[1] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 3)//加血道具
                {
                    userToolNumber[0] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 4)//连锁球道具
                {
                    userToolNumber[1] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 5)//范围球道具
                {
                    userToolNumber[2] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
                else if (userWeekReward[tempGiftPos * 5 + 1 + i * 2] == 6)//锤子道具
                {
                    userToolNumber[3] += userWeekReward[tempGiftPos * 5 + 2 + i * 2];
                }
            }
            MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, userToolNumber);
            userStr[10]++;
            // Stores the year times 1000 plus the day of the year, so day 45 fills the last three
            // digits with 045.
            userStr[2] = DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear;
            isSameDay_byGive = true;
            MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
            InitMainUINumber();
            initTheByGive();
            changeWitchPanel(WITCHPANEL_SUPER_GIFT);
        }
        else if (closeButton_byGived.IsPush())
        {
            changeWitchPanel(0);
        }
    }

    /// <summary>
    /// Claims the star reward at nowShowIndex_byStar; a negative index means there is nothing to
    /// claim, and the tap is ignored.
    /// </summary>
    void processByStar()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_byStar.Count; i++)
        {
            uiShow = (UIShow)buttonLists_byStar[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (getButton_byStar.IsPush())
        {
            if (nowShowIndex_byStar >= 0)
            {
                userStr[9] = nowShowIndex_byStar + 1;
                // Turns the first field of every row up to and including the claimed one negative;
                // zero and already negative values are left alone. The length checks skip rows
                // that the table is too short to hold.
                for (int i = 0; i < userStr[9]; i++)
                {
                    if (userStarReward.Length > i * 5 && userStarReward[i * 5] > 0)
                    {
                        userStarReward[i * 5] *= -1;
                    }
                }
                if (userStarReward.Length > nowShowIndex_byStar * 5)
                {
                    // The row layout and type codes match the weekly reward in processByGive.
                    for (int i = 0; i < 2; i++)
                    {
                        if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 0)
                        {
                            userStr[0] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 1)//金币
                        {
                            userStr[3] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 2)//体力
                        {
                            userStr[1] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 3)//加血道具
                        {
                            userToolNumber[0] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 4)//连锁球道具
                        {
                            userToolNumber[1] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 5)//范围球道具
                        {
                            userToolNumber[2] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                        else if (userStarReward[nowShowIndex_byStar * 5 + 1 + i * 2] == 6)//锤子道具
                        {
                            userToolNumber[3] += userStarReward[nowShowIndex_byStar * 5 + 2 + i * 2];
                        }
                    }
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, userToolNumber);
                }
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
                // The next star target is recomputed after the save, and the counter and panel are
                // refreshed from it.
                calNextStarNeed();
                starAll.SetNumber(nextStarGetNeed, true);
                InitMainUINumber();
                initTheGetStar();
            }
        }
        else if (closeButton_byStar.IsPush())
        {
            changeWitchPanel(0);
        }
    }

    /// <summary>
    /// Carries out the upgrade that processPetInfo priced, using costInt_makeSureLevel and
    /// isLevelUpSkill_makeSureLevel.
    /// </summary>
    void processMakeSureLevel()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_makeSureLevel.Count; i++)
        {
            uiShow = (UIShow)buttonLists_makeSureLevel[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (sure_makeSureLevel.IsPush())      //确定购买
        {
            // On success, the cost is deducted from userStr[0], and either the skill level or the
            // pet level of choosePetType goes up by one and is saved under its own key before
            // userStr is saved.
            if (userStr[0] >= costInt_makeSureLevel)
            {
                userStr[0] -= costInt_makeSureLevel;
                InitMainUINumber();
                if (isLevelUpSkill_makeSureLevel)
                {
                    petSkillLevels[choosePetType]++;
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_SKILL_LEVEL, petSkillLevels);
                }
                else
                {
                    petLevels[choosePetType]++;
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_LEVEL, petLevels);
                }
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
                changeWitchPanel(4);
            }
            else
            {
                // Type 1 makes the diamond prompt's confirm open panel 9. This panel is cleared
                // before the prompt opens.
                type_makeSureDiamand = 1;
                changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_LEVEL);
                changeWitchPanel(WITCHPANEL_BY_MAKESURE_DIAMAND);
            }
        }
        else if (cancle_makeSureLevel.IsPush())   //取消购买
        {
            changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_LEVEL);
        }
    }

    /// <summary>
    /// type_makeSureDiamand chooses where confirm leads: 0 reopens the shop on page 2 and any other
    /// value opens panel 9. The prompt is cleared first in both cases.
    /// </summary>
    void processMakeSureDiamand()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_makeSureDiamand.Count; i++)
        {
            uiShow = (UIShow)buttonLists_makeSureDiamand[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (sure_makeSureDiamand.IsPush())      //确定购买
        {
            if (type_makeSureDiamand == 0)
            {
                changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_DIAMAND);
                nowPageChoose_shop = 2;
                changeWitchPanel(1);
            }
            else
            {
                changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_DIAMAND);
                changeWitchPanel(9);
            }
        }
        else if (cancle_makeSureDiamand.IsPush())   //取消购买
        {
            changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_DIAMAND);
        }
    }

    /// <summary>
    /// Buys makeSureType_Tool in a chosen amount, paid from userStr[3] at makeSureSecondData_Tool
    /// per unit.
    /// </summary>
    void processMakeSureTool()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_makeSureTool.Count; i++)
        {
            uiShow = (UIShow)buttonLists_makeSureTool[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }
        if (loseNumber_makeSureTool.IsPush())
        {
            // The minus and plus buttons keep the amount between 1 and 99. The shown count and the
            // cost follow it: a unit price of 50 at count 3 shows 150.
            if (getToolNumber_makeSureTool.nowNum > 1)
            {
                getToolNumber_makeSureTool.SetNumber(getToolNumber_makeSureTool.nowNum - 1, false);
                getToolShowNumber_makeSureTool.SetNumber(getToolNumber_makeSureTool.nowNum, false);
                costNumber_makeSureTool.SetNumber(makeSureSecondData_Tool * getToolShowNumber_makeSureTool.nowNum, false);
            }
        }
        else if (addNumber_makeSureTool.IsPush())
        {
            if (getToolNumber_makeSureTool.nowNum < 99)
            {
                getToolNumber_makeSureTool.SetNumber(getToolNumber_makeSureTool.nowNum + 1, false);
                getToolShowNumber_makeSureTool.SetNumber(getToolNumber_makeSureTool.nowNum, false);
                costNumber_makeSureTool.SetNumber(makeSureSecondData_Tool * getToolShowNumber_makeSureTool.nowNum, false);
            }
        }
        if (sure_makeSureTool.IsPush())      //确定购买
        {
            // The cost is worked out again here from the count, not read from
            // costNumber_makeSureTool.
            int costTemp = getToolNumber_makeSureTool.nowNum * makeSureSecondData_Tool;
            if (userStr[3] >= costTemp)
            {
                userStr[3] -= costTemp;
                userToolNumber[makeSureType_Tool] += getToolNumber_makeSureTool.nowNum;
                InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, userToolNumber);
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
                changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_TOOL);
            }
            else
            {
                // Type 0 makes the diamond prompt send the player back to shop page 2.
                type_makeSureDiamand = 0;
                changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_TOOL);
                changeWitchPanel(WITCHPANEL_BY_MAKESURE_DIAMAND);
            }
        }
        else if (cancle_makeSureTool.IsPush())   //取消购买
        {
            changeWitchPanel(WITCHPANEL_CLEAR_MAKESURE_TOOL);
        }
    }

    /// <summary>
    /// Both buttons return to panel 12. Confirm also stores getType_superGift in userStr at index
    /// WITCHPANEL_CLEAR_MAKESURE_TOOL, saves userStr, and then calls nowBuyThing(14, 1).
    /// </summary>
    void processSuperGift()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_superGift.Count; i++)
        {
            uiShow = (UIShow)buttonLists_superGift[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }

        if (cancle_superGift.IsPush())   //取消购买
        {
            changeWitchPanel(12);
        }
        else if (sure_superGift.IsPush())
        {
            changeWitchPanel(12);
            userStr[WITCHPANEL_CLEAR_MAKESURE_TOOL] = getType_superGift;
            MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, userStr);
            nowBuyThing(14, 1);
        }
    }

    /// <summary>
    /// Its only action is the close button, which returns to panel 0.
    /// </summary>
    void processMianZe()
    {
        UIShow uiShow = null;
        for (int i = 0; i < buttonLists_mianze.Count; i++)
        {
            uiShow = (UIShow)buttonLists_mianze[i];
            if (isPushButton || oldTouchOk)
            {
                uiShow.CheckTouch(vTemp.x, vTemp.y, isPushButton ? 2 : 1);
            }
            else
            {
                uiShow.ClearShow();
            }
        }

        if (closeUrl_mianze.IsPush())
        {
            changeWitchPanel(0);
        }
    }
}
