/*
 * Drives a holiday shop popup for spaceships 4 and 5. Ship 4 is bought with 50000 coins, and ship
 * 5 is bought through an in-app product whose completion arrives later as an IAPManager event.
 * After each unlock, ChangeButtonPurchase re-syncs the purchased, buy and try buttons from the
 * saved unlock flags and marks the pack finished once both ships are owned. The try buttons load a
 * trial level, and the icon buttons reparent one shared tooltip under the matching ship row.
 */
using UnityEngine;
using UnityEngine.UI;
using SkyGameKit;
using DG.Tweening;
using UnityEngine.SceneManagement;
using TCore;
using Firebase.Analytics;
using EasyMobile;
using I2.Loc;

public class PopupPlaneXmas : MonoBehaviour
{
    public GameObject btnPurchasedPlane4;
    public GameObject btnBuyPlane4;
    public GameObject btnTryPlane4;

    public GameObject btnPurchasedPlane5;
    public GameObject btnBuyPlane5;
    public GameObject btnTryPlane5;

    public Transform itemPlane4, itemPlane5;

    public GameObject objToolTip;
    ToolTipShop toolTipShopScr;
    /// <summary>
    /// This is a single position reused for every tooltip, whichever item row the tooltip is moved
    /// under.
    /// </summary>
    Vector3 posToolTip = new Vector3(8f, 99f, 0f);

    public UILabel lPrice_Plane5Noel;

    void Start ()
    {
        toolTipShopScr = objToolTip.GetComponent<ToolTipShop>();

        ChangeButtonPurchase();

        // The price label keeps whatever text it already had when the store has no localized data
        // for the product.
        if (IAPManager.GetProductLocalizedData("inapp_plane_noel") != null)
            lPrice_Plane5Noel.text = "" + IAPManager.GetProductLocalizedData("inapp_plane_noel").localizedPriceString;
    }

    /// <summary>
    /// An unlock flag of exactly 1 counts as owned. Any other value shows the buy and try buttons
    /// and hides the purchased badge.
    /// </summary>
    void ChangeButtonPurchase()
    {
        if (CacheGame.GetSpaceShipIsUnlocked(4) != 1)
        {
            btnPurchasedPlane4.SetActive(false);
            btnBuyPlane4.SetActive(true);
            btnTryPlane4.SetActive(true);
        }
        else
        {
            btnPurchasedPlane4.SetActive(true);
            btnBuyPlane4.SetActive(false);
            btnTryPlane4.SetActive(false);
        }

        if (CacheGame.GetSpaceShipIsUnlocked(5) != 1)
        {
            btnPurchasedPlane5.SetActive(false);
            btnBuyPlane5.SetActive(true);
            btnTryPlane5.SetActive(true);
        }
        else
        {
            btnPurchasedPlane5.SetActive(true);
            btnBuyPlane5.SetActive(false);
            btnTryPlane5.SetActive(false);
        }

        // The finish flag is set only when both ships are owned. It is recomputed on every call,
        // including from Start, so an earlier unlock is picked up on opening.
        if (CacheGame.GetSpaceShipIsUnlocked(4) == 1 && CacheGame.GetSpaceShipIsUnlocked(5) == 1)
            CacheGame.SetFinishNoelPack(1);
    }

    public void Btn_Back()
    {
        SoundManager.PlayClickButton();

        if (CacheGame.GetFinishNoelPack() == 1)
        {
        }

        gameObject.SetActive(false);
    }

    public void Btn_BuyPlanet4Noel()
    {
        SoundManager.PlayClickButton();

        // Having exactly 50000 coins is enough. The negative amount passed below is how the coin
        // panel deducts the cost.
        if (CacheGame.GetTotalCoin() >= 50000)
        {
            PanelCoinGem.Instance.AddCoinTop(-50000);

            CacheGame.SetSpaceShipIsUnlocked(4, 1);
            CacheGame.SetSpaceShipUserSelected(4);
            // The plane preview is refreshed only in the Home scene.
            if (SceneManager.GetActiveScene().name == "Home")
                ChangePlaneShow.Instance.ChangePlaneShowInUI();

            ChangeButtonPurchase();

            // The toast is delayed through ShowNotifiComplete rather than shown at once.
            ShowNotifiComplete(ScriptLocalization.notifi_unlock_candy_pine);

            FirebaseAnalytics.LogEvent("Upgrade",
                new Parameter("ClickUpgrade", "Planet4_NoelGold_XmasPopup"));
        }
        else
        {
            // When there are too few coins, no coins are taken and a prompt on the shop popup is
            // opened instead.
            PopupShop.Instance.popupQuestOpenIAP.SetActive(true);
        }        
    }

