/*
 * Drives an event popup and the home button that opens it. Start fills the unlock text and hides
 * the button if the end date, parsed from the Firebase cache string, has passed. It then starts a
 * countdown coroutine that rewrites the timer label every second and hides the button and popup
 * once time runs out. Each button handler plays a click sound and closes the popup, after opening
 * the shop's combo panel or the lucky box where needed.
 */
using I2.Loc;
using System;
using System.Collections;
using UnityEngine;

public class PopupBlackFriday : MonoBehaviour {

    [SerializeField]
    private UILabel lUnlockCard;

    [SerializeField]
    private UILabel lCountDown;

    [SerializeField]
    private GameObject btnBlackFriday, popupBlackFridayInvi;

    private void Start()
    {
        lUnlockCard.text = ScriptLocalization.msg_unlock_aircraft_by_collect_card.Replace("%{aircraft_name}", HangarValue.AircraftNames(AircraftTypeEnum.StarBomb));

        DateTime dateTime = DateTime.Now;
        // TryParse sets dateTime to DateTime.MinValue on failure, so an unparsable string counts
        // as already expired.
        DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out dateTime);

        // event expired -> hidden button
        if (CachePvp.dateTime >= dateTime || DateTime.Now >= dateTime)
        {
            btnBlackFriday.SetActive(false);
        }
        else
        {
            btnBlackFriday.SetActive(true);
        }

        // if event expired then hidden button
        StartCoroutine(CountDown());
    }

    public void ShowPopup()
    {
        TCore.SoundManager.PlayShowPopup();

        popupBlackFridayInvi.SetActive(true);
    }

    public void OnClickBtnBuy()
    {
        TCore.SoundManager.PlayClickButton();

        SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowShopPopup();

        // Switches panels only if a shop instance exists after the shop popup is shown.
        if (SkyGameKit.Singleton<PopupShop>.Instance != null)
        {
            SkyGameKit.Singleton<PopupShop>.Instance.ShowPanelInShop(TypePanelShowInShop.ComboEvent);
        }

        popupBlackFridayInvi.SetActive(false);
    }

    public void OnClickBtnChest()
    {
        TCore.SoundManager.PlayClickButton();

        // The lucky box component sits on the parent of the invisible popup object.
        PopupLuckyBox popupLuckyBox = HomeScene.Instance.popupLuckyBox_Invi.transform.parent.GetComponent<PopupLuckyBox>();
        popupLuckyBox.ShowPopup();

        popupBlackFridayInvi.SetActive(false);
    }

    public void OnClickBtnBack()
    {
        TCore.SoundManager.PlayClickButton();

        popupBlackFridayInvi.SetActive(false);
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
    }

    #region NumerCoroutine

    private IEnumerator CountDown()
    {
        DateTime expiredTime = DateTime.Now;
        // An unparsable string gives MinValue here, so the loop never runs and both objects are
        // hidden at once.
        DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out expiredTime);

        string time = string.Empty;
        TimeSpan interval = new TimeSpan();

        while (DateTime.Now < expiredTime)
        {
            interval = expiredTime - DateTime.Now;

            // 1 day 2h 3m 4s shows "1 days:02:03:04", and 5h 6m 7s shows "5:06:07"; the
            // [FF0000]...[-] tags color the text red.
            if (interval.Days > 0)
            {
                time = "[FF0000]" + string.Format("{0:0} days:{1:00}:{2:00}:{3:00}", interval.Days, interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            else
            {
                time = "[FF0000]" + string.Format("{0:0}:{1:00}:{2:00}", interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }

            lCountDown.text = ScriptLocalization.msg_premium_pack_time_expired.Replace("%{time}", time);
            yield return new WaitForSeconds(1f);
        }

        // Reached once the end time passes, so an open popup closes too.
        btnBlackFriday.SetActive(false);
        popupBlackFridayInvi.SetActive(false);
    }

    #endregion NumerCoroutine
}
