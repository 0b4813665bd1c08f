/*
 * Drives the ship shop panel: it shows buy, try or select buttons per ship from the unlock flags
 * in CacheGame, highlights the selected ship and stacks the item rows with the selected one on
 * top. Ships 2 and 4 are bought with coins, ships 3 and 5 through IAPManager, whose completion
 * events are handled only while the panel is enabled. Try buttons start a trial level, and every
 * unlock refreshes the buttons and shows a delayed toast. ShowDataStart is the entry point that
 * rebuilds the whole view.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using EasyMobile;
using Firebase.Analytics;
using I2.Loc;
using DorleNoGame.Tools;
using SkyGameKit;
using TCore;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelSpaceShip : Singleton<PanelSpaceShip>
{
	public List<GameObject> listBtnBuy;

	public List<GameObject> listBtnSelect;

	public List<GameObject> listBtnTry;

	public List<UISprite> listBgBtnSelect;

	public List<UILabel> listLabelBtnSelect;

	/// <summary>
	/// One row per ship, ship n at index n - 1; SapXepItem repositions these rows and
	/// SetTypeButtonShow may hide rows 3 and 4.
	/// </summary>
	public List<Transform> listItemPlane;

	public UIScrollView scrollViewPlane;

	public GameObject objToolTip;

	private ToolTipShop toolTipShopScr;

	public UILabel lPrice_Plane3;

	public UILabel lPrice_Plane5Noel;

	private bool isClickBtnPurchase;

	private Vector3 posToolTip = new Vector3(0f, 58f, 0f);

	private float posItem;

	/// <summary>
	/// Display order built by SapXepItem; it is cleared and refilled on every call.
	/// </summary>
	private List<Transform> listItemSapXep = new List<Transform>();

	private Transform trungGian;

	private void Start()
	{
		this.toolTipShopScr = this.objToolTip.GetComponent<ToolTipShop>();
		// A price label is filled only when the store has localized data for the product;
		// otherwise it keeps the text set in the scene.
		if (IAPManager.GetProductLocalizedData("inapp_plane3_v2") != null)
		{
			this.lPrice_Plane3.text = string.Empty + IAPManager.GetProductLocalizedData("inapp_plane3_v2").localizedPriceString;
		}
		if (IAPManager.GetProductLocalizedData("inapp_plane_noel") != null)
		{
			this.lPrice_Plane5Noel.text = string.Empty + IAPManager.GetProductLocalizedData("inapp_plane_noel").localizedPriceString;
		}
	}

	public void ShowDataStart()
	{
		// Order matters: SetTypeButtonShow hides locked rows for ships 4 and 5 first, and
		// SapXepItem then skips rows that are not active in the hierarchy.
		this.SetTypeButtonShow();
		this.ShowButtonSelect();
		this.SapXepItem();
		this.scrollViewPlane.ResetPosition();
	}

	private void SetTypeButtonShow()
	{
		// Ship numbers start at 2 here, so the buy, try and select lists hold ship 2 onward at
		// index ship minus 2, while rows use ship minus 1. Example: ship 3 uses listBtnBuy[1] and
		// listItemPlane[2].
		for (int i = 2; i < this.listBtnBuy.Count + 2; i++)
		{
			if (CacheGame.GetSpaceShipIsUnlocked(i) != 1)
			{
				this.listBtnBuy[i - 2].SetActive(true);
				this.listBtnTry[i - 2].SetActive(true);
				this.listBtnSelect[i - 2].SetActive(false);
				// Locked ships 4 and 5 have their whole row hidden, not just the buttons.
				if (i == 4 || i == 5)
				{
					this.listItemPlane[i - 1].gameObject.SetActive(false);
				}
			}
			else
			{
				this.listBtnBuy[i - 2].SetActive(false);
				this.listBtnTry[i - 2].SetActive(false);
				this.listBtnSelect[i - 2].SetActive(true);
			}
		}
	}

	private void ShowButtonSelect()
	{
		for (int i = 1; i < this.listBgBtnSelect.Count + 1; i++)
		{
			// Ship numbers run from 1 here, so index i - 1 covers every row; the row matching the
			// stored selection gets the equipped sprite, the Selected label and the glowing
			// background, all others the plain look.
			if (CacheGame.GetSpaceShipUserSelected() == i)
			{
				this.listBgBtnSelect[i - 1].spriteName = "btn_equiped";
				this.listLabelBtnSelect[i - 1].text = "Selected";
				this.listItemPlane[i - 1].GetComponent<UISprite>().spriteName = "BG_item_glosbe";
			}
			else
			{
				this.listBgBtnSelect[i - 1].spriteName = "btn_equip";
				this.listLabelBtnSelect[i - 1].text = "Select";
				this.listItemPlane[i - 1].GetComponent<UISprite>().spriteName = "BG_item_brown";
			}
		}
	}

	private void SapXepItem()
	{
		this.listItemSapXep.Clear();
		this.posItem = 0f;
		// Only the row of the selected ship starts the ordering; if no row matches the stored
		// selection, the list stays empty and no row moves.
		for (int i = 1; i < this.listItemPlane.Count + 1; i++)
		{
			if (CacheGame.GetSpaceShipUserSelected() == i)
			{
				this.listItemSapXep.Add(this.listItemPlane[i - 1]);
				// Rows from index 3 on follow the selected one, skipping hidden rows, then rows 0
				// to Count - 3 except the selected one. With 5 rows and ship 2 selected the order
				// is rows 1, 3, 4 (if shown), 0, 2.
				for (int j = 3; j < this.listItemPlane.Count; j++)
				{
					if (j != i - 1 && this.listItemPlane[j].gameObject.activeInHierarchy)
					{
						this.listItemSapXep.Add(this.listItemPlane[j]);
					}
				}
				for (int k = 0; k < this.listItemPlane.Count - 2; k++)
				{
					if (k != i - 1)
					{
						this.listItemSapXep.Add(this.listItemPlane[k]);
					}
				}
			}
		}
		// Rows are stacked downward 321 units apart: y = 0, -321, -642 and so on.
		for (int l = 0; l < this.listItemSapXep.Count; l++)
		{
			this.listItemSapXep[l].localPosition = new Vector3(0f, this.posItem, 0f);
			this.posItem -= 321f;
		}
	}

	public void Btn_SelectPlanet1()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetSpaceShipUserSelected(1);
		// Only the Home scene has the ship preview to refresh; the row order is left as it is
		// until ShowDataStart runs again.
		if (SceneManager.GetActiveScene().name == "Home")
		{
			Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
		}
		this.ShowButtonSelect();
	}

	public void Btn_SelectPlanet2()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetSpaceShipUserSelected(2);
		if (SceneManager.GetActiveScene().name == "Home")
		{
			Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
		}
		this.ShowButtonSelect();
	}

	public void Btn_SelectPlanet3()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetSpaceShipUserSelected(3);
		if (SceneManager.GetActiveScene().name == "Home")
		{
			Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
		}
		this.ShowButtonSelect();
	}

	public void Btn_SelectPlanet4Noel()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetSpaceShipUserSelected(4);
		if (SceneManager.GetActiveScene().name == "Home")
		{
			Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
		}
		this.ShowButtonSelect();
	}

	public void Btn_SelectPlanet5Noel()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetSpaceShipUserSelected(5);
		if (SceneManager.GetActiveScene().name == "Home")
		{
			Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
		}
		this.ShowButtonSelect();
	}

	public void Btn_TryPlanet2()
	{
		SoundManager.PlayClickButton();
		// Trial runs start at level 0, with the trial ship stored apart from the selected ship;
		// the game mode is set right after the load call returns.
		CacheGame.SetCurrentLevel(0);
		CacheGame.SetSpaceShipUserTry(2);
		this.LoadLevelTryPlane();
		GameContext.modeGamePlay = GameContext.ModeGamePlay.TryPlane;
	}

	public void Btn_TryPlanet3()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetCurrentLevel(0);
		CacheGame.SetSpaceShipUserTry(3);
		this.LoadLevelTryPlane();
		GameContext.modeGamePlay = GameContext.ModeGamePlay.TryPlane;
	}

	public void Btn_TryPlanet4Noel()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetCurrentLevel(0);
		CacheGame.SetSpaceShipUserTry(4);
		this.LoadLevelTryPlane();
		GameContext.modeGamePlay = GameContext.ModeGamePlay.TryPlane;
	}

	public void Btn_TryPlanet5Noel()
	{
		SoundManager.PlayClickButton();
		CacheGame.SetCurrentLevel(0);
		CacheGame.SetSpaceShipUserTry(5);
		this.LoadLevelTryPlane();
		GameContext.modeGamePlay = GameContext.ModeGamePlay.TryPlane;
	}

	private void LoadLevelTryPlane()
	{
		OsAdsManager.Instance.ShowInterstitialAds();
		// Each scene has its own loader; Home and SelectLevel also hide their UI root, and any
		// other scene loads through MainScene.
		if (SceneManager.GetActiveScene().name == "Home")
		{
			HomeScene.Instance.sceneLoaderMainIns.LoadLevel("LevelTryPlane");
			HomeScene.Instance.uiRoot.SetActive(false);
		}
		else if (SceneManager.GetActiveScene().name == "SelectLevel")
		{
			SelectLevelScene.Instance.sceneLoaderMainIns.LoadLevel("LevelTryPlane");
			SelectLevelScene.Instance.uiRoot.SetActive(false);
		}
		else
		{
			Singleton<MainScene>.Instance.LoadNewSceneFromMain("LevelTryPlane");
		}
	}

	public void Btn_BuyPlanet2()
	{
		SoundManager.PlayClickButton();
		// Costs 10000 coins, taken through AddCoinTop with a negative amount; with fewer coins the
		// IAP offer popup opens instead and nothing is unlocked.
		if (CacheGame.GetTotalCoin() >= 10000)
		{
			Singleton<PanelCoinGem>.Instance.AddCoinTop(-10000);
			CacheGame.SetSpaceShipIsUnlocked(2, 1);
			CacheGame.SetSpaceShipUserSelected(2);
			// This coin purchase also records the starter pack flag as bought.
			CacheGame.SetPurchasedStarterPack(1);
			if (SceneManager.GetActiveScene().name == "Home")
			{
				Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
			}
			this.SetTypeButtonShow();
			this.ShowButtonSelect();
			this.ShowNotifiComplete(ScriptLocalization.notifi_unlock_sky_wraith);
			FirebaseAnalytics.LogEvent("Upgrade", new Parameter[]
			{
				new Parameter("ClickUpgrade", "Planet2_SkyWraith")
			});
		}
		else
		{
			Singleton<PopupShop>.Instance.popupQuestOpenIAP.SetActive(true);
		}
	}

	public void Btn_BuyPlanet3()
	{
		SoundManager.PlayClickButton();
		// Taps within 0.5 s of a purchase request are ignored, so one tap cannot start two
		// purchases; the unlock itself happens in PurchaseCompletedHandler.
		if (this.isClickBtnPurchase)
		{
			return;
		}
		base.StartCoroutine(this.WaitForClickBtnPurchase());
		IAPManager.Purchase("inapp_plane3_v2");
	}

	private IEnumerator WaitForClickBtnPurchase()
	{
		this.isClickBtnPurchase = true;
		yield return new WaitForSeconds(0.5f);
		this.isClickBtnPurchase = false;
	}

	public void Btn_BuyPlanet4Noel()
	{
		SoundManager.PlayClickButton();
		// Same flow as ship 2 at 50000 coins, without the starter pack flag.
		if (CacheGame.GetTotalCoin() >= 50000)
		{
			Singleton<PanelCoinGem>.Instance.AddCoinTop(-50000);
			CacheGame.SetSpaceShipIsUnlocked(4, 1);
			CacheGame.SetSpaceShipUserSelected(4);
			if (SceneManager.GetActiveScene().name == "Home")
			{
				Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
			}
			this.SetTypeButtonShow();
			this.ShowButtonSelect();
			this.ShowNotifiComplete(ScriptLocalization.notifi_unlock_candy_pine);
			FirebaseAnalytics.LogEvent("Upgrade", new Parameter[]
			{
				new Parameter("ClickUpgrade", "Planet4_NoelGold")
			});
		}
		else
		{
			Singleton<PopupShop>.Instance.popupQuestOpenIAP.SetActive(true);
		}
	}

	public void Btn_BuyPlanet5Noel()
	{
		SoundManager.PlayClickButton();
		// Unlocking happens in PurchaseCompletedHandler once the store reports success.
		IAPManager.Purchase("inapp_plane_noel");
	}

	public void Btn_IconPowerBonusPlane2()
	{
		this.objToolTip.SetActive(true);
		// The tooltip is moved under the tapped ship's row (row index = ship minus 1) before
		// ChangeToolTipOpen receives the fixed offset and the localized text.
		this.objToolTip.transform.parent = this.listItemPlane[1];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_mainweapon_power);
	}

	public void Btn_IconPowerBonusPlane3()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[2];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_mainweapon_power);
	}

	public void Btn_IconLifeBonusPlane3()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[2];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_life_quantity);
	}

	public void Btn_IconPowerBonusPlane4Noel()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[3];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_mainweapon_power);
	}

	public void Btn_IconLifeBonusPlane4Noel()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[3];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_life_quantity);
	}

	public void Btn_IconPowerBonusPlane5Noel()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[4];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_mainweapon_power);
	}

	public void Btn_IconLifeBonusPlane5Noel()
	{
		this.objToolTip.SetActive(true);
		this.objToolTip.transform.parent = this.listItemPlane[4];
		this.toolTipShopScr.ChangeToolTipOpen(this.posToolTip, ScriptLocalization.tooltip_life_quantity);
	}

	private void OnEnable()
	{
		// Cleared here because OnDisable stops the debounce coroutine, which would otherwise leave
		// the flag stuck true and block every later purchase tap.
		this.isClickBtnPurchase = false;
		// Purchase events reach this panel only while it is enabled; OnDisable removes the same
		// handlers, so re-enabling never subscribes them twice.
		IAPManager.PurchaseCompleted += this.PurchaseCompletedHandler;
		IAPManager.PurchaseFailed += this.PurchaseFailedHandler;
	}

	private void OnDisable()
	{
		base.StopAllCoroutines();
		IAPManager.PurchaseCompleted -= this.PurchaseCompletedHandler;
		IAPManager.PurchaseFailed -= this.PurchaseFailedHandler;
	}

	private void PurchaseCompletedHandler(IAPProduct product)
	{
		// Only the two ship products are handled and any other product name is ignored. Each
		// unlock stores the flag, selects the ship, refreshes the buttons, marks that in-app
		// purchases were used and logs the upgrade.
		switch (product.Name)
		{
		case "inapp_plane3_v2":
			// A fixed amount and currency are reported for the product, not the store's localized
			// price.
			GameContext.TrackAppflyerPurchase("Product_inapp_plane3", 20.0, "USD");
			CacheGame.SetSpaceShipIsUnlocked(3, 1);
			CacheGame.SetSpaceShipUserSelected(3);
			if (SceneManager.GetActiveScene().name == "Home")
			{
				Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
			}
			this.SetTypeButtonShow();
			this.ShowButtonSelect();
			CacheGame.SetUsedInapp(1);
			this.ShowNotifiComplete(ScriptLocalization.notifi_unlock_fury_of_ares);
			FirebaseAnalytics.LogEvent("Upgrade", new Parameter[]
			{
				new Parameter("ClickUpgrade", "Planet3_FuryOfAres")
			});
			break;
		case "inapp_plane_noel":
			GameContext.TrackAppflyerPurchase("Product_inapp_plane_noel", 10.0, "USD");
			CacheGame.SetSpaceShipIsUnlocked(5, 1);
			CacheGame.SetSpaceShipUserSelected(5);
			if (SceneManager.GetActiveScene().name == "Home")
			{
				Singleton<ChangePlaneShow>.Instance.ChangePlaneShowInUI();
			}
			this.SetTypeButtonShow();
			this.ShowButtonSelect();
			CacheGame.SetUsedInapp(1);
			this.ShowNotifiComplete(ScriptLocalization.notifi_unlock_radiant_star);
			FirebaseAnalytics.LogEvent("Upgrade", new Parameter[]
			{
				new Parameter("ClickUpgrade", "Planet5_NoelInapp")
			});
			break;
		}
	}

	private void PurchaseFailedHandler(IAPProduct product)
	{
		Debug.Log("The purchase of product " + product.Name + " has failed.");
	}

	private void ShowNotifiComplete(string text)
	{
		// The tween animates a throwaway float from 0 to 1 only as a 0.56 s timer; SetUpdate(true)
		// runs it on unscaled time, so the toast still appears while Time.timeScale is 0.
		float ftest = 0f;
		DOTween.To(() => ftest, delegate(float x)
		{
			ftest = x;
		}, 1f, 0.56f).SetUpdate(true).OnComplete(delegate
		{
			Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(text, true, 1.8f, 0.1f);
		});
	}
}
