/*
 * Trades a set amount of an event resource for one reward item. A click checks the stored balance
 * and shows a localized toast if it is short. Otherwise it deducts the cost, broadcasts a
 * resource-change message and opens the reward popup with one slot for the granted gift.
 */
using UnityEngine;
using SgkCore;
using com.ootii.Messages;
using Scs.ME;
using TCore;

public class ExchangeRewardByEventItem : MonoBehaviour 
{
    [SerializeField] UILabel lRewardAmount;
    [SerializeField] UILabel lEventItemAmount;

    [SerializeField] GameContext.TypeItemInPopupItemReward rewardType;
    [SerializeField] EventItemType eventItemType;

    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeRewardAmount")] int rewardAmount;
    [SerializeField] [Sirenix.OdinInspector.OnValueChanged("OnChangeEventItemAmount")] int eventItemAmount;

    void OnChangeRewardAmount()
    {
        lRewardAmount.text = "+" + rewardAmount.ToString();
    }

    void OnChangeEventItemAmount()
    {
        lEventItemAmount.text = eventItemAmount.ToString();
    }

    public void OnClickBtnExchange()
    {
		SoundManager.PlayClickButton ();
        // Strict less-than, so a balance exactly equal to eventItemAmount is enough.
        if (ZaltebexCacheGame.GetEventResources(eventItemType.ToString()) < eventItemAmount)
        {
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {
            ZaltebexCacheGame.AddRemoveEventResources(eventItemType.ToString(), - eventItemAmount, false);
            MessageDispatcher.SendMessage(this, "OnChangeEventResourceAmount", eventItemType, 0);
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
            PopupItemReward scriptShowRewardItemPopup = SkyGameKit.Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            scriptShowRewardItemPopup.ShowListItem(1);
            string gift = rewardType.ToString();
            // The enum name of rewardType is the gift id. The slot below is filled from
            // GameContext's typeItemPopupItemReward and numItemPopupItemReward, which are read
            // after this call.
            GameContext.AddGiftToPlayer(gift, rewardAmount, true, "Event_" + eventItemType.ToString(), "ExchangeRewardByEventItem");
            scriptShowRewardItemPopup.ShowOneItem(1,GameContext.typeItemPopupItemReward , GameContext.numItemPopupItemReward);
        }
    }

}
