/*
 * Refills and scans the match-three board: tdBoard holds the pieces, and doNotHaveTd marks cells
 * that can never hold one (non-zero) and that every scan skips. addTdToMakeEnough drops pieces one
 * row per call and spawns new ones in row 0. Once checkMoveFine reports that nothing is still
 * moving, being deleted or blowing up, it also slides pieces diagonally. check then rebuilds
 * canDeleteGroup from the vertical and horizontal runs of three or more. The rest of the partial
 * class handles unit placement, the win or lose flow, sound, background scrolling and the tool
 * buttons, all through fields shared with the other parts of MainBackground.
 */
using UnityEngine;

public partial class MainBackground : MonoBehaviour
{
    public void addTdToMakeEnough()
    {
        //down floor
        Td index;
        // Straight drop, scanned bottom-up from the second-lowest row, so each piece moves at most
        // one row per call. For example, with pieces in rows 0 and 1 over an empty row 2, row 1
        // moves to 2 and then row 0 moves into the freed row 1. Row 0 is the top, since new pieces
        // are created there.
        for (int a = 0; a < tdBoardWidth; a++)
        {
            for (int b = tdBoardHeight - 2; b >= 0; b--)
            {
                // Pieces with upFloorShowType above zero are held in place and never fall.
                if (tdBoard[a, b] != null && doNotHaveTd[a, b] == 0 && tdBoard[a, b].upFloorShowType == 0)
                {//can down fill
                    index = tdBoard[a, b];
                    if (b < tdBoardHeight - 1 && doNotHaveTd[a, b + 1] == 0 && tdBoard[a, b + 1] == null)
                    {//正下方
                        tdBoard[a, b + 1] = index;
                        index.MoveTo(a, b + 1);
                        tdBoard[a, b] = null;
                        continue;
                    }
                }
            }
        }

        // Every open, empty top cell gets a fresh piece. Its transform is put one tdScaleY off
        // tdStartPositionY in its column instead of at the cell, so MoveTo starts from outside the
        // cell.
        for (int a = 0; a < tdBoardWidth; a++)
        {
            if (doNotHaveTd[a, 0] == 0 && tdBoard[a, 0] == null)
            {
                //创建一个新的td
                index = getRandomTd(true);
                // isJustCreate is set only when deleteHaveCombox is false.
                if (!deleteHaveCombox)
                {
                    index.isJustCreate = true;
                }
                index.setMyBoard(tdBoard, tdStartPositionX, tdStartPositionY, 0, doNotHaveTd);
                tdBoard[a, 0] = index;
                index.MoveTo(a, 0);
                index.transform.position = new Vector3(a * tdScaleX + tdStartPositionX, tdStartPositionY + tdScaleY, index.transform.position.z);
            }
        }
        // Diagonal sliding happens only on a settled board. While anything still needs to move, is
        // being deleted or has haveBlow above zero, the call returns here and checkMakeEnoughOver
        // stays unset.
        checkMoveFine();
        if (!allMoveFine)
        {
            return;
        }
        // columnSlid marks a column that has already given up a piece diagonally in this pass, so each
        // column loses at most one piece sideways per call.
        bool[] columnSlid = new bool[tdBoardWidth];
        for (int a = 0; a < tdBoardWidth; a++)
        {
            for (int b = tdBoardHeight - 2; b >= 0; b--)
            {
                if (columnSlid[a])
                {
                    continue;
                }
                if (tdBoard[a, b] != null && doNotHaveTd[a, b] == 0 && tdBoard[a, b].upFloorShowType == 0)
                {//can down fill
                    index = tdBoard[a, b];
                    // The right-down cell is tried before the left-down one, and it must also pass
                    // isCanGo.
                    if (b < tdBoardHeight - 1 && a < tdBoardWidth - 1 && doNotHaveTd[a + 1, b + 1] == 0 && tdBoard[a + 1, b + 1] == null && isCanGo(a, b, a + 1, b + 1))
                    {//右下方
                        tdBoard[a + 1, b + 1] = index;
                        index.MoveTo(a + 1, b + 1);
                        tdBoard[a, b] = null;
                        // After the slide, the unbroken stack of uncovered pieces above the
                        // vacated cell shifts down one row. The shift stops at the first blocked
                        // cell, empty cell or covered piece.
                        int k = b - 1;
                        columnSlid[a] = true;
                        for (; k >= 0 && doNotHaveTd[a, k] == 0 && tdBoard[a, k] != null && tdBoard[a, k].upFloorShowType == 0; k--)
                        {
                            tdBoard[a, k + 1] = tdBoard[a, k];
                            tdBoard[a, k].MoveTo(a, k + 1);
                            tdBoard[a, k] = null;
                        }
                        continue;
                    }
                    else if (b < tdBoardHeight - 1 && a > 0 && doNotHaveTd[a - 1, b + 1] == 0 && tdBoard[a - 1, b + 1] == null && isCanGo(a, b, a - 1, b + 1))
                    {//左下方
                        tdBoard[a - 1, b + 1] = index;
                        index.MoveTo(a - 1, b + 1);
                        tdBoard[a, b] = null;
                        int k = b - 1;
                        columnSlid[a] = true;
                        for (; k >= 0 && doNotHaveTd[a, k] == 0 && tdBoard[a, k] != null && tdBoard[a, k].upFloorShowType == 0; k--)
                        {
                            tdBoard[a, k + 1] = tdBoard[a, k];
                            tdBoard[a, k].MoveTo(a, k + 1);
                            tdBoard[a, k] = null;
                        }
                        continue;
                    }
                }
            }
        }

        // A second spawn pass fills any top cells that the diagonal shifts emptied.
        for (int a = 0; a < tdBoardWidth; a++)
        {
            if (doNotHaveTd[a, 0] == 0 && tdBoard[a, 0] == null)
            {
                //创建一个新的td
                index = getRandomTd(true);
                if (!deleteHaveCombox)
                {
                    index.isJustCreate = true;
                }
                index.setMyBoard(tdBoard, tdStartPositionX, tdStartPositionY, 0, doNotHaveTd);
                tdBoard[a, 0] = index;
                index.MoveTo(a, 0);
                index.transform.position = new Vector3(a * tdScaleX + tdStartPositionX, tdStartPositionY + tdScaleY, index.transform.position.z);
            }
        }
        // Reached only when the board was settled and both passes ran, so the flag means a full
        // refill cycle finished.
        checkMakeEnoughOver = true;
    }