    public void Btn_TryPlanet4Noel()
    {
        SoundManager.PlayClickButton();

        // The level is reset to 0 and the trial ship is stored before the trial level loads, so
        // that level can read which ship to use.
        CacheGame.SetCurrentLevel(0);
        CacheGame.SetSpaceShipUserTry(4);

        HomeScene.Instance.uiRoot.SetActive(false);
        HomeScene.Instance.sceneLoaderMainIns.LoadLevel("LevelTryPlane");
    }

    public void Btn_TryPlanet5Noel()
    {
        SoundManager.PlayClickButton();

        CacheGame.SetCurrentLevel(0);
        CacheGame.SetSpaceShipUserTry(5);

        HomeScene.Instance.uiRoot.SetActive(false);
        HomeScene.Instance.sceneLoaderMainIns.LoadLevel("LevelTryPlane");
    }

    //--- Show tooltip info ---

    public void Btn_IconPowerBonusPlane4Noel()
    {
        objToolTip.SetActive(true);
        // Reparenting moves the one tooltip object under ship 4's row before its text and position
        // are set.
        objToolTip.transform.parent = itemPlane4;
        toolTipShopScr.ChangeToolTipOpen(posToolTip, ScriptLocalization.tooltip_mainweapon_power);
    }

    public void Btn_IconLifeBonusPlane4Noel()
    {
        objToolTip.SetActive(true);
        objToolTip.transform.parent = itemPlane4;
        toolTipShopScr.ChangeToolTipOpen(posToolTip, ScriptLocalization.tooltip_life_quantity);
    }

    public void Btn_IconPowerBonusPlane5Noel()
    {
        objToolTip.SetActive(true);
        objToolTip.transform.parent = itemPlane5;
        toolTipShopScr.ChangeToolTipOpen(posToolTip, ScriptLocalization.tooltip_mainweapon_power);
    }

    public void Btn_IconLifeBonusPlane5Noel()
    {
        objToolTip.SetActive(true);
        objToolTip.transform.parent = itemPlane5;
        toolTipShopScr.ChangeToolTipOpen(posToolTip, ScriptLocalization.tooltip_life_quantity);
    }

    public void Btn_BuyPlanet5Noel()
    {
        SoundManager.PlayClickButton();
        // Nothing is unlocked here. The unlock happens only in PurchaseCompletedHandler, if the
        // store reports success while this popup is enabled.
        IAPManager.Purchase("inapp_plane_noel");
    }

    // == Purchase process ===   

    private void OnEnable()
    {
        // Subscribe to the purchase events
        IAPManager.PurchaseCompleted += PurchaseCompletedHandler;
        IAPManager.PurchaseFailed += PurchaseFailedHandler;
    }

    /// <summary>
    /// Removing both handlers here pairs with OnEnable, so purchase events reach this popup only
    /// while it is enabled, and a disabled popup leaves no handler on the static events.
    /// </summary>
    private void OnDisable()
    {
        // Un-subscribe from the purchase events
        IAPManager.PurchaseCompleted -= PurchaseCompletedHandler;
        IAPManager.PurchaseFailed -= PurchaseFailedHandler;
    }

    private void PurchaseCompletedHandler(IAPProduct product)
    {
        // Only the ship 5 product is handled. Completions for any other product name fall through
        // without effect.
        switch (product.Name)
        {
            case "inapp_plane_noel":
                // The tracked revenue is a fixed 10 USD, independent of the localized store price
                // shown in the label.
                GameContext.TrackAppflyerPurchase("Product_inapp_plane_noel", 10, "USD");

                CacheGame.SetSpaceShipIsUnlocked(5, 1);
                CacheGame.SetSpaceShipUserSelected(5);
                if (SceneManager.GetActiveScene().name == "Home")
                    ChangePlaneShow.Instance.ChangePlaneShowInUI();

                ChangeButtonPurchase();

                // The used-in-app flag is recorded only on this store path, not on the coin
                // purchase of ship 4.
                CacheGame.SetUsedInapp(1);
                ShowNotifiComplete(ScriptLocalization.notifi_unlock_radiant_star);

                FirebaseAnalytics.LogEvent("Upgrade",
                    new Parameter("ClickUpgrade", "Planet5_NoelInapp_NoelPack"));
                
                break;

        }
    }

    private void PurchaseFailedHandler(IAPProduct product)
    {
        Debug.Log("The purchase of product " + product.Name + " has failed.");
    }

    private void ShowNotifiComplete(string text)
    {
        float ftest = 0f;
        // This tween of a throwaway float from 0 to 1 serves only as a 0.56 second delay.
        // SetUpdate(true) runs it independent of Time.timeScale, so the toast still appears if the
        // game is paused.
        DOTween.To(() => ftest, x => ftest = x, 1f, 0.56f).SetUpdate(true).OnComplete(() =>
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(text, true, 1.8f, 0.1f);
        });
    }
   
}
