/*
 * Rotates a single cross-promotion button through the icon items held by the AppData singleton,
 * swapping its sprite and click action every changeDelay seconds. The button is hidden at start
 * and whenever that list is empty.
 */
using System;
using SkyGameKit;
using UnityEngine;

namespace GameSDK.CrossPromotion.Demo
{
    public class ShowCrossPromotion : MonoBehaviour
    {
        public GameObject iconBtnObj;
        public UnityEngine.Events.UnityAction clickAction;
        public UI2DSprite iconSprite;
        int currentAppIndex = 0;
        public float changeDelay = 5.0f;
        /// <summary>
        /// Starting at changeDelay makes the first Update with a positive frame time exceed the
        /// delay, so an icon appears almost at once rather than after a full wait.
        /// </summary>
        float t = 5;

        // Use this for initialization
        void Start()
        {
            SetActiveAllGameObject(false);
            // Random.Range with int bounds excludes 50, so rotation starts at an index from 0 to
            // 49.
            currentAppIndex = UnityEngine.Random.Range(0, 50);
        }

        // Update is called once per frame
        void Update()
        {
            t += Time.deltaTime;
            if (t > changeDelay)
            {
                if (PersistentSingleton<AppData>.Instance.iconItems.Count > 0)
                {
                    SetActiveAllGameObject(true);
                    t = 0;
                    // The modulo maps the ever-growing index onto the list. For example, with 3
                    // items and index 7, item 1 is shown.
                    ItemContainer container = PersistentSingleton<AppData>.Instance.iconItems[currentAppIndex % PersistentSingleton<AppData>.Instance.iconItems.Count];
                    currentAppIndex++;
                    iconSprite.sprite2D = container.image;
                    clickAction = container.btnAction;
                }
                else
                {
                    SetActiveAllGameObject(false);
                }
            }
        }

        public void CrossPromotionBtn()
        {
            clickAction();
        }
        void SetActiveAllGameObject(bool show)
        {
            iconBtnObj.SetActive(show);
        }
    }
}