    /// <summary>
    /// Decides whether a piece may slide from (oraX, oraY) to the diagonal cell (tagX, tagY). The
    /// target must be open and empty. Then at least one of the two orthogonal cells between them
    /// must be open and either empty or holding an uncovered piece. The slide is refused only when
    /// both corner cells are blocked or hold covered pieces.
    /// </summary>
    public bool isCanGo(int oraX, int oraY, int tagX, int tagY)
    {
        if (doNotHaveTd[tagX, tagY] != 0)
        {
            return false;
        }
        if (tdBoard[tagX, tagY] != null)
        {
            return false;
        }
        if (doNotHaveTd[oraX, tagY] == 0 && tdBoard[oraX, tagY] == null)
        {
            return true;
        }
        if (doNotHaveTd[tagX, oraY] == 0 && tdBoard[tagX, oraY] == null)
        {
            return true;
        }
        if (doNotHaveTd[oraX, tagY] == 0 && tdBoard[oraX, tagY] != null && tdBoard[oraX, tagY].upFloorShowType == 0)
        {
            return true;
        }
        if (doNotHaveTd[tagX, oraY] == 0 && tdBoard[tagX, oraY] != null && tdBoard[tagX, oraY].upFloorShowType == 0)
        {
            return true;
        }
        return false;
    }
    //monster的攻击对象
    public void GetAttackTaget(bool isMustHero, int xIndex, int witchcamp, out Td tagetTd, out Monster tagetMon, int witchNumber)
    {
        tagetMon = null;
        tagetTd = null;
    }

