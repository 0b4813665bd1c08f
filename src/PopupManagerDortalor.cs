using System.Collections.Generic;
using SkyGameKit;
using UnityEngine;

public class PopupManagerDortalor : Singleton<PopupManagerDortalor>
{
    public Dictionary<string, GameObject> popupsDictionary = new Dictionary<string, GameObject>();
    [SerializeField] private GameObject popupItemReward;
    [SerializeField] private GameObject toast;
    [SerializeField] private UILabel lToast;
    [SerializeField] private GameObject popupQuestOpenIAP;
    [SerializeField] private UILabel lQuestResource;
    [SerializeField] private GameObject popupShop;
    [SerializeField] private GameObject popupEvent;
    [SerializeField] private GameObject popupUnlockEvolve;

    public void ShowTextNotifiToast(string text, bool isPositive = false, float timeShow = 1.8f, float timeFade = 0.1f)
    {
        lToast.text = text;
        toast.SetActive(true);
        StopAllCoroutines();
        this.Delay(timeShow, () => toast.SetActive(false));
    }

    public void ShowQuestOpenIAPPopup(ResourceType resourceType)
    {
        lQuestResource.text = resourceType.ToString();
        popupQuestOpenIAP.SetActive(true);
    }

    public void ShowItemRewardPopup()
    {
        popupsDictionary["POPUP_SHOW_ITEM_REWARD"] = popupItemReward;
        popupItemReward.SetActive(true);
    }

    public void ShowShopPopup()
    {
        popupShop.SetActive(true);
    }

    public void ShowEventPopup()
    {
        popupEvent.SetActive(true);
    }

    public void HideUnlockEvolvePopup()
    {
        popupUnlockEvolve.SetActive(false);
    }
}
