/*
 * Runs the shop screen, which shows the coin balance, three power-up upgrade tracks, coin packs
 * and an unlock-all offer, and reads and writes the shared GameConstants state. Start draws the
 * current levels and next prices, opens the coins tab and applies Hindi labels. The Upgrade
 * methods spend coins against the static price tables, and ButtonActions switches tabs, grants
 * coins or unlocks levels. PurchaseProduct forwards a SKU to UDServices and PurchaseSuccessful
 * applies the reward. Each path that changes TotalCoins ends in Updatecoins, so the label matches
 * the stored total.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {
	
	public GameObject[] Panels;
	public MeshRenderer[] PanelsTabs;
	public tk2dSprite[] MagnetSlots;
	public tk2dSprite[] JumpSlots;
	public tk2dSprite[] MultiplierSlots;
	public tk2dSprite[] UpgradeButton;
	public tk2dTextMesh[] UpgradeTexts;
	public tk2dTextMesh coinsText;
	public tk2dTextMesh CommonPopupText;
	public tk2dTextMesh[] CommonStoreText;
	/// <summary>
	/// Price tables indexed by level: entry n is the cost of reaching level n. Index 0 is never
	/// charged. The trailing 0 at index 6 keeps the level + 1 lookup in range when a track sits at
	/// its top level 5, where that price label is hidden.
	/// </summary>
	public static int[] MagnetUpgradeSlots = new int[] {0, 250, 600, 1000, 2500, 5000, 0};
	public static int[] JumpUpgradeSlots = new int[] {0, 250, 700, 1350, 2250, 3500, 0};
	public static int[] MultiplierUpgradeSlots = new int[] {0, 200, 450, 1100, 2000, 4000, 0};
	public tk2dFontData Hindi;
	public tk2dSprite AllUnlockImage;
	public tk2dTextMesh AllUnlockImageText;

	void Start()
	{
		// The next price is table[level + 1]; for example, magnet level 2 shows
		// MagnetUpgradeSlots[3] = 1000.
		UpgradeTexts[0].text = MagnetUpgradeSlots[GameConstants.MagnetPowerLevel + 1].ToString();
		UpgradeTexts[1].text = JumpUpgradeSlots[GameConstants.JumpPowerLevel + 1].ToString();
		UpgradeTexts[2].text = MultiplierUpgradeSlots[GameConstants.MultiplierLevel + 1].ToString();
		Updatecoins();

		ButtonActions ("Opencoins");
		// Marks slot i - 1 as bought for each i up to the stored level, so level 3 fills slots 0,
		// 1 and 2. Each slot array needs at least five entries.
		for(int i = 1; i < 6 ; i++)
		{
			if(i <= GameConstants.MagnetPowerLevel)
			{
				MagnetSlots[i - 1].SetSprite("UpgradeSpot2");
			}
		}
		for(int i = 1; i < 6 ; i++)
		{
			if(i <= GameConstants.JumpPowerLevel)
			{
				JumpSlots[i - 1].SetSprite("UpgradeSpot2");
			}
		}
		for(int i = 1; i < 6 ; i++)
		{
			if(i <= GameConstants.MultiplierLevel)
			{
				MultiplierSlots[i - 1].SetSprite("UpgradeSpot2");
			}
		}
		
		// Greys out the unlock-all offer and disables its button when the deal was bought,
		// matching the state PurchaseSuccessful sets at purchase time.
		if (GameConstants.IsDealPurchased)
		{
			AllUnlockImage.color = new Color32(180, 180, 180, 255);
			AllUnlockImage.gameObject.GetComponent<tk2dButton>().enabled = false;
			AllUnlockImageText.color = new Color32(150, 0, 0, 255);
		}

		// At level 5 there is no further price, so the price label is hidden. The block near the
		// end of Start also hides the upgrade button, but only when the level is exactly 5.
		if(GameConstants.MagnetPowerLevel >= 5)
		{
			UpgradeTexts[0].gameObject.SetActive(false);
		}

		if(GameConstants.JumpPowerLevel >= 5)
		{
			UpgradeTexts[1].gameObject.SetActive(false);
		}

		if(GameConstants.MultiplierLevel >= 5)
		{
			UpgradeTexts[2].gameObject.SetActive(false);
		}

		// Only the exact value "Hindi" switches the labels to the Hindi font with fixed text and
		// larger scales. CommonStoreText must hold at least 16 entries, for indices 0 to 15.
		if (GameConstants.CurrentLanguage == "Hindi")
		{
			CommonPopupText.font = Hindi;
			CommonPopupText.scale = new Vector3(2, 2, 2);
			CommonStoreText[0].text = "xzsM c<+k,WaA";
			CommonStoreText[0].font = Hindi;
			CommonStoreText[0].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[1].text = "flDds";
			CommonStoreText[1].font = Hindi;
			CommonStoreText[1].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[2].text = "Mhy";
			CommonStoreText[2].font = Hindi;
			CommonStoreText[2].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[3].text = "Pkqacd";
			CommonStoreText[3].font = Hindi;
			CommonStoreText[3].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[4].text = "Mcy Ldksj";
			CommonStoreText[4].font = Hindi;
			CommonStoreText[4].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[5].text = "cMh tEi";
			CommonStoreText[5].font = Hindi;
			CommonStoreText[5].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[6].text = CommonStoreText[7].text = CommonStoreText[8].text = "vxyk xzsM c<+k,Wa";
			CommonStoreText[6].font = CommonStoreText[7].font = CommonStoreText[8].font = Hindi;
			CommonStoreText[6].scale = CommonStoreText[7].scale = CommonStoreText[8].scale = new Vector3(1, 1, 1);
			CommonStoreText[9].text = CommonStoreText[10].text = "T;knk le; ds fy, ikojvi dk xzsM c<+k,sA";
			CommonStoreText[9].font = CommonStoreText[10].font = Hindi;
			CommonStoreText[9].scale = CommonStoreText[10].scale = new Vector3(1.5f, 1.5f, 1.5f);
			CommonStoreText[11].text = "1000 flDds [kjhnsaA";
			CommonStoreText[11].font = Hindi;
			CommonStoreText[11].scale = new Vector3(1.2f, 1.2f, 1.2f);
			CommonStoreText[12].text = "3000 flDds [kjhnsaA";
			CommonStoreText[12].font = Hindi;
			CommonStoreText[12].scale = new Vector3(1.2f, 1.2f, 1.2f);
			CommonStoreText[13].text = "6000 flDds [kjhnsaA";
			CommonStoreText[13].font = Hindi;
			CommonStoreText[13].scale = new Vector3(1.2f, 1.2f, 1.2f);
			CommonStoreText[14].text = "15000 flDds [kjhnsaA";
			CommonStoreText[14].font = Hindi;
			CommonStoreText[14].scale = new Vector3(1.2f, 1.2f, 1.2f);
			CommonStoreText[15].text = "lc ysoYl vuyWkd djs";
			CommonStoreText[15].font = Hindi;
			CommonStoreText[15].scale = new Vector3(1.5f, 1.5f, 1.5f);

			CommonPopupText.font = Hindi;
			CommonPopupText.scale = new Vector3(2, 2, 2);
		}

		if(GameConstants.MagnetPowerLevel == 5)
		{
			UpgradeButton[0].gameObject.SetActive(false);
			UpgradeTexts[0].gameObject.SetActive(false);
		}
		
		if(GameConstants.JumpPowerLevel == 5)
		{
			UpgradeButton[1].gameObject.SetActive(false);
			UpgradeTexts[1].gameObject.SetActive(false);
		}
		
		if(GameConstants.MultiplierLevel == 5)
		{
			UpgradeButton[2].gameObject.SetActive(false);
			UpgradeTexts[2].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Buys the next magnet level when TotalCoins covers table[level + 1] and the level is below 5;
	/// otherwise it shows the not-enough-coins popup. Trace: at level 2 with 1200 coins, slot 2 is
	/// filled, the level becomes 3, 1000 is taken leaving 200, and the label shows the level 4
	/// price of 2500.
	/// </summary>
	void UpgradeMagnet()
	{
		if(GameConstants.TotalCoins >= MagnetUpgradeSlots[GameConstants.MagnetPowerLevel + 1] && GameConstants.MagnetPowerLevel < 5)
		{
			// The slot is filled before the increment, so the index equals the old level, which is
			// the zero-based slot of the new level.
			MagnetSlots[GameConstants.MagnetPowerLevel].SetSprite("UpgradeSpot2");
			GameConstants.MagnetPowerLevel ++ ;	
			// The charge comes after the increment, so table[new level] is the same price that was
			// checked above.
			GameConstants.TotalCoins -= MagnetUpgradeSlots[GameConstants.MagnetPowerLevel];
			if(GameConstants.MagnetPowerLevel == 5)
			{
				UpgradeButton[0].gameObject.SetActive(false);
				UpgradeTexts[0].gameObject.SetActive(false);
			}
			UpgradeTexts[0].text = MagnetUpgradeSlots[GameConstants.MagnetPowerLevel + 1].ToString();

			// Any language value other than "English" gets the alternate popup strings, while
			// Start sets the Hindi font only for "Hindi".
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Upgrade Successfull";
			}
			else
			{
				CommonPopupText.text = "vixzsM lQy gqvkA";
			}
			UDServices.TrackGAEvent ("Upgraded ", "Powerup ", "Magnet");
			CommonPopupText.gameObject.SetActive(true);
			Updatecoins();
			
		} else
		{
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Not Enough coins";
			}
			else
			{
				CommonPopupText.text = "flDds de gSA";
			}
			CommonPopupText.gameObject.SetActive(true);
		}
		
	}

	/// <summary>
	/// Same flow as UpgradeMagnet, applied to the jump track and JumpUpgradeSlots; here the next
	/// price is written before the level-5 check hides the label.
	/// </summary>
	void UpgradeJump()
	{
		if(GameConstants.TotalCoins >= JumpUpgradeSlots[GameConstants.JumpPowerLevel + 1] && GameConstants.JumpPowerLevel < 5)
		{
			JumpSlots[GameConstants.JumpPowerLevel].SetSprite("UpgradeSpot2");
			GameConstants.JumpPowerLevel ++ ;
			GameConstants.TotalCoins -= JumpUpgradeSlots[GameConstants.JumpPowerLevel];
			UpgradeTexts[1].text = JumpUpgradeSlots[GameConstants.JumpPowerLevel + 1].ToString();
			if(GameConstants.JumpPowerLevel == 5)
			{
				UpgradeButton[1].gameObject.SetActive(false);
				UpgradeTexts[1].gameObject.SetActive(false);
			}
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Upgrade Successfull";
			}
			else
			{
				CommonPopupText.text = "vixzsM lQy gqvkA";
			}
			UDServices.TrackGAEvent ("Upgraded ", "Powerup ", "Jump");
			CommonPopupText.gameObject.SetActive(true);
			Updatecoins();
		
		} else
		{
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Not Enough coins";
			}
			else
			{
				CommonPopupText.text = "flDds de gSA";
			}
			CommonPopupText.gameObject.SetActive(true);
		}
		
	}

	/// <summary>
	/// Same flow for the multiplier track, using MultiplierUpgradeSlots and the label and button at
	/// index 2.
	/// </summary>
	void UpgradeMultiplier()
	{
		if(GameConstants.TotalCoins >= MultiplierUpgradeSlots[GameConstants.MultiplierLevel + 1] && GameConstants.MultiplierLevel < 5)
		{
			MultiplierSlots[GameConstants.MultiplierLevel].SetSprite("UpgradeSpot2");
			GameConstants.MultiplierLevel ++ ;
			GameConstants.TotalCoins -= MultiplierUpgradeSlots[GameConstants.MultiplierLevel];
			UpgradeTexts[2].text = MultiplierUpgradeSlots[GameConstants.MultiplierLevel + 1].ToString();
			if(GameConstants.MultiplierLevel == 5)
			{
				UpgradeButton[2].gameObject.SetActive(false);
				UpgradeTexts[2].gameObject.SetActive(false);
			}
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Upgrade Successfull";
			}
			else
			{
				CommonPopupText.text = "vixzsM lQy gqvkA";
			}
			UDServices.TrackGAEvent ("Upgraded ", "Powerup ", "Multiplier");
			CommonPopupText.gameObject.SetActive(true);
			Updatecoins();
			
		} else
		{
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Not Enough coins";
			}
			else
			{
				CommonPopupText.text = "flDds de gSA";
			}
			CommonPopupText.gameObject.SetActive(true);
		}
		
	}

	/// <summary>
	/// Writes TotalCoins to the balance label; Commit makes the tk2d text mesh apply the new text.
	/// </summary>
	void Updatecoins()
	{
		coinsText.text = GameConstants.TotalCoins.ToString();
		coinsText.Commit();
	}

	/// <summary>
	/// Closes the shared popup. Update calls this on Escape while the popup is showing.
	/// </summary>
	void HideCommonPopup()
	{
		CommonPopupText.gameObject.SetActive(false);
	}

	/// <summary>
	/// Handles named button events. Each Open case shows one of the three panels, turns off that
	/// panel's tab renderer and turns on the other two, so Panels and PanelsTabs need three entries
	/// each.
	/// </summary>
	void ButtonActions(string evnt)
	{
		switch (evnt)
		{
		case "Menu"	:
			SceneManager.LoadScene("Intro");
			break;
		case "OpenUpgrades":
			Panels[0].SetActive(true);
			PanelsTabs[0].enabled = false;
			Panels[1].SetActive(false);
			PanelsTabs[1].enabled = true;
			Panels[2].SetActive(false);
			PanelsTabs[2].enabled = true;
			break;
		case "Opencoins":
			Panels[0].SetActive(false);
			PanelsTabs[0].enabled = true;
			Panels[1].SetActive(true);
			PanelsTabs[1].enabled = false;
			Panels[2].SetActive(false);
			PanelsTabs[2].enabled = true;
			break;
		case "OpenDeals":
			Panels[0].SetActive(false);
			PanelsTabs[0].enabled = true;
			Panels[1].SetActive(false);
			PanelsTabs[1].enabled = true;
			Panels[2].SetActive(true);
			PanelsTabs[2].enabled = false;
			break;
		// The pack cases add coins and show the success popup directly, without going through
		// PurchaseProduct or UDServices.
		case "PackOf1000":
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Purchase Successfull";
			}
			else
			{
				CommonPopupText.text = "lQy gqvk";
			}
			CommonPopupText.gameObject.SetActive(true);
			GameConstants.TotalCoins = GameConstants.TotalCoins + 1000;
			Updatecoins();
			break;
		case "PackOf3000":
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Purchase Successfull";
			}
			else
			{
				CommonPopupText.text = "lQy gqvk";
			}
			CommonPopupText.gameObject.SetActive(true);
			GameConstants.TotalCoins = GameConstants.TotalCoins + 3000;
			Updatecoins();
			break;
		case "PackOf6000":
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Purchase Successfull";
			}
			else
			{
				CommonPopupText.text = "lQy gqvk";
			}
			CommonPopupText.gameObject.SetActive(true);
			GameConstants.TotalCoins = GameConstants.TotalCoins + 6000;
			Updatecoins();
			break;
		case "PackOf15000":
			if (GameConstants.CurrentLanguage == "English")
			{
				CommonPopupText.text = "Purchase Successfull";
			}
			else
			{
				CommonPopupText.text = "lQy gqvk";
			}
			CommonPopupText.gameObject.SetActive(true);
			GameConstants.TotalCoins = GameConstants.TotalCoins + 15000;
			Updatecoins();
			break;
		// Unlocks levels 1 to 50, marks their unlock animation as shown, then greys out the offer.
		// Unlike the paid path, it does not set IsDealPurchased.
		case "UnlockAll":
			for (int i = 1; i <= 50; i++)
			{
					GameConstants.SetLevelUnlocked (i, true);
					GameConstants.SetLevelUnlockAnimShown (i, true);
			}
			AllUnlockImage.color = new Color32(180, 180, 180, 255);
			AllUnlockImage.gameObject.GetComponent<tk2dButton>().enabled = false;
			AllUnlockImageText.color = new Color32(150, 0, 0, 255);
			break;
		}
	}


	/// <summary>
	/// Escape acts as back: a press while the popup is open closes it, and a press with no popup
	/// returns to the Intro scene through the Menu case.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape) )
		{ 			
			if (CommonPopupText.gameObject.activeSelf)
			{
				HideCommonPopup ();
			} else
			{
				ButtonActions("Menu");
			}
		}
	}
	#region Store Purchases

	/// <summary>
	/// Hands the SKU to UDServices; no reward is given here, since rewards are applied in
	/// PurchaseSuccessful.
	/// </summary>
	void PurchaseProduct(string sku)
	{
		UDServices.PurchaseProduct (sku);
	}

	/// <summary>
	/// Shows the success popup, consumes the SKU through UDServices, then grants the reward for
	/// that SKU. An SKU that matches no case only shows the popup and refreshes the label.
	/// </summary>
	void PurchaseSuccessful(string sku)
	{
		if (GameConstants.CurrentLanguage == "English")
		{
			CommonPopupText.text = "Purchase Successfull";
		}
		else
		{
			CommonPopupText.text = "lQy gqvk";
		}
		CommonPopupText.gameObject.SetActive(true);

		// Consumption happens before the reward is applied, and for every SKU, including the
		// unlock-all one.
		UDServices.ConsumeProduct (sku);

		switch (sku)
		{
			case "com.peltavia.coinpack1":
				GameConstants.TotalCoins += 1000;
				UDServices.TrackGAEvent("Purchased ", "Coins pack ", "1000 Coins");
			    break;
			case "com.peltavia.coinpack2":
				GameConstants.TotalCoins += 3000;
				UDServices.TrackGAEvent("Purchased ", "Coins pack ", "3000 Coins");
				break;
			case "com.peltavia.coinpack3":
				GameConstants.TotalCoins += 6000;
				UDServices.TrackGAEvent("Purchased ", "Coins pack ", "6000 Coins");
				break;
		    case "com.peltavia.coinpack4":
				GameConstants.TotalCoins += 15000;
				UDServices.TrackGAEvent("Purchased ", "Coins pack ", "15000 Coins");
				break;
		    case "com.peltavia.unlockall":
				for (int i = 1; i <= 50; i ++)
				{
					GameConstants.SetLevelUnlocked (i, true);
					GameConstants.SetLevelUnlockAnimShown (i, true);
				}
			    // Setting IsDealPurchased is what makes Start grey out the offer on later visits.
			    GameConstants.IsDealPurchased = true;
			    AllUnlockImage.color = new Color32(180, 180, 180, 255);
			    AllUnlockImage.gameObject.GetComponent<tk2dButton>().enabled = false;
			    AllUnlockImageText.color = new Color32(150, 0, 0, 255);
			    UDServices.TrackGAEvent("Purchased ", "Deal pack ", "All Levels Unlock");
				break;
		}
		// Refreshes the label for every SKU, including those that do not change coins.
		Updatecoins ();

	}

	/// <summary>
	/// Only shows a failure popup; no GameConstants value changes.
	/// </summary>
	void PurchaseFailed(string sku)
	{
		if (GameConstants.CurrentLanguage == "English")
		{
			CommonPopupText.text = "Purchase Failed";
		}
		else
		{
			CommonPopupText.text = "vlQy gqvk";
		}
		CommonPopupText.gameObject.SetActive (true);
	}

	#endregion
	

}
