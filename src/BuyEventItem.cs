/*
 * Shows one buyable event item and carries out its purchase. The Odin OnValueChanged attributes
 * call the OnChange methods as fields are edited in the inspector, which keeps the icons and
 * labels in step with the serialized values. For Gold or Gem, OnClickBtnBuy checks the balance,
 * adds targetItemAmount to the event resource store under eventName, deducts the cost, broadcasts
 * "OnChangeResourceAmount" and shows a toast; with too little balance it opens the matching IAP
 * popup. For Dollar, buyResourceRequire picks a store product id that is handed to
 * IAPCallbackManager.
 */
using com.ootii.Messages;
using I2.Loc;
using DorleNoGame.Tools;
using UnityEngine;

public class BuyEventItem : MonoBehaviour
{
    [SerializeField]
    private UISprite sIconTargetItem;

    [SerializeField]
    private UISprite sIconBuyResource;

    [SerializeField]
    private UILabel lItemAmount;

    [SerializeField]
    private UILabel lResourceRequire;

    /// <summary>
    /// The attribute strings must match the method names below exactly, or editing the field no
    /// longer refreshes the display.
    /// </summary>
    [SerializeField]
    [Sirenix.OdinInspector.OnValueChanged("OnChangeTargetItemType")]
    private ItemInfoEnumType targetItemType;

    [SerializeField]
    [Sirenix.OdinInspector.OnValueChanged("OnChangeItemAmount")]
    private int targetItemAmount;

    [SerializeField]
    [Sirenix.OdinInspector.OnValueChanged("OnChangeBuyType")]
    private BuyType buyType;

    [SerializeField]
    [Sirenix.OdinInspector.OnValueChanged("OnChangeResourceRequire")]
    private int buyResourceRequire;

    /// <summary>
    /// The same key is used to store the bought resources and as the broadcast filter, so listeners
    /// can tell which event changed.
    /// </summary>
    private string eventName = "XMas_2018";

    public void OnChangeTargetItemType()
    {
        // The sprite table is keyed by the enum member's name string, so its keys must match the
        // enum spelling.
        sIconTargetItem.spriteName = HangarValue.ItemSpriteName[targetItemType.ToString()];
    }

    public void OnChangeItemAmount()
    {
        lItemAmount.text = targetItemAmount.ToString();
    }

    public void OnChangeBuyType()
    {
        // Only Gold and Gem set an icon; any other type leaves the current sprite as it is.
        switch (buyType)
        {
            case BuyType.Gold:
                sIconBuyResource.spriteName = HangarValue.BuyResourceSpriteName[BuyType.Gold];
                break;

            case BuyType.Gem:
                sIconBuyResource.spriteName = HangarValue.BuyResourceSpriteName[BuyType.Gem];
                break;
        }
    }

    public void OnChangeResourceRequire()
    {
        // Dollar prices get a "$" prefix, so 5 shows "$5", while Gold or Gem at 5 show "5".
        if (buyType == BuyType.Dollar)
        {
            lResourceRequire.text = "$" + buyResourceRequire.ToString();
        }
        else
        {
            lResourceRequire.text = buyResourceRequire.ToString();
        }
    }

    public void OnClickBtnBuy() {
        TCore.SoundManager.PlayClickButton();

        Debug.LogError("BuyEventItem.cs: 1 -- " + buyType);

        switch (buyType)
        {
            case BuyType.Gold:
                // The check uses >=, so an exact balance is enough: a balance of 100 and a cost of
                // 100 buys the item and leaves 0.
                if (CacheGame.GetTotalCoin() >= buyResourceRequire)
                {
                    // is event -> add resource to data
                    ZaltebexCacheGame.AddRemoveEventResources(eventName, targetItemAmount, true);

                    // The cost is passed negated so the call subtracts it; a cost of 50 becomes
                    // AddCoinTop(-50, ...). Resources are added to the event before this
                    // deduction.
                    SkyGameKit.Singleton<PanelCoinGem>.Instance.AddCoinTop(-buyResourceRequire, "Event", "unknown");

                    // send message update text and emitter
                    MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", eventName, 0);
                    // The reward placeholder becomes " +N Candy", for example " +3 Candy" when
                    // targetItemAmount is 3.
                    SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + targetItemAmount + " Candy"));
                }
                else
                {
                    SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gold);
                }
                break;

            case BuyType.Gem:
                // Same flow as the Gold branch, but it checks and deducts gems.
                if (CacheGame.GetTotalGem() >= buyResourceRequire)
                {
                    // is event -> add resource to data
                    ZaltebexCacheGame.AddRemoveEventResources(eventName, targetItemAmount, true);

                    SkyGameKit.Singleton<PanelCoinGem>.Instance.AddGemTop(-buyResourceRequire, "Event", "unknown");

                    // send message update text and emitter
                    MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", eventName, 0);
                    SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + targetItemAmount + " Candy"));
                }
                else
                {
                    SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
                }
                break;

            case BuyType.Dollar:
                Debug.LogError("BuyEventItem.cs: 2 -- " + buyResourceRequire);

                // The price selects the product id; values other than 1, 5, 10, 20, 50 and 100
                // match no case and start no purchase.
                switch (buyResourceRequire)
                {
                    case 1:
                        Debug.LogError("BuyEventItem.cs: 3 -- 1$");
                        // Dollar purchases add no event resources here and only start the store
                        // purchase.
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_1usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;

                    case 5:
                        Debug.LogError("BuyEventItem.cs: 3 -- 5$");
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_5usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;

                    case 10:
                        Debug.LogError("BuyEventItem.cs: 3 -- 10$");
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_10usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;

                    case 20:
                        Debug.LogError("BuyEventItem.cs: 3 -- 20$");
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_20usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;

                    case 50:
                        Debug.LogError("BuyEventItem.cs: 3 -- 50$");
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_50usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;

                    case 100:
                        Debug.LogError("BuyEventItem.cs: 3 -- 100$");
                        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct("inapp_event_black_100usd", IAPCallbackManager.WherePurchase.shop, string.Empty);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Lists the same dollar amounts that the Dollar switch accepts.
    /// </summary>
    private enum InappDollarPack
    {
        Dollar_1 = 1,
        Dollar_5 = 5,
        Dollar_10 = 10,
        Dollar_20 = 20,
        Dollar_50 = 50,
        Dollar_100 = 100
    }
}
