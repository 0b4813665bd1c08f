/*
 * Hides the icon buttons until cross-promotion reports ready, then shows them and refreshes each
 * one with a promoted item's image and link every delay seconds. Load-status events are only
 * printed with the time.
 */
using GameSDK.CrossPromotion;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GameSDK.CrossPromotion.Demo
{
    public class ShowIcon : MonoBehaviour
    {
        /// <summary>
        /// One slot per button; the count sets how many items each round requests.
        /// </summary>
        public Button[] iconButton;
        public float delay = 5;

        void Start()
        {
            foreach (var item in iconButton)
            {
                item.gameObject.SetActive(false);
            }

            CrossPromotion.onReady += OnReady;

            CrossPromotion.onLoadOfflineDataComplete += delegate (LoadDataStatus x)
            {
                print(x + " Time: " + Time.time);
            };

            CrossPromotion.onLoadOnlineDataComplete += delegate (LoadDataStatus x)
            {
                print(x + " Time: " + Time.time);
            };

            CrossPromotion.Run(true);
        }

        void OnReady()
        {
            StartCoroutine(ShowAd(delay));
        }

        void OnDestroy()
        {
            CrossPromotion.onReady -= OnReady;
        }

        IEnumerator ShowAd(float waitTime)
        {
            Fu.Log("Ready = " + CrossPromotion.isReady);
            foreach (var item in iconButton)
            {
                item.gameObject.SetActive(true);
            }
            // Loops until the coroutine stops, for example when this object is destroyed.
            while (true)
            {
                List<Item> allApp = CrossPromotion.GetItem(iconButton.Length);

                for (var i = 0; i < iconButton.Length; i++)
                {
                    var app = allApp[i];
                    // A null entry keeps that slot's previous image and click action.
                    if (app != null)
                    {
                        Fu.Log("GetItem: " + app.id);
                        iconButton[i].image.sprite = app.image;
                        // Clearing first stops each refresh from adding another link to one click.
                        iconButton[i].onClick.RemoveAllListeners();
                        // app is declared per iteration, so each button captures its own item's
                        // link.
                        iconButton[i].onClick.AddListener(() => { Application.OpenURL(app.link); });
                    }
                }
                yield return new WaitForSeconds(waitTime);
            }
        }
    }
}
