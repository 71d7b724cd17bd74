/*
 * Handles the per-frame input for several menu panels of the main UI, and creates the objects that
 * the UI draws with. Each process method first feeds the current touch (vTemp, isPushButton,
 * oldTouchOk) to its panel's buttons through CheckTouch, or calls ClearShow on them when there is
 * no touch, and then acts on whichever button reports IsPush. Acting usually means calling
 * changeWitchPanel, spending or granting values in userStr and userToolNumber and saving them, or
 * starting a purchase with nowBuyThing. The factory methods clone prefabs with Instantiate, and
 * getP_X, getP_Y, getW and getH convert 720 by 1280 design pixels to world units. Trim effects are
 * pooled in noUseTrimEffectLists and parked at x -300 while unused.
 */
using System;
using UnityEngine;

public partial class HT_UI_MAIN : MonoBehaviour
{
	private void processOpenUrl()
	{
		for (int i = 0; i < buttonLists_openUrl.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_openUrl[i];
			if (isPushButton || oldTouchOk)
			{
				// CheckTouch gets mode 2 while isPushButton is set and mode 1 when only oldTouchOk
				// is, so a button sees both the press and the frame after it; ClearShow runs only
				// when neither flag is set.
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (isPushButton || oldTouchOk)
		{
			openUrl_openUrl.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
		}
		else
		{
			openUrl_openUrl.ClearShow();
		}
		// Both buttons return to panel 0, and the confirm button also hands a fixed address to
		// Application.OpenURL.
		if (closeUrl_openUrl.IsPush())
		{
			changeWitchPanel(0);
		}
		else if (openUrl_openUrl.IsPush())
		{
			changeWitchPanel(0);
			Application.OpenURL("http://www.windowsphone.com/s?appid=YOUR_APP_ID");
		}
	}

	/// <summary>
	/// makeSureType decides what confirming does. Types 0 and 2 trade userStr[3] for userStr[0] or
	/// userStr[1], type 1 maps a quantity to a purchase, and types 5 to 10 start fixed purchases.
	/// Any other type does nothing on confirm, and the dialog stays open.
	/// </summary>
	private void processMakeSure()
	{
		for (int i = 0; i < buttonLists_makeSure.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_makeSure[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (sure_makeSure.IsPush())
		{
			if (makeSureType == 0)
			{
				// Example: with userStr[3] = 30, makeSureSecondData = 20, first data 1000 and add
				// data 100, confirming leaves 10 in userStr[3] and adds 1100 to userStr[0]. With
				// only 15 in userStr[3], nothing is spent and panel 18 follows.
				if (userStr[3] >= makeSureSecondData)
				{
					userStr[3] -= makeSureSecondData;
					userStr[0] += makeSureFirstData + makeSureAddData;
					InitMainUINumber();
					MainBackground.SaveAllArrayJustPrefs("USER_INFO", userStr);
					changeWitchPanel(15);
				}
				else
				{
					// type_makeSureDiamand is set before the panel changes because
					// changeWitchPanel reads it to pick the diamond dialog's notice and its return
					// panel.
					type_makeSureDiamand = 0;
					changeWitchPanel(15);
					changeWitchPanel(18);
				}
			}
			else if (makeSureType == 2)
			{
				if (userStr[3] >= makeSureSecondData)
				{
					userStr[3] -= makeSureSecondData;
					userStr[1] += makeSureFirstData + makeSureAddData;
					InitMainUINumber();
					MainBackground.SaveAllArrayJustPrefs("USER_INFO", userStr);
					changeWitchPanel(15);
				}
				else
				{
					type_makeSureDiamand = 0;
					changeWitchPanel(15);
					changeWitchPanel(18);
				}
			}
			else if (makeSureType == 1)
			{
				changeWitchPanel(15);
				int buyType = -1;
				// Only the quantities 1, 5, 10 and 20 map to purchases 0 to 3; any other value
				// leaves buyType at -1, so the dialog closes with no purchase.
				if (makeSureSecondData == 1)
				{
					buyType = 0;
				}
				else if (makeSureSecondData == 5)
				{
					buyType = 1;
				}
				else if (makeSureSecondData == 10)
				{
					buyType = 2;
				}
				else if (makeSureSecondData == 20)
				{
					buyType = 3;
				}
				if (buyType >= 0)
				{
					nowBuyThing(buyType, 1);
				}
			}
			else if (makeSureType == 5)
			{
				changeWitchPanel(15);
				nowBuyThing(12, 1);
			}
			else if (makeSureType == 6)
			{
				changeWitchPanel(15);
				nowBuyThing(13, 1);
			}
			else if (makeSureType == 7)
			{
				changeWitchPanel(15);
				nowBuyThing(9, makeSureAddData);
			}
			else if (makeSureType == 8)
			{
				changeWitchPanel(15);
				nowBuyThing(11, makeSureAddData);
			}
			else if (makeSureType == 9)
			{
				changeWitchPanel(15);
				nowBuyThing(10, makeSureAddData);
			}
			else if (makeSureType == 10)
			{
				changeWitchPanel(15);
				nowBuyThing(8, makeSureAddData);
			}
		}
		else if (cancle_makeSure.IsPush())
		{
			changeWitchPanel(15);
		}
	}

	private void processByVality()
	{
		for (int i = 0; i < buttonLists_byVality.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_byVality[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (closeButton_byVality.IsPush())
		{
			changeWitchPanel(0);
		}
		int pushPos = -1;
		// The loop stops one short of the list's end, so the last button is never taken as a
		// choice, and the first pushed choice wins.
		for (int j = 0; j < buttonLists_byVality.Count - 1; j++)
		{
			UIShow valityButton = (UIShow)buttonLists_byVality[j];
			if (valityButton.IsPush())
			{
				pushPos = j;
				break;
			}
		}
		if (pushPos >= 0)
		{
			// tempNumber_byVality keeps each choice's three values at offsets 0, 3 and 6: choice 1
			// reads entries 1, 4 and 7, and these go to ShowMakeSurePanel with type 2.
			ShowMakeSurePanel(2, tempNumber_byVality[pushPos], tempNumber_byVality[pushPos + 3], tempNumber_byVality[pushPos + 6]);
		}
	}

	private void processPetSure()
	{
		// A press outside the box that isAABBIN forms from the dialog's position, with its scale
		// grown by getW(20) and getH(100), closes the dialog back to panel 2 and puts the pet
		// buttons back at z -4. A press whose x is exactly 300 never counts as outside.
		if (isPushButton && vTemp.x != 300f && !MainBackground.isAABBIN(vTemp.x, vTemp.y, background_petSure.transform.position.x, background_petSure.transform.position.y, background_petSure.transform.lossyScale.x + getW(20f), background_petSure.transform.lossyScale.y + getH(100f)))
		{
			for (int i = 0; i < petShowListsButton_pet.Count; i++)
			{
				changeZ(((UIShow)petShowListsButton_pet[i]).transform, -4f);
			}
			changeZ(cover_pet.transform, 1f);
			changeWitchPanel(2);
		}
		else
		{
			for (int j = 0; j < sureButtonLists_petSure.Count; j++)
			{
				UIShow uIShow = (UIShow)sureButtonLists_petSure[j];
				if (isPushButton || oldTouchOk)
				{
					uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
				}
				else
				{
					uIShow.ClearShow();
				}
			}
			if (see_petSure.IsPush())
			{
				changeWitchPanel(4);
			}
			else if (unlock_petSure.IsPush())
			{
				// A petUnlockMoney flag of 0 means the pet is paid for with userStr[3]. Any other
				// flag returns to panel 2, and only pets 4 and 6 then start a store purchase (4 or
				// 5).
				if (petUnlockMoney[choosePetType] == 0)
				{
					int unlockCost = uplockMoney_petSure.nowNum;
					if (userStr[3] >= unlockCost)
					{
						userStr[3] -= unlockCost;
						InitMainUINumber();
						// During the tutorial, userStr[6] holds 11 only while USER_INFO is saved
						// and is then restored from teachStep, so the saved step advances while
						// the running value does not.
						int teachStep = userStr[6];
						if (isTeach)
						{
							userStr[6] = 11;
						}
						petUnlock[choosePetType] = 1;
						// PET_LAST_USE stores up to three pet types as "a_b_c", with -1 for an
						// empty slot. The new pet fills the first -1 slot and is left out when all
						// three are taken. For example, "2_-1_-1" becomes "2_5_-1" when pet 5 is
						// unlocked, and an empty string gives "5_-1_-1".
						string lastSaveData = MainBackground.ReadJustPrefsStr("PET_LAST_USE");
						int[] lastUsePets = new int[3] { -1, -1, -1 };
						if (lastSaveData.Length > 0)
						{
							string[] petSp = lastSaveData.Split('_');
							for (int k = 0; k < petSp.Length && k < 3; k++)
							{
								lastUsePets[k] = int.Parse(petSp[k]);
							}
						}
						for (int l = 0; l < 3; l++)
						{
							if (lastUsePets[l] == -1)
							{
								lastUsePets[l] = choosePetType;
								break;
							}
						}
						lastSaveData = string.Concat(lastUsePets[0], "_", lastUsePets[1], "_", lastUsePets[2]);
						MainBackground.WriteJustPrefsStr("PET_LAST_USE", lastSaveData);
						MainBackground.SaveAllArrayJustPrefs("PET_UNLOCK", petUnlock);
						MainBackground.SaveAllArrayJustPrefs("USER_INFO", userStr);
						userStr[6] = teachStep;
						changeWitchPanel(4);
					}
					else
					{
						type_makeSureDiamand = 0;
						changeWitchPanel(15);
						changeWitchPanel(18);
					}
				}
				else
				{
					int num2 = choosePetType;
					changeWitchPanel(2);
					if (num2 == 4)
					{
						nowBuyThing(4, 1);
					}
					else if (num2 == 6)
					{
						nowBuyThing(5, 1);
					}
				}
			}
		}
	}

	private void processPet()
	{
		for (int i = 0; i < petUIButtonLists.Count; i++)
		{
			UIShow uIShow = (UIShow)petUIButtonLists[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		// All pet buttons get the touch feed in a separate loop before any of them is tested for a
		// push.
		for (int j = 0; j < petShowListsButton_pet.Count; j++)
		{
			UIShow petButton = (UIShow)petShowListsButton_pet[j];
			if (isPushButton || oldTouchOk)
			{
				petButton.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				petButton.ClearShow();
			}
		}
		for (int k = 0; k < petShowListsButton_pet.Count; k++)
		{
			UIShow petButton = (UIShow)petShowListsButton_pet[k];
			if (!petButton.IsPush())
			{
				continue;
			}
			// The chosen button is pulled to z -5 in front of the others at -4. Its unlock state
			// is read by list position k, and the early return skips the close button for that
			// frame.
			for (int l = 0; l < petShowListsButton_pet.Count; l++)
			{
				changeZ(((UIShow)petShowListsButton_pet[l]).transform, -4f);
			}
			changeZ(petButton.transform, -5f);
			choosePetType = petButton.otherData;
			if (petUnlock[k] == 1)
			{
				changeWitchPanel(4);
			}
			else
			{
				changeWitchPanel(8);
			}
			return;
		}
		if (closeButton_pet.IsPush())
		{
			changeWitchPanel(0);
		}
	}

	private void processHelp()
	{
		for (int i = 0; i < buttonLists_help.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_help[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (nextButton_help.IsPush())
		{
			// Help has two pages: the first next press swaps titles, texts and pictures to entries
			// 3 to 5 and changes the button picture, and a next press on the second page closes
			// help.
			if (pageIndex_help == 0)
			{
				pageIndex_help++;
				for (int j = 0; j < 3; j++)
				{
					wordTitle_help[j].text = Word.HELP_WORD_TITLE[3 + j];
					word_help[j].text = Word.HELP_WORD[3 + j];
					pic_help[j].setType(348 + j);
				}
				nextButton_help.setType(356);
			}
			else
			{
				changeWitchPanel(0);
			}
		}
		else if (closeButton_help.IsPush())
		{
			changeWitchPanel(0);
		}
	}

	private void processInputNumber()
	{
		for (int i = 0; i < buttonLists_inputNumber.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_inputNumber[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		// Cancel and confirm are checked one after the other, so both can act in the same frame.
		if (cancle_inputNumber.IsPush())
		{
			changeWitchPanel(0);
		}
		if (!sure_inputNumber.IsPush())
		{
			return;
		}
		// The first confirm checks the typed code and shows the result picture with
		// isInput_inputNumber cleared, so the next confirm closes the panel.
		if (isInput_inputNumber)
		{
			string text = word_inputNumber.Trim();
			bool flag = false;
			// The trimmed text must match a code exactly; each recognised code adds its own fixed
			// amounts to userStr and userToolNumber.
			if (text.Equals("6574189498"))
			{
				userStr[3] += 50;
				userStr[0] += 5000;
				userToolNumber[3] += 2;
				userToolNumber[0] += 4;
				userToolNumber[1] += 12;
				userToolNumber[2] += 6;
				flag = true;
			}
			else if (text.Equals("9654831215"))
			{
				userStr[3] += 50;
				userStr[0] += 5000;
				userToolNumber[3]++;
				userToolNumber[0] += 2;
				flag = true;
			}
			else if (text.Equals("7694866544"))
			{
				userStr[0] += 5000;
				userToolNumber[3] += 1;
				userToolNumber[0] += 2;
				userToolNumber[1] += 4;
				userToolNumber[2] += 2;
				flag = true;
			}
			else if (text.Equals("3618984976"))
			{
				userStr[0] += 5000;
				userToolNumber[1] += 4;
				userToolNumber[2] += 2;
				flag = true;
			}
			else if (text.Equals("5464565463"))
			{
				userStr[0] += 10000;
				userStr[1] += 30;
				userStr[3] += 50;
				flag = true;
			}
			else if (text.Equals("4787864456"))
			{
				userStr[0] += 50000;
				userStr[3] += 50;
				flag = true;
			}
			else if (text.Equals("4123587678"))
			{
				userToolNumber[3] += 1;
				userToolNumber[0] += 2;
				userToolNumber[1] += 4;
				userToolNumber[2] += 2;
				flag = true;
			}
			else if (text.Equals("9658765424"))
			{
				userToolNumber[3] += 3;
				flag = true;
			}
			else if (text.Equals("3265499513"))
			{
				userToolNumber[0] += 6;
				flag = true;
			}
			else if (text.Equals("5898466515"))
			{
				userToolNumber[2] += 10;
				flag = true;
			}
			else if (text.Equals("6515657416"))
			{
				userToolNumber[1] += 20;
				flag = true;
			}
			else if (text.Equals("7868763875"))
			{
				userToolNumber[3]++;
				userToolNumber[0] += 4;
				flag = true;
			}
			else if (text.Equals("2452857898"))
			{
				userToolNumber[3]++;
				userToolNumber[2] += 6;
				flag = true;
			}
			else if (text.Equals("3654165466"))
			{
				userToolNumber[0] += 4;
				userToolNumber[1] += 6;
				flag = true;
			}
			else if (text.Equals("6113665448"))
			{
				userToolNumber[1] += 10;
				userToolNumber[2] += 5;
				flag = true;
			}
			please_inputNumber.gameObject.SetActive(false);
			// Only an accepted code sets userStr[16], refreshes the numbers and saves both arrays.
			// A wrong code shows picture 187 and changes nothing.
			if (flag)
			{
				userStr[16] = 1;
				InitMainUINumber();
				MainBackground.SaveAllArrayJustPrefs("USER_INFO", userStr);
				MainBackground.SaveAllArrayJustPrefs("USER_TOOL_NUMBER", userToolNumber);
				getResult_inputNumber.setType(188);
			}
			else
			{
				getResult_inputNumber.setType(187);
			}
			getResult_inputNumber.gameObject.SetActive(true);
			isInput_inputNumber = false;
		}
		else
		{
			changeWitchPanel(0);
		}
	}

	private void processFirstCharge()
	{
		for (int i = 0; i < buttonLists_firstCharge.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_firstCharge[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (getButton_firstCharge.IsPush())
		{
			changeWitchPanel(0);
			// The purchase starts only while userStr[15] is 0; otherwise the get button just
			// closes the panel.
			if (userStr[15] == 0)
			{
				nowBuyThing(6, 1);
			}
		}
		else if (closeButton_firstCharge.IsPush())
		{
			changeWitchPanel(0);
		}
	}

	private void processStarNotEnough()
	{
		for (int i = 0; i < buttonLists_starEnough.Count; i++)
		{
			UIShow uIShow = (UIShow)buttonLists_starEnough[i];
			if (isPushButton || oldTouchOk)
			{
				uIShow.CheckTouch(vTemp.x, vTemp.y, (!isPushButton) ? 1 : 2);
			}
			else
			{
				uIShow.ClearShow();
			}
		}
		if (getMoneyButton_starEnough.IsPush())
		{
			changeWitchPanel(0);
			// The chosen level goes in as the count; nowBuyThing keeps it aside for type 7 and
			// sends a count of 1.
			nowBuyThing(7, nowChooseLevel_starEnough);
		}
		else if (closeButton_starEnough.IsPush())
		{
			changeWitchPanel(0);
		}
	}

	private void setVoice()
	{
	}

	public MyAuido CreateAudio(int type)
	{
		// Each call clones a new audio object at (0, 0, 6.9) and sets its type; no pooling happens
		// here.
		Vector3 position = new Vector3(0f, 0f, 6.9f);
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(audioPrefab, position, audioPrefab.transform.rotation);
		MyAuido component = gameObject.GetComponent<MyAuido>();
		component.SetAudioType(type);
		return component;
	}

	public UIShow AddUIShow(float x, float y, float z, float scaleX, float scaleY, int type, int funType)
	{
		// A scale of 0 means the picture's own size: the rectangle in imgUv (imgMoveUv for funType
		// 3) gives the width and height in design pixels. For example, a rectangle 180 pixels wide
		// becomes getW(180) = 4.5 world units.
		if (scaleX == 0f)
		{
			switch (funType)
			{
			case 3:
				scaleX = getW(UIShow.imgMoveUv[type, 0, 2] - UIShow.imgMoveUv[type, 0, 0]);
				break;
			default:
				scaleX = getW(UIShow.imgUv[type, 0, 2] - UIShow.imgUv[type, 0, 0]);
				break;
			}
		}
		if (scaleY == 0f)
		{
			switch (funType)
			{
			case 3:
				scaleY = getH(UIShow.imgMoveUv[type, 0, 3] - UIShow.imgMoveUv[type, 0, 1]);
				break;
			default:
				scaleY = getH(UIShow.imgUv[type, 0, 3] - UIShow.imgUv[type, 0, 1]);
				break;
			}
		}
		Vector3 position = new Vector3(x, y, z);
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(uiShowPrefab, position, uiShowPrefab.transform.rotation);
		gameObject.transform.localScale = new Vector3(scaleX, scaleY, gameObject.transform.localScale.z);
		UIShow component = gameObject.GetComponent<UIShow>();
		component.setType(type, funType);
		return component;
	}
    
    public GameObject AddTextPrefab(float x, float y, float z, float scaleX, float scaleY, String text, float colorR, float colorG, float colorB)
    {
        Vector3 position = new Vector3(x, y, z);
        GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(textPrefab, position, textPrefab.transform.rotation);
        gameObject.transform.localScale = new Vector3(scaleX, scaleY, gameObject.transform.localScale.z);
        TextMesh textMesh = gameObject.GetComponent<TextMesh>();
        textMesh.color = new Color(colorR, colorG, colorB);
        textMesh.text = text;
        return gameObject;
    }

	public UIMainShow AddUIMainShow(float x, float y, float z, float scaleX, float scaleY, int type, int funType)
	{
		Vector3 position = new Vector3(x, y, z);
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(uiMainShowPrefab, position, uiMainShowPrefab.transform.rotation);
		gameObject.transform.localScale = new Vector3(scaleX, scaleY, gameObject.transform.localScale.z);
		UIMainShow component = gameObject.GetComponent<UIMainShow>();
		component.setType(type, funType);
		return component;
	}

	private NumberShowContain CreateNumberShowCon(float x, float y, float z, float scaleX, float scaley, int type, int length)
	{
		NumberShowContain numberShowContain = new NumberShowContain();
		for (int i = 0; i < length; i++)
		{
			// The box is split into length equal cells with one glyph centred in each. Width 4
			// with length 4 gives 1-unit glyphs at x - 1.5, x - 0.5, x + 0.5 and x + 1.5, each
			// starting at 0 and linked back to its container through nsc.
			WordMoney wordMoney = CreateWoldMoneyPre(x - scaleX / 2f + ((float)i + 0.5f) * (scaleX / (float)length), y, z, scaleX / (float)length, scaley, type, 0);
			numberShowContain.AddWordMoney(wordMoney);
			wordMoney.nsc = numberShowContain;
		}
		return numberShowContain;
	}

	private WordMoney CreateWoldMoneyPre(float x, float y, float z, float scalex, float scaley, int type, int number)
	{
		Vector3 position = new Vector3(x, y, z);
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate(wordMoneyPrefab, position, wordMoneyPrefab.transform.rotation);
		WordMoney component = obj.GetComponent<WordMoney>();
		obj.transform.localScale = new Vector3(scalex, scaley, obj.transform.localScale.z);
		component.setType(type, number);
		return component;
	}

	public static float getP_X(float x)
	{
		// Design x from 0 to 720 maps to world -9 to 9; for example, 360 maps to 0.
		return x * 18f / 720f - 9f;
	}

	public static float getP_Y(float y)
	{
		// Design y counts down from the top: 0 maps to world 16, 640 to 0 and 1280 to -16.
		return 16f - y * 32f / 1280f;
	}

	public static float getW(float w)
	{
		// Both axes use 40 design pixels per world unit (18/720 equals 32/1280), so sizes convert
		// without skew.
		return w * 18f / 720f;
	}

	public static float getH(float h)
	{
		return h * 32f / 1280f;
	}

	private void changeZ(Transform trans, float z)
	{
		trans.position = new Vector3(trans.position.x, trans.position.y, z);
	}

	private void changeX(Transform trans, float x)
	{
		trans.position = new Vector3(x, trans.position.y, trans.position.z);
	}

	public TrimEffectTran CreateOneTrimEffect(float x, float y, int effectShowType, int effectType, Transform tagetTra, bool isFather, float yScaly, bool faceLeft = true)
	{
		// The effect comes from the pool, and then its facing, position, uniform x and y scale
		// yScaly, types and target are set.
		TrimEffectTran nextTrimEffect = getNoUseTrimEffect();
		nextTrimEffect.setFace(faceLeft);
		nextTrimEffect.transform.position = new Vector3(x, y, nextTrimEffect.transform.position.z);
		nextTrimEffect.transform.localScale = new Vector3(yScaly, yScaly, nextTrimEffect.transform.localScale.z);
		nextTrimEffect.setType(effectShowType, effectType, tagetTra);
		return nextTrimEffect;
	}

	public void RecycleTrimEffectShow(TrimEffectTran td)
	{
		// Recycling moves the effect to x -300 and returns it to the pool without resetting its
		// type.
		td.transform.position = new Vector3(-300f, -300f, td.transform.position.z);
		noUseTrimEffectLists.Add(td);
	}

	public TrimEffectTran getNoUseTrimEffect()
	{
		// An empty pool is refilled with five new effects, and the effect is always taken from the
		// front.
		if (noUseTrimEffectLists.Count < 1 && noUseTrimEffectLists.Count == 0)
		{
			for (int i = 0; i < 5; i++)
			{
				noUseTrimEffectLists.Add(CreateTrimEffectNoUse());
			}
		}
		TrimEffectTran result = (TrimEffectTran)noUseTrimEffectLists[0];
		noUseTrimEffectLists.RemoveAt(0);
		return result;
	}

	private TrimEffectTran CreateTrimEffectNoUse()
	{
		Vector3 position = new Vector3(-300f, -300f, -15f);
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate(trimEffectPrefab, position, wordMoneyPrefab.transform.rotation);
		TrimEffectTran component = obj.GetComponent<TrimEffectTran>();
		obj.transform.localScale = new Vector3(1f, 1f, obj.transform.localScale.z);
		// New pooled effects start with type -1, and Game.Screen skips a trim effect whose type is
		// negative.
		component.setType(-1, 0, null);
		return component;
	}
}
