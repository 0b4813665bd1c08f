/*
 * Builds the cross-promotion lists in one synchronous pass. Run first adds offline entries from a
 * StaticItem in the scene, then online entries from the promotion server, and raises an event
 * after each stage and onReady at the end. Add turns each entry into a button that opens its store
 * page. It also copies icon entries into the items list that GetItem rotates through.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StandIn;
using UnityEngine;

namespace GameSDK.CrossPromotion
{
    public static class CrossPromotion
    {
        public static event Action onReady;
        public static event Action<LoadDataStatus> onLoadOfflineDataComplete;
        public static event Action<LoadDataStatus> onLoadOnlineDataComplete;
        public static bool isReady;
        private static readonly List<Item> items = new List<Item>();
        private static int nextItem;

        public static void Run(bool isIos)
        {
            AppData appData = AppData.Instance;
            appData.iconItems.Clear();
            appData.fullscreenItems.Clear();
            // Clearing all three lists first means a repeated Run rebuilds them without duplicate
            // entries.
            items.Clear();
            StaticItem staticItem = UnityEngine.Object.FindObjectOfType<StaticItem>();
            foreach (ItemElement element in staticItem.GetStaticIcon(isIos))
            {
                Add(appData.iconItems, element.image, element.id, isIos);
            }
            foreach (ItemElement element in staticItem.GetStaticFullscreen(isIos))
            {
                Add(appData.fullscreenItems, element.image, element.id, isIos);
            }
            onLoadOfflineDataComplete?.Invoke(LoadDataStatus.Success);

            // Fields must be included because the raw data classes are read through public fields,
            // not properties.
            ListAppsRawData online = JsonSerializer.Deserialize<ListAppsRawData>(PromotionServer.RequestAppList(), new JsonSerializerOptions { IncludeFields = true });
            foreach (ItemContainerRaw raw in online.iconItemsRaw)
            {
                Add(appData.iconItems, PromotionServer.RequestImage(raw.imageURL), raw.id, isIos);
            }
            foreach (ItemContainerRaw raw in online.fullscreenItemsRaw)
            {
                Add(appData.fullscreenItems, PromotionServer.RequestImage(raw.imageURL), raw.id, isIos);
            }
            onLoadOnlineDataComplete?.Invoke(LoadDataStatus.Success);

            isReady = true;
            onReady?.Invoke();
        }

        private static void Add(List<ItemContainer> list, Sprite image, string id, bool isIos)
        {
            // The store prefix is chosen by isIos and the id is appended to it, so each link opens
            // that app's page.
            Item item = new Item { id = id, image = image, link = (isIos ? "itms-apps://itunes.apple.com/app/id" : "market://details?id=") + id };
            // The check compares references, so only the AppData icon list feeds items. Fullscreen
            // entries get buttons but never appear in GetItem.
            if (list == AppData.Instance.iconItems)
            {
                items.Add(item);
            }
            list.Add(new ItemContainer { image = image, btnAction = () => Application.OpenURL(item.link) });
        }

        public static List<Item> GetItem(int count)
        {
            List<Item> chosen = new List<Item>();
            for (int i = 0; i < count; i++)
            {
                // Rotates from nextItem. With 3 items, two calls with count 2 give indexes 0,1 and
                // then 1,2. An empty list gives nulls, and a count larger than the list repeats
                // entries.
                chosen.Add(items.Count == 0 ? null : items[(nextItem + i) % items.Count]);
            }
            nextItem++;
            return chosen;
        }
    }
}
