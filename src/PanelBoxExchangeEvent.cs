/*
 * Lets the player spend an event resource on one of three boxes that give 3, 4 or 5 random
 * rewards. Each box button checks the balance against that box's price, deducts it, broadcasts a
 * resource-change message and opens the reward popup sized to the reward count. It then draws each
 * reward independently from that box's SummerHoliday sheet with a cumulative-percent roll. The
 * info buttons forward to PanelRewardsInfoEvent.
 */
using UnityEngine;
using SgkCore;
using com.ootii.Messages;
using Scs.ME;
using TCore;

public class PanelBoxExchangeEvent : MonoBehaviour 
{
    [SerializeField] PanelRewardsInfoEvent panelRewardsInfoEvent;

    [SerializeField] UILabel lBox1Des;
    [SerializeField] UILabel lBox2Des;
    [SerializeField] UILabel lBox3Des;

    [SerializeField] UILabel lBox1Price;
    [SerializeField] UILabel lBox2Price;
    [SerializeField] UILabel lBox3Price;
    
    [SerializeField] EventItemType eventItemType;
    /// <summary>
    /// Each price defaults to 1200 and can be changed per box in the inspector, where Odin
    /// refreshes the matching price label.
    /// </summary>
    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeBox1Price")] int box1Price = 1200;
    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeBox2Price")] int box2Price = 1200;
    [SerializeField][Sirenix.OdinInspector.OnValueChanged("OnChangeBox3Price")] int box3Price = 1200;

    void OnChangeBox1Price()
    {
        lBox1Price.text = box1Price + string.Empty;
    }

    void OnChangeBox2Price()
    {
        lBox2Price.text = box2Price + string.Empty;
    }

    void OnChangeBox3Price()
    {
        lBox3Price.text = box3Price + string.Empty;
    }

    /// <summary>
    /// The numbers written into these descriptions must match the loop counts and ShowListItem
    /// sizes in the exchange handlers, because they are typed separately here.
    /// </summary>
    void Awake()
    {
        lBox1Des.text = I2.Loc.ScriptLocalization.get_amount_item.Replace("%{number}", "3");
        lBox2Des.text = I2.Loc.ScriptLocalization.get_amount_item.Replace("%{number}", "4");
        lBox3Des.text = I2.Loc.ScriptLocalization.get_amount_item.Replace("%{number}", "5");
    }

