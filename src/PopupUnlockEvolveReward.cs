/*
 * Drives a popup of four claimable rewards and an event countdown. The first reward depends on
 * GetSpaceShipIsUnlocked(9), and the other three depend on the IceShard rank reaching S, SS and
 * SSS. Each time the object is enabled, LoadUI repaints the claim labels, button sprites and glows
 * from the stored claim flags, and the countdown starts; disabling the object stops it. Each claim
 * handler checks the stored flag, then the requirement, then records the claim, grants the gifts,
 * fills the shared reward popup and greys its own button.
 */
using System;
using System.Collections;
using I2.Loc;
using SgkCore;
using SkyGameKit;
using UnityEngine;

public class PopupUnlockEvolveReward : MonoBehaviour
{
    [SerializeField] private UILabel lTitleS;
    [SerializeField] private UILabel lTitleSS;
    [SerializeField] private UILabel lTitleSSS;
    /// <summary>
    /// lClaims, sBGButtons and sGlows are parallel arrays in which index i belongs to reward id i +
    /// 1. LoadUI indexes sGlows 0 to 3 directly, so sGlows needs at least four entries, and
    /// sBGButtons needs at least as many entries as lClaims.
    /// </summary>
    [SerializeField] private UILabel[] lClaims;
    [SerializeField] private UISprite[] sBGButtons;
    [SerializeField] private GameObject[] sGlows;
    [SerializeField] private UILabel lCountdown;
    [SerializeField] private UILabel lUnlockEvolve;
	// Use this for initialization
	void Start () {
		// Start runs once, after the first OnEnable, so the titles are set only once; the three
		// titles share one template and differ only in the rank placeholder.
		lTitleS.text = ScriptLocalization.title_rank_rewards.Replace("%{rank}", "S");
		lTitleSS.text = ScriptLocalization.title_rank_rewards.Replace("%{rank}", "SS");
		lTitleSSS.text = ScriptLocalization.title_rank_rewards.Replace("%{rank}", "SSS");
	}

    private void OnEnable()
    {
        // Runs on every enable so that claims made elsewhere are shown. StopAllCoroutines in
        // OnDisable keeps repeated enabling from stacking several countdown loops.
        LoadUI();
        StartCoroutine(CountDownEndTime());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private IEnumerator CountDownEndTime()
    {
        DateTime expiredTime;
		// A failed parse leaves DateTime.MinValue, so the loop is skipped and the popup
		// deactivates itself at once.
		DateTime.TryParse(CacheFireBase.GetDayFinishNoel2018, out expiredTime);

        while (System.DateTime.Now < expiredTime)
        {
            TimeSpan interval = expiredTime - System.DateTime.Now;
            string time = string.Empty;
            // Unlike the button, the days form here also keeps hours, minutes and seconds, so 1
            // day 2 h 3 m 4 s gives "01 days:02:03:04".
            if (interval.Days > 0)
            {
                time = "[FF0000FF]" +
                       string.Format("{0:00} days:{1:00}:{2:00}:{3:00}", interval.Days, interval.Hours, interval.Minutes,
                           interval.Seconds) + "[-]";
            }
            else
            {
                time = "[FF0000FF]" + string.Format("{0:00}:{1:00}:{2:00}", interval.Hours, interval.Minutes,
                    interval.Seconds) + "[-]";
            }

            lCountdown.text = ScriptLocalization.end_in.Replace("%{time}", time);
            // Ticks once a second until the local clock reaches the end time, then the popup hides
            // itself.
            yield return new WaitForSeconds(1f);
        }

        gameObject.SetActive(false);
    }

    private void LoadUI()
    {
        lUnlockEvolve.text = ScriptLocalization.msg_unlock_evolve_claim_reward.Replace("%{name}", AircraftSheet.Get(9).name);

        for (int i = 0; i < lClaims.Length; i++)
        {
            // Claimed rewards get the grey sprite and the claimed text. Every other reward shows a
            // green claim button even when its requirement is unmet, so the click handlers must
            // check the requirement again.
            if (ZaltebexCacheGame.IsWinterRewardClaimed(i + 1))
            {
                lClaims[i].text = ScriptLocalization.claimed;
                sBGButtons[i].spriteName = "btn_daily_grey";
            }
            else
            {
                lClaims[i].text = ScriptLocalization.claim;
                sBGButtons[i].spriteName = "btn_daily_green";
            }
        }

        // A glow marks a reward that is unclaimed and currently earnable. The rank checks use the
        // ordering S < SS < SSS, so reaching SSS lights all three unclaimed rank glows.
        if (!ZaltebexCacheGame.IsWinterRewardClaimed(1) &&
            CacheGame.GetSpaceShipIsUnlocked(9) == 1)
        {
            sGlows[0].SetActive(true);
        }
        else
        {
            sGlows[0].SetActive(false);
        }

        if (!ZaltebexCacheGame.IsWinterRewardClaimed(2) &&
            CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) >= Rank.S)
        {
            sGlows[1].SetActive(true);
        }
        else
        {
            sGlows[1].SetActive(false);
        }

        if (!ZaltebexCacheGame.IsWinterRewardClaimed(3) &&
            CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) >= Rank.SS)
        {
            sGlows[2].SetActive(true);
        }
        else
        {
            sGlows[2].SetActive(false);
        }

