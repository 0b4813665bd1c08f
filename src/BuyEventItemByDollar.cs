/*
 * Sells a set amount of an event resource for real money through an in-app purchase. At Start the
 * chosen dollar pack sets the store product id, the localized price label and the VIP label. A buy
 * click sends that id to the IAPCallbackManager singleton. The reward is granted only later, when
 * the manager raises OnPurchaseSuccessed with a matching product name while this component is
 * enabled.
 */
using UnityEngine;
using SgkCore;
using com.ootii.Messages;
using Scs.ME;
using TCore;
using DorleNoGame.Tools;

public class BuyEventItemByDollar : MonoBehaviour 
{
    /// <summary>
    /// Each member's numeric value equals its dollar amount, and OnChangeInappDollarPack shows it
    /// directly, e.g. Dollar_20 gives "+20".
    /// </summary>
    public enum InappDollarPack
    {
        Dollar_1 = 1,
        Dollar_2 = 2,
        Dollar_5 = 5,
        Dollar_10 = 10,
        Dollar_20 = 20,
        Dollar_50 = 50,
        Dollar_100 = 100
    }
    [SerializeField] EventItemType eventItem;
    /// <summary>
    /// Odin Inspector calls OnChangeInappDollarPack when this field is edited in the inspector, so
    /// the VIP label previews the pack without entering play mode.
    /// </summary>
    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeInappDollarPack")] InappDollarPack inappDollarPack;
    [SerializeField] UILabel lItemAmount;
    [SerializeField] UILabel lVip;
    [SerializeField] UILabel lPrice;
    /// <summary>
    /// Amount of eventItem granted per successful purchase, previewed in lItemAmount through
    /// OnChangeItemAmount.
    /// </summary>
    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeItemAmount")] int targetItemAmount;
    /// <summary>
    /// Set only in Start, so OnClickBtnBuy relies on Start having run first.
    /// </summary>
    string productname;


    public void OnChangeInappDollarPack()
    {
        lVip.text = "+" + (int)inappDollarPack;
    }

    public void OnChangeItemAmount()
    {
        lItemAmount.text = "+" + targetItemAmount.ToString();
    }
    

    /// <summary>
    /// Each pack maps to the product id "inapp_event_black_&lt;n&gt;usd", and the same id feeds
    /// both the price lookup and productname, so the price shown and the product bought match.
    /// </summary>
    void Start ()
    {
        switch (inappDollarPack)
        {
            case InappDollarPack.Dollar_1:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_1usd");
                productname = "inapp_event_black_1usd";
                lVip.text = 1 + string.Empty;
                break;
            case InappDollarPack.Dollar_2:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_2usd");
                productname = "inapp_event_black_2usd";
                lVip.text = 2 + string.Empty;
                break;
            case InappDollarPack.Dollar_5:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_5usd");
                productname = "inapp_event_black_5usd";
                lVip.text = 5 + string.Empty;
                break;
            case InappDollarPack.Dollar_10:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_10usd");
                productname = "inapp_event_black_10usd";
                lVip.text = 10 + string.Empty;
                break;
            case InappDollarPack.Dollar_20:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_20usd");
                productname = "inapp_event_black_20usd";
                lVip.text = 20 + string.Empty;
                break;
            case InappDollarPack.Dollar_50:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_50usd");
                productname = "inapp_event_black_50usd";
                lVip.text = 50 + string.Empty;
                break;
            case InappDollarPack.Dollar_100:
                lPrice.text = DortalorUtils.GetIapLocalizedPrice("inapp_event_black_100usd");
                productname = "inapp_event_black_100usd";
                lVip.text = 100 + string.Empty;
                break;
        }

    }

    /// <summary>
    /// Subscribing only while enabled means a hidden panel never grants rewards, and OnDisable
    /// removes the handler so the persistent manager stops calling this object.
    /// </summary>
    void OnEnable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed += OnPurchaseSuccessed;
    }

    void OnDisable()
    {
        PersistentSingleton<IAPCallbackManager>.Instance.OnPurchaseSuccessed -= OnPurchaseSuccessed;
    }

    /// <summary>
    /// Every subscriber receives every completed purchase, so the product id is also checked
    /// against this component's own pack. With 1-dollar and 5-dollar panels both enabled, buying
    /// the 5-dollar product grants only through the Dollar_5 panel. Unknown names are ignored.
    /// </summary>
    void OnPurchaseSuccessed(string productName)
    {
        switch (productName)
        {
            case "inapp_event_black_1usd":
                if (inappDollarPack == InappDollarPack.Dollar_1)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_2usd":
                if (inappDollarPack == InappDollarPack.Dollar_2)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_5usd":
                if (inappDollarPack == InappDollarPack.Dollar_5)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_10usd":
                if (inappDollarPack == InappDollarPack.Dollar_10)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_20usd":
                if (inappDollarPack == InappDollarPack.Dollar_20)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_50usd":
                if (inappDollarPack == InappDollarPack.Dollar_50)
                {
                    OnBuySuccessed();
                }
                break;
            case "inapp_event_black_100usd":
                if (inappDollarPack == InappDollarPack.Dollar_100)
                {
                    OnBuySuccessed();
                }
                break;
        }
    }

    /// <summary>
    /// Credits targetItemAmount of eventItem and broadcasts OnChangeEventResourceAmount with the
    /// item type so listeners can refresh. It then fills the toast's %{reward} token, e.g. 50 gives
    /// " +50 " followed by the item's display name.
    /// </summary>
    void OnBuySuccessed()
    {
        ZaltebexCacheGame.AddRemoveEventResources(eventItem.ToString(),targetItemAmount,true);
        MessageDispatcher.SendMessage(this, "OnChangeEventResourceAmount", eventItem, 0);
        SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + targetItemAmount + " " + HangarValue.EventItemName(eventItem)), true, 1.8f, 0.1f);
    }

    /// <summary>
    /// Only starts the store flow; nothing is granted here.
    /// </summary>
    public void OnClickBtnBuy()
    {
		SoundManager.PlayClickButton ();
        PersistentSingleton<IAPCallbackManager>.Instance.BuyProduct(productname, IAPCallbackManager.WherePurchase.shop, string.Empty);
    }
}
