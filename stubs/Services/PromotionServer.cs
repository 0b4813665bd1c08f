// Stand-in for the cross-promotion server: answers the app-list request from the apps the host lists on it; images come back as blank sprites.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace StandIn
{
    /// <summary>
    /// Serializes the two id lists into app-list JSON, image URLs derived from each id;
    /// Host.Cleared empties both lists.
    /// </summary>
    public static class PromotionServer
    {
        public static readonly List<string> IconApps = new List<string>();
        public static readonly List<string> FullscreenApps = new List<string>();

        static PromotionServer()
        {
            Host.Cleared += () =>
            {
                IconApps.Clear();
                FullscreenApps.Clear();
            };
        }

        public static string RequestAppList()
        {
            return JsonSerializer.Serialize(new
            {
                version = 1,
                iconCount = IconApps.Count,
                fullscreenCount = FullscreenApps.Count,
                iconItemsRaw = IconApps.Select(id => new { imageURL = id + "_icon.png", name = id, id }),
                fullscreenItemsRaw = FullscreenApps.Select(id => new { imageURL = id + "_fullscreen.png", name = id, id })
            });
        }

        public static Sprite RequestImage(string imageURL)
        {
            return new Sprite { name = imageURL };
        }
    }
}