    /// <summary>
    /// Clears allMoveFine as soon as any open cell's piece has needMove, isBeDelete or haveBlow
    /// above zero. If none does, the flag is set back to true.
    /// </summary>
    public void checkMoveFine()
    {
        for (int a = 0; a < tdBoardWidth; a++)
        {
            for (int b = 0; b < tdBoardHeight; b++)
            {
                if (doNotHaveTd[a, b] != 0)
                {
                    continue;
                }
                if (tdBoard[a, b] == null)
                {
                    continue;
                }
                if (tdBoard[a, b].needMove)
                {
                    allMoveFine = false;
                    return;
                }
                if (tdBoard[a, b].isBeDelete)
                {
                    allMoveFine = false;
                    return;
                }
                if (tdBoard[a, b].haveBlow > 0)
                {
                    allMoveFine = false;
                    return;
                }
            }
        }
        // lastMoveFineTime is stamped only on the false-to-true change, so it records when the
        // board became still, not the time of the latest call.
        if (!allMoveFine)
        {
            allMoveFine = true;
            lastMoveFineTime = UnityEngine.Time.time;

        }
    }

    //计算三消
    public void check()
    {
        // In both scans a holds the type of the previous cell (-1 means nothing can match) and b
        // holds the length of the current run of equal types.
        int a = -1;
        int b = 0;
        for (int c = 0; c < tdBoardWidth; c++)
        {
            for (int e = 0; e < tdBoardHeight; e++)
            {
                // Stale group links from the last scan are cleared first, so the membership tests
                // below only see groups built in this call.
                if (doNotHaveTd[c, e] == 0 && tdBoard[c, e] != null)
                {
                    tdBoard[c, e].checkGroup = null;
                }
            }
        }
        canDeleteGroup.Clear();

        for (int c = 0; c < tdBoardWidth; c++)
        {
            // Vertical scan. Each column starts fresh, so runs never wrap across columns.
            b = 1;
            a = -1;
            TdCheckGroup s = null;
            for (int e = 0; e < tdBoardHeight; e++)
            {
                if (doNotHaveTd[c, e] == 0)
                {
                    if (tdBoard[c, e] != null && tdBoard[c, e].type == a && tdBoard[c, e].upFloorShowType == 0)
                    {
                        b++;
                        // At every step once a run reaches three, the whole run is walked back
                        // over again. Cells already in a group pull the new cells into that group.
                        // Example with types 2,2,2,2 in a column: at row 2 a new group G gets rows
                        // 0 to 2. At row 3 the walk starts a group H for row 3, then meets G at
                        // row 2. It calls G.togetherTwoGroup(H) and removes H from canDeleteGroup,
                        // leaving one entry.
                        if (b > 2)
                        {
                            s = null;
                            for (int m = e; m > e - b; m--)
                            {
                                if (tdBoard[c, m].checkGroup != null)
                                {
                                    // A cell can already belong to a group from a crossing or
                                    // earlier run. The two groups are joined, and only the one
                                    // held in s is dropped from canDeleteGroup.
                                    if (s != null && !s.Equals(tdBoard[c, m].checkGroup))
                                    {
                                        tdBoard[c, m].checkGroup.togetherTwoGroup(s);
                                        canDeleteGroup.Remove(s);
                                    }
                                    s = tdBoard[c, m].checkGroup;
                                }
                                else
                                {
                                    if (s != null)
                                    {
                                        s.addOneTd(tdBoard[c, m]);
                                    }
                                    else
                                    {
                                        s = new TdCheckGroup();
                                        s.addOneTd(tdBoard[c, m]);
                                        canDeleteGroup.Add(s);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        b = 1;
                    }
                    // An empty open cell ends any run.
                    if (tdBoard[c, e] == null)
                    {
                        a = -1;
                        continue;
                    }
                    a = tdBoard[c, e].type;
                    // Covered pieces and types above 10 reset a to -1, so they can neither start
                    // nor extend a run.
                    if (tdBoard[c, e].upFloorShowType > 0)
                    {
                        a = -1;
                    }
                    else if (a > 10)
                    {
                        a = -1;
                    }
                }
                else
                {
                    // A cell marked in doNotHaveTd breaks the run just as an empty cell does.
                    b = 1;
                    a = -1;
                }
            }
        }
        // Horizontal scan, the same as the vertical one with rows and columns swapped. Groups
        // already made vertically are joined here, so an L or T shape ends up as one entry in
        // canDeleteGroup.
        for (int at = 0; at < tdBoardHeight; at++)
        {
            b = 1;
            a = -1;
            TdCheckGroup st = null;
            for (int c = 0; c < tdBoardWidth; c++)
            {
                if (doNotHaveTd[c, at] == 0)
                {
                    if (tdBoard[c, at] != null && tdBoard[c, at].type == a && tdBoard[c, at].upFloorShowType == 0)
                    {
                        b++;
                        if (b > 2)
                        {
                            st = null;
                            for (int m = c; m > c - b; m--)
                            {
                                if (tdBoard[m, at].checkGroup != null)
                                {
                                    if (st != null && !st.Equals(tdBoard[m, at].checkGroup))
                                    {
                                        tdBoard[m, at].checkGroup.togetherTwoGroup(st);
                                        canDeleteGroup.Remove(st);
                                    }
                                    st = tdBoard[m, at].checkGroup;
                                }
                                else
                                {
                                    if (st != null)
                                    {
                                        st.addOneTd(tdBoard[m, at]);
                                    }
                                    else
                                    {
                                        st = new TdCheckGroup();
                                        st.addOneTd(tdBoard[m, at]);
                                        canDeleteGroup.Add(st);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        b = 1;
                    }
                    if (tdBoard[c, at] == null)
                    {
                        a = -1;
                        continue;
                    }
                    a = tdBoard[c, at].type;

                    if (tdBoard[c, at].upFloorShowType > 0)
                    {
                        a = -1;
                    }
                    else if (a > 10)
                    {
                        a = -1;
                    }
                }
                else
                {
                    b = 1;
                    a = -1;
                }
            }
        }
    }
    //====声音
    //播放第type种声音
    public void PlayAudio(int type)
    {
        // Sound plays only while userStr[8] is zero. type indexes audioLists, whose entries are
        // cast to MyAuido.
        if (userStr[8] == 0)
        {
            ((MyAuido)audioLists[type]).Play();
        }
    }
    public void PlayAudioAgain(int type)
    {
        // Same gate as PlayAudio, but calls PlayAgain on the clip.
        if (userStr[8] == 0)
        {
            ((MyAuido)audioLists[type]).PlayAgain();
        }
    }
    public void ResetFirgh()
    {
        timeToFight = true;
        attackIndex = 0;
    }
    public void setNowChooseSoldier(int nowIndex)
    {
        // The choice is shown at once through freshMonsterChooseShow.
        nowChooseSoldier = nowIndex;
        freshMonsterChooseShow();
    }
    public void chooseSetSoldier(Vector3 vec, bool touLevel)
    {
        // A placement needs x above -200, oldY_witchMove not equal to 1, y strictly between 14 and
        // 33, a selected soldier and a remaining count above zero.
        if (vec.x > -200f && oldY_witchMove != 1)
        {
            if (vec.y > 14.0f && vec.y < 33.0f)
            {
                if (nowChooseSoldier >= 0 && chooseSoldierCount[nowChooseSoldier] > 0)
                {
                    // Unless touLevel is set, taps less than 0.3 seconds apart are ignored. A
                    // placement sets oldY_witchMove to 2 and stamps oldY_touchIn_time.
                    if (touLevel || UnityEngine.Time.time > oldY_touchIn_time + 0.3f)
                    {
                        oldY_witchMove = 2;
                        oldY_touchIn_time = UnityEngine.Time.time;
                        chooseSoldierCount[nowChooseSoldier]--;
                        // The soldier index is split for CreateMonster. Index 8, for example,
                        // passes 8 % 6 = 2 and 8 / 6 = 1.
                        CreateMonster(vec.x, vec.y, 0, nowChooseSoldier % 6, nowChooseSoldier / 6, 0, 0, 0, false);
                        freshMonsterChooseShow();
                    }
                }
            }
        }
    }

    //背景升起的调控工具
    private void monsterBackgroundFly(float oldY_oldY, float oldY, float newY, float timeDis)
    {
    }

    //----------------两个背景拉动-------------------
    private void SynMonsterBack()
    {
        // pop counts the whole 48-unit widths scrolled, with the cast truncating toward zero. The
        // two background tiles sit 48 apart and jump ahead by pop widths. Example: x = -100 gives
        // pop 2, so the tiles go to x 11 and 59.
        int pop = (int)(-monsterBackground.transform.position.x / 48);
        backgroundShow.transform.position = new Vector3(monsterBackground.transform.position.x + 15 + pop * 48, backgroundShow.transform.position.y, backgroundShow.transform.position.z);
        backgroundShow_2.transform.position = new Vector3(monsterBackground.transform.position.x + 15 + 48 + pop * 48, backgroundShow.transform.position.y, backgroundShow.transform.position.z);
        moveEndTime_screen = Time.time;
    }
    private void judgeStaySkill()
    {
        State ct = null;
        // Expired states are removed walking backward, so RemoveAt does not skip the next entry.
        for (int at = stateLists.Count - 1; at >= 0; at--)
        {
            ct = (State)stateLists[at];
            if (ct.endTime <= Time.time)
            {
                // The effect is destroyed only when es exists with a type of zero or more. es is
                // cleared in every case.
                if (ct.es != null && ct.es.type >= 0)
                {
                    MyDestoryEffect(ct.es);
                }
                ct.es = null;
                stateLists.RemoveAt(at);
            }
        }
        // Any state whose createTime has passed is pushed to half a second from now.
        for (int at = stateLists.Count - 1; at >= 0; at--)
        {
            ct = (State)stateLists[at];
            if (ct.createTime < Time.time)
            {
                ct.createTime = Time.time + 0.5f;
            }
        }
    }

    //通关判断============================================
    public void judgeSucc()
    {
        //判断通关的情况
        bool havePet = false;
        // No live entry left in monsterLists means the fight is lost (nowWinState 2). This check
        // runs before nowWinState is read.
        for (int at = 0; at < monsterLists.Length; at++)
        {
            if (monsterLists[at] != null)
            {
                havePet = true;
                break;
            }
        }
        if (!havePet)
        {
            nowWinState = 2;
        }
        if (nowWinState == 1)
        {
            // A won state finishes the game only when nowLevelData has no soldiers left. Otherwise
            // justGoToNextLeve is raised instead of setting a win state.
            if (nowLevelData.sordierLists.Count <= 0)
            {
                myUi.winState = 1;
            }
            else
            {
                justGoToNextLeve = true;
            }
        }
        else if (nowWinState == 2)
        {
            string b = ReadJustPrefsStr(KEY_FIGHT_PET);
            myUi.winState = 2;
        }
        // userStr[4] indexes levelAlreadyTalk. Above 10 the end is shown at once. Otherwise, and
        // when the index is negative, isWait_talk holds the end until the talk runs, starting
        // again from talk index 0 and word index 0.
        if (myUi.winState > 0)
        {
            isWaitingStart = true;
            if (userStr[4] >= 0)
            {
                if (levelAlreadyTalk[userStr[4]] > 10)
                {
                    isWait_talk = false;
                    ShowEnd();
                }
                else
                {
                    isWait_talk = true;
                }
            }
            else
            {
                isWait_talk = true;
            }
            isEndTalk_talk = true;
            startTalkIndex_myTalk = 0;
            startWordInex_myTakl = 0;
        }
    }
    //显示不同通关效果
    private void ShowEnd()
    {
        // Both branches open the progress panel 2.3 seconds from now. A win also plays an effect
        // at bossStar and switches bossStar to type 8.
        if (myUi.winState == 2)
        {
            showProcessPanelTime = Time.time + 2.3f;
            PlayAudio(20);
        }
        else
        {
            showProcessPanelTime = Time.time + 2.3f;
            TrimEffectTran starEffect = CreateOneTrimEffect(bossStar.transform.position.x, bossStar.transform.position.y,
                                                                                                                                                           797, 0, null, false, getH_1280(38), false);
            PlayAudio(15);
            starEffect.SetChangeImgCd(0.088f);
            bossStar.setType(8);
            PlayAudio(21);
        }

        // The result animation's sprite is chosen by winState, and winTime is stamped after it.
        succesAni = CreateOneTrimEffect(0, 16f, myUi.winState == 2 ? 1154 : 771, 3, null, false, getH_1280(204), false);
        succesAni.SetChangeImgCd(0.088f);
        myUi.winTime = UnityEngine.Time.time;
    }

    //大招处理

    public bool DoSkills(int skillType)
    {
        // A skill costs 100 from chooseSoldierCount, the same counter that placements decrement.
        // It returns true, and the cost is paid, only when the count covers the cost and
        // monsterLists has an entry at skillType.
        if (chooseSoldierCount[skillType] >= 100 && monsterLists[skillType] != null)
        {
            chooseSoldierCount[skillType] -= 100;
            freshMonsterChooseShow();
        }
        else
        {
            return false;
        }
        if (monsterLists[skillType] == null)
        {
            return false;
        }

        return true;
    }
    //简洁化道具调用重复
    public void updateToolBombShow()
    {
        // nowUserTool is 0 for no tool, 1 for slot 0 and 2 for slot 1. The selected slot gets the
        // highlighted frames and its hint; the other slot is reset and its hint hidden.
        for (int a = 0; a < 2; a++)
        {
            if (a + 1 == nowUserTool)
            {
                toolsBombShow[a].setType(675, 3, null);
                toolsBombShow[a].SetChangeImgCd(0.088f);
                if (a == 0)
                {
                    toolHint_destory.gameObject.SetActive(true);
                }
                else
                {
                    toolHint_hammer.gameObject.SetActive(true);
                }
            }
            else
            {
                toolsBombShow[a].setType(149, 3, null);
                toolsBombShow[a].SetChangeImgCd(0.088f);
                if (a == 0)
                {
                    toolHint_destory.gameObject.SetActive(false);
                }
                else
                {
                    toolHint_hammer.gameObject.SetActive(false);
                }
            }
        }
    }
    //------------------道具使用条件---------------
    public void UseTool(int toolType)
    {
        // With none of a tool left, the tool is mapped to a shop index and nowBuyThing is called
        // unless isTeach is set. The call then returns without using the tool.
        if (userToolNumber[toolType] <= 0)
        {//=2 引出购买
            int buyIndex = -1;
            if (toolType == 0)
            {
                buyIndex = 9;
            }
            else if (toolType == 1)
            {
                buyIndex = END_STAR_TYPE_DELETE_HEART;
            }
            else if (toolType == 2)
            {
                buyIndex = 10;
            }
            else if (toolType == 3)
            {
                buyIndex = 8;
            }
            if (buyIndex >= 0 && !isTeach)
            {
                nowBuyThing(buyIndex, 1, false);
            }
            return;
        }
        // Tools 0 and 1 only toggle selection, and their count is not changed here. During isTeach
        // a selected tool cannot be deselected.
        if (toolType == 0)
        {
            if (userToolNumber[0] > 0)
            {
                if (nowUserTool == 1)
                {
                    if (!isTeach)
                    {
                        nowUserTool = 0;
                    }
                }
                else
                {
                    nowUserTool = 1;
                }
                updateToolBombShow();
            }
        }
        else if (toolType == 1)
        {
            if (userToolNumber[1] > 0)
            {
                if (nowUserTool == 2)
                {
                    if (!isTeach)
                    {
                        nowUserTool = 0;
                    }
                }
                else
                {
                    nowUserTool = 2;
                }
                updateToolBombShow();
            }
        }
        else if (toolType == 2)
        {//整體棋盤的大調整
            // Tool 2 is spent at once. Every uncovered piece with type below 6 gets a random type
            // from 0 to 3, since the int Random.Range excludes its upper bound.
            if (userToolNumber[2] > 0)
            {
                userToolNumber[2]--;
                nowUserTool = 0;
                updateToolBombShow();
                // The button effect reads toolButtonShowPosition entries 4 and 5 as x and y, then
                // moves to z -22.
                TrimEffectTran toolEffect = CreateOneTrimEffect(toolButtonShowPosition[4], toolButtonShowPosition[4 + 1], 675,
                                                                                                                                                0, null, false, getH_1280(90), true);
                toolEffect.SetChangeImgCd(0.088f);
                toolEffect.transform.position = new Vector3(toolEffect.transform.position.x, toolEffect.transform.position.y, -22);
                PlayAudioAgain(16);
                for (int c = 0; c < tdBoardWidth; c++)
                {
                    for (int g = 0; g < tdBoardHeight; g++)
                    {
                        if (doNotHaveTd[c, g] == 0 && tdBoard[c, g] != null && tdBoard[c, g].type < 6 && tdBoard[c, g].upFloorShowType == 0)
                        {
                            tdBoard[c, g].setType(Random.Range(0, 4));
                            TrimEffectTran changeEffect = CreateOneTrimEffect(tdBoard[c, g].transform.position.x + 0.1f,
                                                                                                                                    tdBoard[c, g].transform.position.y - 0.2f,
                                                                                                                                    670, 0, null, false, 6f, true);
                            changeEffect.SetChangeImgCd(0.133f);
                        }
                    }
                }
                // After the count changes, initToolNumber runs and the whole userToolNumber array
                // is saved under KEY_PET_TOOL_NUMBER.
                initToolNumber();
                SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, userToolNumber);
            }
        }
        else if (toolType == 3)
        {
            // Tool 3 is spent at once. It sets monsterNowBlood back to monsterAllBlood, plays
            // effects at toolButtonShowPosition entries 6 and 7 and at a fixed spot, hides
            // petBloodShow[0] and sets petBloodShowTime 0.792 seconds ahead.
            if (userToolNumber[3] > 0)
            {
                userToolNumber[3]--;
                nowUserTool = 0;
                updateToolBombShow();
                monsterNowBlood = monsterAllBlood;
                SetPetBlood(1, 0, null);
                TrimEffectTran toolEffect = CreateOneTrimEffect(toolButtonShowPosition[4 * 1 + 2], toolButtonShowPosition[4 * 1 + 3], 675,
                                                                                                                                                0, null, false, getH_1280(90), true);
                toolEffect.SetChangeImgCd(0.088f);
                toolEffect.transform.position = new Vector3(toolEffect.transform.position.x, toolEffect.transform.position.y, -22);
                toolEffect = CreateOneTrimEffect(1.75f, 9.85f, 647, 0, null, false, 2.5f, false);
                toolEffect.SetChangeImgCd(0.088f);
                toolEffect.transform.position = new Vector3(toolEffect.transform.position.x, toolEffect.transform.position.y, -22);
                petBloodShow[0].gameObject.SetActive(false);
                petBloodShowTime = Time.time + 0.792f;
                PlayAudioAgain(5);
                initToolNumber();
                SaveAllArrayJustPrefs(KEY_PET_TOOL_NUMBER, userToolNumber);
            }
        }
    }
    //onClick阶段
    public void SetToolPanelShow(bool useSet = false, bool isOpenToolPanel = false)
    {
        // With useSet, the flag is first set to the opposite of isOpenToolPanel. The panel is
        // placed from the flag, and then the flag is flipped. After any call, a true flag means
        // the panel was put at x 0 and a false flag means x 40. Without useSet each call simply
        // toggles.
        if (useSet)
        {
            isNowUseTools = !isOpenToolPanel;
        }
        if (isNowUseTools)
        {
            toolBackground.transform.position = new Vector3(40 * 1, toolBackground.transform.position.y, toolBackground.transform.position.z);
        }
        else
        {
            toolBackground.transform.position = new Vector3(0, toolBackground.transform.position.y, toolBackground.transform.position.z);
        }
        isNowUseTools = !isNowUseTools;
    }

    private void BlinkTheEye()
    {
        // A negative nextBlinkTime means no blink is scheduled yet. The first one is set 1 to 5
        // seconds ahead.
        if (nextBlinkTime < 0)
        {
            nextBlinkTime = Random.Range(0, 5) + 1 + Time.time;
            return;
        }
        if (Time.time >= nextBlinkTime)
        {
            // Type 68 is shown for 0.2 seconds, then type 24 comes back. The next blink comes 1 to
            // 7 seconds later.
            if (!isBlink)
            {
                nextBlinkTime = 0.2f + Time.time;
                petHeadShow.setType(68);
                isBlink = !isBlink;
            }
            else
            {
                nextBlinkTime = Random.Range(0, 7) + 1 + Time.time;
                petHeadShow.setType(24);
                isBlink = !isBlink;
            }
        }
    }
}