        if (!ZaltebexCacheGame.IsWinterRewardClaimed(4) &&
            CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) >= Rank.SSS)
        {
            sGlows[3].SetActive(true);
        }
        else
        {
            sGlows[3].SetActive(false);
        }
    }

    public void OnClickBtnUnlockClaim()
    {
        // Both guards return before any state changes: an already claimed reward shows one toast,
        // and an unmet requirement shows a different one.
        if (ZaltebexCacheGame.IsWinterRewardClaimed(1))
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_claimed_reward, false, 1.8f, 0.1f);
            return;
        }

        if (CacheGame.GetSpaceShipIsUnlocked(9) != 1)
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_Achi_PleaseComplete, false, 1.8f, 0.1f);
            return;
        }

        // The claim flag is stored before the gifts are granted and the popup is filled.
        ZaltebexCacheGame.SetWinterRewardClaimed(1);

        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();

        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"]
            .GetComponent<PopupItemReward>();
        // The popup is sized to two slots. Each ShowOneItem call reads GameContext's item type and
        // count right after the matching AddGiftToPlayer, so each gift call must stay directly
        // before its slot.
        popupItemReward.ShowListItem(2);
        GameContext.AddGiftToPlayer("Gem", 100, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("Gold", 30000, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(2, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);

        // Only this reward's widgets are updated here; LoadUI is not run again.
        lClaims[0].text = ScriptLocalization.claimed;
        sBGButtons[0].spriteName = "btn_daily_grey";
        sGlows[0].SetActive(false);
    }

    public void OnClickBtnEvolveSClaim()
    {
        if (ZaltebexCacheGame.IsWinterRewardClaimed(2))
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_claimed_reward, false, 1.8f, 0.1f);
            return;
        }

        // Any rank below S fails this check, while S, SS and SSS all pass.
        if (CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) < Rank.S)
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_Achi_PleaseComplete, false, 1.8f, 0.1f);
            return;
        }


        ZaltebexCacheGame.SetWinterRewardClaimed(2);
        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"]
            .GetComponent<PopupItemReward>();
        popupItemReward.ShowListItem(2);
        GameContext.AddGiftToPlayer("Gem", 200, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("Gold", 70000, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(2, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);

        lClaims[1].text = ScriptLocalization.claimed;
        sBGButtons[1].spriteName = "btn_daily_grey";
        sGlows[1].SetActive(false);
    }

    public void OnClickBtnEvolveSSClaim()
    {
        if (ZaltebexCacheGame.IsWinterRewardClaimed(3))
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_claimed_reward, false, 1.8f, 0.1f);
            return;
        }

        if (CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) < Rank.SS)
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_Achi_PleaseComplete, false, 1.8f, 0.1f);
            return;
        }


        ZaltebexCacheGame.SetWinterRewardClaimed(3);
        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"]
            .GetComponent<PopupItemReward>();
        // This reward uses three slots, filled out of order: gems go to slot 3, gold to slot 1 and
        // drone cards to slot 2.
        popupItemReward.ShowListItem(3);
        GameContext.AddGiftToPlayer("Gem", 500, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(3, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("Gold", 150000, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("DroneGeneralCard", 20, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(2, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);

        lClaims[2].text = ScriptLocalization.claimed;
        sBGButtons[2].spriteName = "btn_daily_grey";

        // The glow is cleared along with the grey sprite, so the row matches what LoadUI would
        // show on the next enable.
        sGlows[2].SetActive(false);
    }

    public void OnClickBtnEvolveSSSClaim()
    {
        if (ZaltebexCacheGame.IsWinterRewardClaimed(4))
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_claimed_reward, false, 1.8f, 0.1f);
            return;
        }

        // Only SSS passes this check, because it is the highest rank compared in this popup.
        if (CacheGame.GetSpaceShipRank(AircraftTypeEnum.IceShard) < Rank.SSS)
        {
            Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_Achi_PleaseComplete, false, 1.8f, 0.1f);
            return;
        }


        ZaltebexCacheGame.SetWinterRewardClaimed(4);
        Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
        PopupItemReward popupItemReward = Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"]
            .GetComponent<PopupItemReward>();
        // Uses the same slot layout as the SS reward, with larger amounts: gems 1000, gold 300000
        // and drone cards 40.
        popupItemReward.ShowListItem(3);
        GameContext.AddGiftToPlayer("Gem", 1000, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(3, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("Gold", 300000, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        GameContext.AddGiftToPlayer("DroneGeneralCard", 40, true, "Event_XMas_2018", "WinterReward");
        popupItemReward.ShowOneItem(2, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);

        lClaims[3].text = ScriptLocalization.claimed;
        sBGButtons[3].spriteName = "btn_daily_grey";

        sGlows[3].SetActive(false);
    }

    public void OnClickBtnBack()
    {
        // Closing goes through the popup manager, which then disables this object; that stops the
        // countdown coroutine in OnDisable.
        Singleton<PopupManagerDortalor>.Instance.HideUnlockEvolvePopup();
    }

    public void OnClickBtnPlay()
    {
        // The mode is set before the event popup opens, so it is already in place when that popup
        // appears.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
		Singleton<PopupManagerDortalor>.Instance.ShowEventPopup();
    }
}
