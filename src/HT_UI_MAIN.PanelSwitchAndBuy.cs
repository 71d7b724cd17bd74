/*
 * Switches the main UI between its panels, and applies purchases and rewards. changeWitchPanel
 * keeps the current panel in witchPanel and, for dialogs that open over another panel, keeps the
 * panel to return to in petInfoOldPanel. A panel is shown by moving its background to x 0 and
 * hidden by moving it out to x 100, 300 or -100, and z decides which dialog lies in front.
 * nowBuyThing passes a product id and count to the Android activity, and getSomeThing grants a
 * finished purchase by product id to userStr, userToolNumber and petUnlock and saves them. The
 * star and weekly reward panels read five-value records from userStarReward and userWeekReward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class HT_UI_MAIN : MonoBehaviour
{
    /// <summary>
    /// Works in two stages: the first chain records the return panel and may replace the argument,
    /// and the second chain sets up and shows the panel the argument then names. For example,
    /// clearing the level dialog opened over panel P moves the dialog to x 100 and then runs P's
    /// own setup again.
    /// </summary>
    private void changeWitchPanel(int witchPanel)
    {
        // WITCHPANEL_CLEAR skips the bookkeeping, so witchPanel keeps naming the current panel;
        // the clear value only hides panels in the second stage.
        if (witchPanel != WITCHPANEL_CLEAR)
        {
            if (witchPanel == WITCHPANEL_CLEAR_PET_INFO)
            {
                this.changeX(this.background_petInfo.transform, -100f);
                this.witchPanel = WITCHPANEL_PET;
                // The argument is replaced by the pet panel, so the second stage rebuilds the pet
                // panel.
                witchPanel = this.witchPanel;
            }
            else if (witchPanel == WITCHPANEL_PET_INFO)
            {
                // There is a single petInfoOldPanel slot, so a dialog opened over another dialog
                // overwrites the first one's return panel.
                this.petInfoOldPanel = this.witchPanel;
                this.witchPanel = witchPanel;
            }
            else if (witchPanel == WITCHPANEL_BY_MAKESURE)
            {
                this.petInfoOldPanel = this.witchPanel;
                this.witchPanel = witchPanel;
            }
            else if (witchPanel == WITCHPANEL_CLEAR_MAKESURE)
            {
                this.witchPanel = this.petInfoOldPanel;
                witchPanel = this.witchPanel;
            }
            else if (witchPanel == WITCHPANEL_BY_MAKESURE_TOOL)
            {
                this.petInfoOldPanel = this.witchPanel;
                this.witchPanel = witchPanel;
            }
            else if (witchPanel == WITCHPANEL_CLEAR_MAKESURE_TOOL)
            {
                this.witchPanel = this.petInfoOldPanel;
                witchPanel = this.witchPanel;
            }
            else if (witchPanel == WITCHPANEL_BY_MAKESURE_DIAMAND)
            {
                // The diamond dialog records a return panel only for type 0; for any other type,
                // clearing it goes to the pet info panel instead.
                if (this.type_makeSureDiamand == 0)
                {
                    this.petInfoOldPanel = this.witchPanel;
                    this.witchPanel = witchPanel;
                }
                else
                {
                    this.witchPanel = witchPanel;
                }
            }
            else if (witchPanel == WITCHPANEL_CLEAR_MAKESURE_DIAMAND)
            {
                this.changeX(this.background_makeSureDiamand.transform, -100f);
                if (this.type_makeSureDiamand == 0)
                {
                    this.witchPanel = this.petInfoOldPanel;
                    witchPanel = this.witchPanel;
                }
                else
                {
                    this.witchPanel = WITCHPANEL_PET_INFO;
                    witchPanel = this.witchPanel;
                }
            }
            else if (witchPanel == WITCHPANEL_BY_MAKESURE_LEVEL)
            {
                this.petInfoOldPanel = this.witchPanel;
                this.witchPanel = witchPanel;
            }
            else if (witchPanel == WITCHPANEL_CLEAR_MAKESURE_LEVEL)
            {
                this.changeX(this.background_makeSureLevel.transform, 100f);
                this.witchPanel = this.petInfoOldPanel;
                witchPanel = this.witchPanel;
            }
            else
            {
                this.witchPanel = witchPanel;
            }
        }
        if (witchPanel == WITCHPANEL_CLEAR)
        {
            // Panels are pushed to x 100 or 300, both far outside the 18-unit-wide view centred on
            // x 0.
            this.changeX(this.background_petSure.transform, 100f);
            this.changeX(this.background_shop.transform, 100f);
            this.changeX(this.background_pet.transform, 100f);
            this.changeX(this.background_fightBefore.transform, 100f);
            this.changeX(this.background_petInfo.transform, 100f);
            this.changeX(this.background_set.transform, 100f);
            this.changeX(this.background_byGive.transform, 100f);
            this.changeX(this.background_byGold.transform, 100f);
            this.changeX(this.background_byVality.transform, 100f);
            this.changeX(this.background_byStar.transform, 100f);
            this.changeX(this.background_makeSure.transform, 100f);
            this.changeX(this.background_makeSureTool.transform, 100f);
            this.changeX(this.background_makeSureDiamand.transform, 100f);
            this.changeX(this.background_makeSureLevel.transform, 100f);
            this.changeX(this.background_help.transform, 100f);
            this.changeX(this.background_starEnough.transform, 100f);
            this.changeX(this.background_firstCharge.transform, 300f);
            this.changeX(this.background_inputNumber.transform, 300f);
            this.changeX(this.background_superGift.transform, 300f);
            this.changeX(this.background_openUrl.transform, 300f);
            this.changeX(this.background_mianze.transform, 300f);

            // Clearing also stops the OnGUI text field, which is drawn only while
            // isInput_inputNumber is set.
            this.isInput_inputNumber = false;

            this.showOwl(false);
            this.nowPanel = null;
        }
        if (witchPanel == WITCHPANEL_UI_MAIN)
        {
            this.judgeWeekGive();

            // isSameDay_byGive, refreshed by judgeWeekGive, chooses the give button's picture and
            // function, and the size is then taken from that picture's rectangle.
            int giveButtonType = 0x8d;
            if (this.isSameDay_byGive)
            {
                this.giveButton_mainUI.setType(0x8d, 1);
            }
            else
            {
                giveButtonType = 0x166;
                this.giveButton_mainUI.setType(9, 3);
            }
            float x = getW(UIShow.imgUv[giveButtonType, 0, 2] - UIShow.imgUv[giveButtonType, 0, 0]);
            float y = getH(UIShow.imgUv[giveButtonType, 0, 3] - UIShow.imgUv[giveButtonType, 0, 1]);
            // Multiplying by localScale / lossyScale turns the wanted world size into a local
            // scale under scaled parents. For example, a parent scale of 2 and a wanted width of 3
            // give a local width of 1.5.
            this.giveButton_mainUI.transform.localScale = new Vector3(x * (this.giveButton_mainUI.transform.localScale.x / this.giveButton_mainUI.transform.lossyScale.x), y * (this.giveButton_mainUI.transform.localScale.y / this.giveButton_mainUI.transform.lossyScale.y), this.giveButton_mainUI.transform.localScale.z);

            int starRewardPos = -1;
            // The first record with a positive need is the next star reward; the marker shows once
            // userStr[5] reaches that need. Records with zero or negative needs are passed over.
            for (int i = 0; i < this.userStarReward.Length; i += 5)
            {
                if (this.userStarReward[i] > 0)
                {
                    starRewardPos = i;
                    break;
                }
            }
            if (starRewardPos >= 0)
            {
                if (this.userStr[5] >= this.userStarReward[starRewardPos])
                {
                    this.starGet_mainUI.gameObject.SetActive(true);
                }
                else
                {
                    this.starGet_mainUI.gameObject.SetActive(false);
                }
            }
            else
            {
                this.starGet_mainUI.gameObject.SetActive(false);
            }

            this.changeWitchPanel(-1);
            this.changeX(this.mainUIBackground.transform, 0f);
            this.moveSpeed = 0f;
            this.needMove = false;
        }
        else if (witchPanel == WITCHPANEL_SHOP)
        {
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.nowPanel = this.background_shop;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_shop.transform, 0f);
            this.pageLeftButton_shop.changeToState(0);
            this.pageCenterButton_shop.changeToState(0);
            this.pageRightButton_shop.changeToState(0);
            this.changeX(this.giftShopBack_shop.transform, 300f);
            this.changeX(this.toolShopBack_shop.transform, 300f);
            this.changeX(this.diamondShopBack_shop.transform, 300f);
            // 0 and 1 select the gift and tool pages; any other value shows the diamond page. The
            // selected tab goes to state 1 and the other two stay at 0.
            if (this.nowPageChoose_shop == 0)
            {
                this.pageLeftButton_shop.changeToState(1);
                this.changeX(this.giftShopBack_shop.transform, 0f);
            }
            else if (this.nowPageChoose_shop == 1)
            {
                this.pageCenterButton_shop.changeToState(1);
                this.changeX(this.toolShopBack_shop.transform, 0f);
            }
            else
            {
                this.pageRightButton_shop.changeToState(1);
                this.changeX(this.diamondShopBack_shop.transform, 0f);
            }
        }
        else if (witchPanel == WITCHPANEL_PET)
        {
            this.InitThePetShow_pet();
            this.changeWitchPanel(-1);
            this.nowPanel = this.pictureBack_pet;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_pet.transform, 0f);
            this.moveSpeed = 0f;
            this.needMove = false;
        }
        else if (witchPanel == WITCHPANEL_PET_INFO)
        {
            // Pet info opens over the current panel at z -20 without the -1 call, and the
            // make-sure and level dialogs are moved off it.
            this.SetPetInfoShow(this.choosePetType);
            this.nowPanel = null;
            this.changeX(this.background_makeSure.transform, 100f);
            this.changeX(this.background_makeSureLevel.transform, 100f);
            this.changeZ(this.background_petInfo.transform, -20f);
            this.changeX(this.background_petInfo.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_FIGHT_BEFORE)
        {
            if (this.userStr[1] < 1)
            {
                this.startFight_fightBefore.setType(0xd1, 1);
            }
            else
            {
                this.startFight_fightBefore.setType(0xa3, 1);
            }
            this.changeWitchPanel(-1);
            this.nowPanel = this.background_fightBefore;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_fightBefore.transform, 0f);
            this.InitThePetShow_fightBefore();
        }
        else if (witchPanel == WITCHPANEL_CLEAR_PET_INFO)
        {
            this.changeX(this.background_petInfo.transform, -100f);
        }
        else if (witchPanel == WITCHPANEL_SET)
        {
            // A value of 1 in userStr[8] or userStr[7] selects one picture for its switch; any
            // other value selects the other.
            if (this.userStr[8] == 1)
            {
                this.voice_set.setType(0x14e);
            }
            else
            {
                this.voice_set.setType(0x2c);
            }
            if (this.userStr[7] == 1)
            {
                this.backMusic_set.setType(0x14f);
            }
            else
            {
                this.backMusic_set.setType(0x3d);
            }
            this.debugWord = string.Empty;
            this.changeWitchPanel(-1);
            this.nowPanel = this.background_set;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_set.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_PET_SURE)
        {
            this.petName_petSure.setType(this.petNameShowKeyTo[this.choosePetType]);
            // petUnlockMoney keeps a flag per pet in its first entries, where 0 means paying with
            // userStr[3] in processPetSure, and the price seven entries later: pet 2 reads entries
            // 2 and 9. A flag of 0 sizes the money picture to 90 by 90 design pixels; any other
            // flag sizes it to 35 by 40.
            this.moneyType_petSure.setType((this.petUnlockMoney[this.choosePetType] == 0) ? 0xc0 : 280);
            this.moneyType_petSure.transform.localScale = new Vector3(getW((float)((this.petUnlockMoney[this.choosePetType] == 0) ? 90 : 0x23)) * (this.moneyType_petSure.transform.localScale.x / this.moneyType_petSure.transform.lossyScale.x), getH((float)((this.petUnlockMoney[this.choosePetType] == 0) ? 90 : 40)) * (this.moneyType_petSure.transform.localScale.y / this.moneyType_petSure.transform.lossyScale.y), this.moneyType_petSure.transform.localScale.z);
            this.uplockMoney_petSure.SetNumber(this.petUnlockMoney[this.choosePetType + 7], true);
            this.changeZ(this.background_petSure.transform, -10f);
            this.changeX(this.background_petSure.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_GIVE)
        {
            this.initTheByGive();
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.nowPanel = this.background_byGive;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_byGive.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_GOLD)
        {
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.nowPanel = this.background_byGold;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_byGold.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_VALITY)
        {
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.nowPanel = this.background_byVality;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_byVality.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_STAR)
        {
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.nowPanel = this.background_byStar;
            this.lastOpenPanelTime = Time.time;
            this.changeX(this.background_byStar.transform, 0f);
            this.initTheGetStar();
        }
        else if (witchPanel == WITCHPANEL_BY_MAKESURE)
        {
            this.changeZ(this.background_makeSure.transform, -25f);
            this.changeX(this.background_makeSure.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_MAKESURE_TOOL)
        {
            // The tool dialog always opens with a count of 1.
            this.getToolNumber_makeSureTool.SetNumber(1, false);
            this.changeZ(this.background_makeSureTool.transform, -20f);
            this.changeX(this.background_makeSureTool.transform, 0f);
            this.getToolShowNumber_makeSureTool.SetNumber(1, false);
        }
        else if (witchPanel == WITCHPANEL_BY_MAKESURE_DIAMAND)
        {
            if (this.type_makeSureDiamand == 0)
            {
                this.wordNotice_makeSureDiamand.setType(0x4f);
            }
            else
            {
                this.wordNotice_makeSureDiamand.setType(0x116);
            }
            this.changeZ(this.background_makeSureDiamand.transform, -25f);
            this.changeX(this.background_makeSureDiamand.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_BY_MAKESURE_LEVEL)
        {
            this.costNumber_makeSureLevel.SetNumber(this.costInt_makeSureLevel, false);
            this.changeZ(this.background_makeSureLevel.transform, -25f);
            this.changeX(this.background_makeSureLevel.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_HELP)
        {
            // Help always reopens on its first page, entries 0 to 2, whatever page was shown last.
            this.pageIndex_help = 0;
            for (int j = 0; j < 3; j++)
            {
                this.wordTitle_help[j].text = Word.HELP_WORD_TITLE[j];
                this.word_help[j].text = Word.HELP_WORD[j];
                this.pic_help[j].setType(0x159 + j);
            }
            this.nextButton_help.setType(0x15f);
            this.changeWitchPanel(-1);
            this.changeZ(this.background_help.transform, -20f);
            this.changeX(this.background_help.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_STAR_NOT_ENOUGH)
        {
            this.nowStar_starEnough.SetNumber(this.userStr[5], false);
            this.needStar_starEnough.SetNumber(this.levelStarNeed[this.nowChooseLevel_starEnough], false);
            this.changeZ(this.background_starEnough.transform, -20f);
            this.changeX(this.background_starEnough.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_FIRST_CHARGE)
        {
            this.changeWitchPanel(-1);
            this.showOwl(true);
            this.changeX(this.background_firstCharge.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_INPUT_NUMBER)
        {
            this.changeWitchPanel(-1);
            this.word_inputNumber = string.Empty;
            this.isInput_inputNumber = true;
            this.please_inputNumber.gameObject.SetActive(true);
            this.getResult_inputNumber.gameObject.SetActive(false);
            this.changeX(this.background_inputNumber.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_SUPER_GIFT)
        {
            // Random.Range with int bounds excludes the top, so the gift index is 0 to 5 and picks
            // both the picture and the amount.
            this.getType_superGift = UnityEngine.Random.Range(0, 6);
            this.getLog_superGift.setType(this.logType_superGift[this.getType_superGift]);
            this.getNumber_superGift.SetNumber(this.number_superGift[this.getType_superGift], true);
            this.changeX(this.background_superGift.transform, 0f);
            this.changeZ(this.background_superGift.transform, -30f);
        }
        else if (witchPanel == WITCHPANEL_OPEN_URL)
        {
            this.changeWitchPanel(-1);
            this.changeX(this.background_openUrl.transform, 0f);
        }
        else if (witchPanel == WITCHPANEL_OPEN_MIANZE)
        {
            this.changeWitchPanel(-1);
            this.changeX(this.background_mianze.transform, 0f);
        }
    }

    /// <summary>
    /// The next reward's record starts at userStr[9] * 5, and its absolute first value is the need.
    /// If that record lies past the end or has a zero need, the last record with a non-zero need is
    /// used, or record 0 if there is none. For example, with 3 records and userStr[9] = 3, index 15
    /// is past the end.
    /// </summary>
    private void calNextStarNeed()
    {
        bool useLastReward = false;
        if ((this.userStr[9] * 5) < this.userStarReward.Length)
        {
            if (this.userStarReward[this.userStr[9] * 5] != 0)
            {
                this.nextStarGetNeed = Mathf.Abs(this.userStarReward[this.userStr[9] * 5]);
            }
            else
            {
                useLastReward = true;
            }
        }
        else
        {
            useLastReward = true;
        }
        if (useLastReward)
        {
            int lastRewardPos = 0;
            for (int i = 0; i < this.userStarReward.Length; i += 5)
            {
                if (this.userStarReward[i] != 0)
                {
                    lastRewardPos = i;
                }
            }
            this.nextStarGetNeed = Mathf.Abs(this.userStarReward[lastRewardPos]);
        }
    }

    private void initTheGetStar()
    {
        int index = -1;
        int lastRewardPos = 0;
        // The scan stops at the first positive need, so lastRewardPos matters only when no record
        // is positive, and it then names the last non-zero record.
        for (int i = 0; i < this.userStarReward.Length; i += 5)
        {
            if (this.userStarReward[i] != 0)
            {
                lastRewardPos = i;
            }
            if (this.userStarReward[i] > 0)
            {
                index = i;
                break;
            }
        }
        if (index >= 0)
        {
            int getButtonType = 0x73;
            // Enough stars turn the button into a type 8 button sized from picture 0x73 and hide
            // the cover; otherwise the plain picture 0x129 is shown with the cover.
            if (this.userStr[5] >= this.userStarReward[index])
            {
                this.getButton_byStar.setType(8, 3);
                this.getBack_byStar.gameObject.SetActive(false);
            }
            else
            {
                this.getButton_byStar.setType(0x129, 0);
                this.getBack_byStar.gameObject.SetActive(true);
                getButtonType = 0x129;
            }
            float x = getW(UIShow.imgUv[getButtonType, 0, 2] - UIShow.imgUv[getButtonType, 0, 0]);
            float y = getH(UIShow.imgUv[getButtonType, 0, 3] - UIShow.imgUv[getButtonType, 0, 1]);
            this.getButton_byStar.transform.localScale = new Vector3(x * (this.getButton_byStar.transform.localScale.x / this.getButton_byStar.transform.lossyScale.x), y * (this.getButton_byStar.transform.localScale.y / this.getButton_byStar.transform.lossyScale.y), this.getButton_byStar.transform.localScale.z);
            this.nowShowIndex_byStar = index / 5;
            this.setShowByStar(index / 5);
        }
        else
        {
            // With no reward on offer, picture 0x128 is shown, nowShowIndex_byStar becomes -1 and
            // the last non-zero record is displayed.
            this.getButton_byStar.setType(0x128, 0);
            float x = getW(UIShow.imgUv[0x128, 0, 2] - UIShow.imgUv[0x128, 0, 0]);
            float y = getH(UIShow.imgUv[0x128, 0, 3] - UIShow.imgUv[0x128, 0, 1]);
            this.getButton_byStar.transform.localScale = new Vector3(x * (this.getButton_byStar.transform.localScale.x / this.getButton_byStar.transform.lossyScale.x), y * (this.getButton_byStar.transform.localScale.y / this.getButton_byStar.transform.lossyScale.y), this.getButton_byStar.transform.localScale.z);
            this.nowShowIndex_byStar = -1;
            this.getBack_byStar.gameObject.SetActive(true);
            this.setShowByStar(lastRewardPos / 5);
        }
    }

    private void setShowByStar(int index)
    {
        // Record layout: the need (shown as its absolute value), the first item type, the first
        // count, the second item type and the second count. Item types are mapped to pictures
        // through typeKeyTo_byStar.
        this.needNumber_byStar.SetNumber(Mathf.Abs(this.userStarReward[index * 5]), false);
        this.firstThing_byStar.setType(this.typeKeyTo_byStar[this.userStarReward[(index * 5) + 1]]);
        this.firstThingNumber_byStar.SetNumber(this.userStarReward[(index * 5) + 2], true);
        this.secondThing_byStar.setType(this.typeKeyTo_byStar[this.userStarReward[(index * 5) + 3]]);
        this.secondThingNumber_byStar.SetNumber(this.userStarReward[(index * 5) + 4], true);
    }

    private void initTheByGive()
    {
        this.judgeWeekGive();

        // The day shown is userStr[10] + 1, or userStr[10] if today's gift was already taken. For
        // example, with userStr[10] = 3, day 4 shows record 3 ready to collect, or day 3 shows
        // record 2 if taken today.
        int dayIndex = this.userStr[10];
        int getButtonType = 0x128;
        if (this.isSameDay_byGive)
        {
            dayIndex--;
            this.getButton_byGive.setType(0x128, 0);
            this.getBack_byGive.gameObject.SetActive(true);
            this.getEffect_byGive.gameObject.SetActive(false);
        }
        else
        {
            this.getButton_byGive.setType(8, 3);
            this.getBack_byGive.gameObject.SetActive(false);
            this.getEffect_byGive.gameObject.SetActive(true);
            getButtonType = 0x73;
        }
        float x = getW(UIShow.imgUv[getButtonType, 0, 2] - UIShow.imgUv[getButtonType, 0, 0]);
        float y = getH(UIShow.imgUv[getButtonType, 0, 3] - UIShow.imgUv[getButtonType, 0, 1]);
        this.getButton_byGive.transform.localScale = new Vector3(x * (this.getButton_byGive.transform.localScale.x / this.getButton_byGive.transform.lossyScale.x), y * (this.getButton_byGive.transform.localScale.y / this.getButton_byGive.transform.lossyScale.y), this.getButton_byGive.transform.localScale.z);

        this.dayShow_byGive.SetNumber(dayIndex + 1, false);
        // The first userStr[10] day covers are shown and the rest are hidden.
        for (int i = 0; i < this.getCover_byGive.Length; i++)
        {
            if (i < this.userStr[10])
            {
                this.getCover_byGive[i].gameObject.SetActive(true);
            }
            else
            {
                this.getCover_byGive[i].gameObject.SetActive(false);
            }
        }
        this.firstThing_byGive.setType(this.typeKeyTo_byStar[this.userWeekReward[(dayIndex * 5) + 1]]);
        this.firstThingNumber_byGive.SetNumber(this.userWeekReward[(dayIndex * 5) + 2], true);
        this.secondThing_byGive.setType(this.typeKeyTo_byStar[this.userWeekReward[(dayIndex * 5) + 3]]);
        this.secondThingNumber_byGive.SetNumber(this.userWeekReward[(dayIndex * 5) + 4], true);
    }

    public void AddTestInfo(string word)
    {
        // Each entry is appended after "||"; opening the settings panel empties debugWord.
        this.debugWord = this.debugWord + "||" + word;
    }

    private void OnGUI()
    {
        if (this.isInput_inputNumber)
        {
            GUI.skin.textField.alignment = TextAnchor.MiddleLeft;
            GUI.skin.textField.fontSize = (30 * Screen.height) / 0x500;
            // The field is laid out in 720 by 1280 design units and scaled to the real screen. On
            // a 1080 by 1920 screen it sits at 300, 480, measures 480 by 105, and uses a font size
            // of 45.
            this.word_inputNumber = GUI.TextField(new Rect((float)((200 * Screen.width) / 720), (float)((320 * Screen.height) / 0x500), (float)((320 * Screen.width) / 720), (float)((70 * Screen.height) / 0x500)), this.word_inputNumber);
        }
        // Escape opens panel 7 unless the tutorial is running or input is blocked through
        // IsCanKeyOrMouse.
        if ((!this.isTeach && !this.stopAllKeyOrMouse) && Input.GetKeyDown(KeyCode.Escape))
        {
            this.changeWitchPanel(7);
        }
    }

    public void IsCanKeyOrMouse(bool enable)
    {
        // Passing true blocks the escape handling in OnGUI; passing false allows it again.
        this.stopAllKeyOrMouse = enable;
    }

    private void nowBuyThing(int type, int number)
    {
        // type indexes BUY_PRODUCT_ID. For type 7, nowBuyThingNumber keeps the count as passed and
        // nowBuyStarNotEnough_nowChoose stores it too, while 1 is sent to the activity.
        nowBuyThingId = BUY_PRODUCT_ID[type];
        nowBuyThingNumber = number;
        if (type == 7)
        {
            this.nowBuyStarNotEnough_nowChoose = number;
            number = 1;
        }

        // The activity is looked up once through Unity's UnityPlayer.currentActivity and kept in
        // cls and ddd for later calls.
        if (cls == null)
        {
            cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The id and the count are set as static fields on the activity before calling it; type 14
        // uses DoAndBuyThing and all other types use DoBuyThing.
        ddd.SetStatic<string>("buyThingId", nowBuyThingId);
        ddd.SetStatic<int>("buyThingNumber", number);

        if (type == 14)
        {
            ddd.Call("DoAndBuyThing");
        }
        else
        {
            ddd.Call("DoBuyThing");
        }
    }

    public void nowBuyThingStr(string idAndNumber)
    {
        // Expects "productId,count": empty input or input without a comma is ignored, fields after
        // the second are dropped, and a non-numeric count makes int.Parse throw.
        if (idAndNumber.Length < 1)
        {
            return;
        }
        string[] strArray = idAndNumber.Split(new char[] { ',' });
        if (strArray.Length < 2)
        {
            return;
        }
        this.getSomeThing(strArray[0], int.Parse(strArray[1]));
    }

    /// <summary>
    /// The product is found by its position in BUY_PRODUCT_ID; an unknown id grants nothing and
    /// returns false. The result is true only when pet 4 or 6 was already unlocked before this
    /// grant.
    /// </summary>
    public bool getSomeThing(string thingId, int number)
    {
        if (cls == null)
        {
            cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            ddd = cls.GetStatic<AndroidJavaObject>("currentActivity");
        }
        bool isCLearAndGetAgain = false;
        int index = -1;
        for (int i = 0; i < BUY_PRODUCT_ID.Length; i++)
        {
            if (BUY_PRODUCT_ID[i].Equals(thingId))
            {
                index = i;
                break;
            }
        }
        // A count below 1, including 0 or a negative value, is raised to 1 before any grant.
        if (number < 1)
        {
            number = 1;
        }
        if (index >= 0)
        {
            // A known product reports its matching SAVE_BUY_PRODUCT_ID to the activity as an event
            // before the grant.
            ddd.SetStatic<string>("eventId", SAVE_BUY_PRODUCT_ID[index]);
            ddd.Call("DoBuySucessUmeng");
        }
        if (index >= 0)
        {
            if (index == 0)
            {
                // Products 0 to 3 add 10, 55, 120 and 240 to userStr[3] per count, so product 1
                // bought twice adds 110.
                this.userStr[3] += 10 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 1)
            {
                this.userStr[3] += 0x37 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 2)
            {
                this.userStr[3] += 120 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 3)
            {
                this.userStr[3] += 240 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 4)
            {
                if (this.petUnlock[4] == 1)
                {
                    isCLearAndGetAgain = true;
                }
                this.petUnlock[4] = 1;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_UNLOCK, this.petUnlock);
                ((UIShow) this.petLockShowLists_pet[4]).gameObject.SetActive(false);
            }
            else if (index == 5)
            {
                if (this.petUnlock[6] == 1)
                {
                    isCLearAndGetAgain = true;
                }
                this.petUnlock[6] = 1;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_UNLOCK, this.petUnlock);
                ((UIShow) this.petLockShowLists_pet[6]).gameObject.SetActive(false);
            }
            else if (index == 6)
            {
                // Product 6 ignores the count. It adds 30 to userStr[1], 6 to userStr[3] and 6 to
                // each of the four tools, unlocks pet 5, and removes its main menu button from the
                // button list and hides it.
                this.userStr[1] += 30;
                this.userStr[3] += 6;
                for (int i = 0; i < 4; i += 1)
                {
                    this.userToolNumber[i] += 6;
                }
                this.userStr[WITCHPANEL_CLEAR_MAKESURE] = 1;
                this.InitMainUINumber();
                this.petUnlock[5] = 1;
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_UNLOCK, this.petUnlock);
                this.mainUIButtonLists.Remove(this.firstChargeButton_mainUI);
                this.firstChargeButton_mainUI.ClearShow();
                this.firstChargeButton_mainUI.gameObject.SetActive(false);
            }
            else if (index == 7)
            {
                // Product 7 finds, among the first 400 levels, the first level whose star need
                // exceeds userStr[5] and that lies beyond userStr[13]. It then sets userStr[13] to
                // that level plus one and userStr[4] to the level. For example, with 50 stars,
                // needs of 0, 10 and 60, and userStr[13] = 1, level 2 gives userStr[13] = 3 and
                // userStr[4] = 2.
                for (int b = 0; b < 0x190; b++)
                {
                    if ((this.userStr[5] < this.levelStarNeed[b]) && (this.userStr[13] < (b + 1)))
                    {
                        this.userStr[13] = b + 1;
                        this.userStr[4] = b;
                        break;
                    }
                }
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 8)
            {
                // Products 8 to 11 each add the count to one tool (8 to tool 3, 9 to tool 0, 10 to
                // tool 2, 11 to tool 1), matching make-sure types 10, 7, 9 and 8.
                this.userToolNumber[3] += 1 * number;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
            }
            else if (index == 9)
            {
                this.userToolNumber[0] += 1 * number;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
            }
            else if (index == 10)
            {
                this.userToolNumber[2] += 1 * number;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
            }
            else if (index == 11)
            {
                this.userToolNumber[1] += 1 * number;
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
            }
            else if (index == 12)
            {
                // Product 12 adds 100 to userStr[1] and 50000 to userStr[0] per count.
                this.userStr[1] += 100 * number;
                this.userStr[0] += 0xc350 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
            }
            else if (index == 13)
            {
                // Product 13 adds 10, 25, 25 and 5 to tools 0 to 3 per count.
                this.userToolNumber[0] += 10 * number;
                this.userToolNumber[1] += 0x19 * number;
                this.userToolNumber[2] += 0x19 * number;
                this.userToolNumber[3] += 5 * number;
                this.InitMainUINumber();
                MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
                MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
            }
            else if (index == 14)
            {
                // Product 14 ignores the count and grants one gift by the index stored in userStr,
                // using the amount from number_superGift. An index outside 0 to 5 grants nothing.
                int type = this.userStr[WITCHPANEL_CLEAR_MAKESURE_TOOL];
                if (type == 0)
                {
                    this.userToolNumber[3] += this.number_superGift[type];
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
                }
                else if (type == 1)
                {
                    this.userStr[3] += this.number_superGift[type];
                    this.InitMainUINumber();
                    MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
                }
                else if (type == 2)
                {
                    this.userToolNumber[2] += this.number_superGift[type];
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
                }
                else if (type == 3)
                {
                    this.userToolNumber[1] += this.number_superGift[type];
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
                }
                else if (type == 4)
                {
                    this.userToolNumber[0] += this.number_superGift[type];
                    MainBackground.SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, this.userToolNumber);
                }
                else if (type == 5)
                {
                    this.userStr[1] += this.number_superGift[type];
                    this.InitMainUINumber();
                    MainBackground.SaveAllArrayJustPrefs(KEY_USER_INFO, this.userStr);
                }
            }
        }
        return isCLearAndGetAgain;
    }



}