    public void OnClickBtnExchangeBox1()
    {
		SoundManager.PlayClickButton ();
        // A balance equal to the price passes; only a smaller one shows the not-enough toast and
        // leaves the balance untouched.
        if (ZaltebexCacheGame.GetEventResources(eventItemType.ToString()) < box1Price)
        {
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {
            ZaltebexCacheGame.AddRemoveEventResources(eventItemType.ToString(), - box1Price, false);
            MessageDispatcher.SendMessage(this, "OnChangeEventResourceAmount", eventItemType,0);
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
            PopupItemReward scriptShowRewardItemPopup = SkyGameKit.Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            // The popup is sized to three slots first, and the loop then fills slots 1 to 3, since
            // ShowOneItem takes a 1-based slot from i + 1.
            scriptShowRewardItemPopup.ShowListItem(3);
            for (int i = 0; i < 3; i++)
            {
                // Each draw rolls again, so the same row can be granted more than once from one
                // box.
                int randomIndex = GetRandomIndexBox1();
                string gift = SummerHoliday_Box1Sheet.Get(randomIndex).name;
                int amount = SummerHoliday_Box1Sheet.Get(randomIndex).amount;
                GameContext.AddGiftToPlayer(gift, amount, true, "Event", "Summer Holiday Box 1 Exchange");
                scriptShowRewardItemPopup.ShowOneItem(i + 1,GameContext.typeItemPopupItemReward , GameContext.numItemPopupItemReward);
            }
        }
    }

    public void OnClickBtnExchangeBox2()
    {
		SoundManager.PlayClickButton ();
        if (ZaltebexCacheGame.GetEventResources(eventItemType.ToString()) < box2Price)
        {
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {
            ZaltebexCacheGame.AddRemoveEventResources(eventItemType.ToString(), - box2Price, false);
            MessageDispatcher.SendMessage(this, "OnChangeEventResourceAmount", eventItemType,0);
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
            PopupItemReward scriptShowRewardItemPopup = SkyGameKit.Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            // Same flow as box 1, with four slots and draws from the box 2 sheet.
            scriptShowRewardItemPopup.ShowListItem(4);
            for (int i = 0; i < 4; i++)
            {
                int randomIndex = GetRandomIndexBox2();
                string gift = SummerHoliday_Box2Sheet.Get(randomIndex).name;
                int amount = SummerHoliday_Box2Sheet.Get(randomIndex).amount;
                GameContext.AddGiftToPlayer(gift, amount, true, "Event", "Summer Holiday Box 2 Exchange");
                scriptShowRewardItemPopup.ShowOneItem(i + 1,GameContext.typeItemPopupItemReward , GameContext.numItemPopupItemReward);
            }
        }
        
    }

    public void OnClickBtnExchangeBox3()
    {
		SoundManager.PlayClickButton ();
        if (ZaltebexCacheGame.GetEventResources(eventItemType.ToString()) < box3Price)
        {
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {
            ZaltebexCacheGame.AddRemoveEventResources(eventItemType.ToString(), - box3Price, false);
            MessageDispatcher.SendMessage(this, "OnChangeEventResourceAmount", eventItemType,0);
            SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowItemRewardPopup();
            PopupItemReward scriptShowRewardItemPopup = SkyGameKit.Singleton<PopupManagerDortalor>.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            // Same flow, with five slots and the box 3 sheet.
            scriptShowRewardItemPopup.ShowListItem(5);
            for (int i = 0; i < 5; i++)
            {
                int randomIndex = GetRandomIndexBox3();
                string gift = SummerHoliday_Box3Sheet.Get(randomIndex).name;
                int amount = SummerHoliday_Box3Sheet.Get(randomIndex).amount;
                GameContext.AddGiftToPlayer(gift, amount, true, "Event", "Summer Holiday Box 3 Exchange");
                scriptShowRewardItemPopup.ShowOneItem(i + 1,GameContext.typeItemPopupItemReward , GameContext.numItemPopupItemReward);
            }
        }
    }

    /// <summary>
    /// Rolls a value from 0 to 100 and scans keys 1 to Count in order, returning the first row
    /// whose cumulative total_percent reaches the roll. With totals 50, 80 and 100, a roll of 65
    /// picks row 2. Rows must be keyed 1 to Count with rising totals. If the roll is above every
    /// total, row 1 is returned.
    /// </summary>
    int GetRandomIndexBox1()
    {
        float result = Random.Range(0,100f);
        for (int i = 1; i <= SummerHoliday_Box1Sheet.GetDictionary().Count; i++)
        {
            if(result <= SummerHoliday_Box1Sheet.Get(i).total_percent)
            {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// Same roll as GetRandomIndexBox1, over the box 2 sheet.
    /// </summary>
    int GetRandomIndexBox2()
    {
        float result = Random.Range(0, 100f);
        for (int i = 1; i <= SummerHoliday_Box2Sheet.GetDictionary().Count; i++)
        {
            if (result <= SummerHoliday_Box2Sheet.Get(i).total_percent)
            {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// Same roll, over the box 3 sheet.
    /// </summary>
    int GetRandomIndexBox3()
    {
        float result = Random.Range(0, 100f);
        for (int i = 1; i <= SummerHoliday_Box3Sheet.GetDictionary().Count; i++)
        {
            if (result <= SummerHoliday_Box3Sheet.Get(i).total_percent)
            {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// The info buttons only play the click sound and delegate to PanelRewardsInfoEvent; they
    /// neither check nor change any balance.
    /// </summary>
    public void ShowBox1PanelRewardsInfo()
    {
		SoundManager.PlayClickButton ();
        panelRewardsInfoEvent.ShowBox1RewardsInfo();
    }
    public void ShowBox2PanelRewardsInfo()
    {
		SoundManager.PlayClickButton ();
        panelRewardsInfoEvent.ShowBox2RewardsInfo();
    }
    public void ShowBox3PanelRewardsInfo()
    {
		SoundManager.PlayClickButton ();
        panelRewardsInfoEvent.ShowBox3RewardsInfo();
    }


}
