/*
 * Cycles fullscreen promotion items from the shared list: every changeDelay seconds Update shows
 * the next item's sprite and binds the background click to that item's action. Pressing close
 * hides both buttons for good.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameSDK.CrossPromotion.Demo
{
    public class ShowFullscreen : MonoBehaviour
    {
        public Button fullscreenBackground;
        public Button closeButton;

        public float changeDelay = 5;
        /// <summary>
        /// Equals the default changeDelay, so the first frame with any elapsed time already shows
        /// an item.
        /// </summary>
        float t = 5;

        int currentAppIndex;

        [HideInInspector] public bool hasClosed;

        void Start()
        {
            SetActiveAllGameObject(false);
            // Random start from 0 to 49; the modulo in Update wraps it, e.g. 37 with 5 items
            // starts at index 2.
            currentAppIndex = Random.Range(0, 50);
            closeButton.onClick.AddListener(() =>
            {
                hasClosed = true;
                SetActiveAllGameObject(false);
            });
        }

        void Update()
        {
            t += Time.deltaTime;
            if (t > changeDelay)
            {
                if (AppData.Instance.fullscreenItems.Count > 0)
                {
                    SetActiveAllGameObject(true);
                    t = 0;
                    ItemContainer app = AppData.Instance.fullscreenItems[currentAppIndex % AppData.Instance.fullscreenItems.Count];
                    currentAppIndex++;

                    fullscreenBackground.image.sprite = app.image;
                    fullscreenBackground.onClick.RemoveAllListeners();
                    fullscreenBackground.onClick.AddListener(app.btnAction);
                }
                else
                {
                    SetActiveAllGameObject(false);
                }
            }
        }

        void SetActiveAllGameObject(bool show)
        {
            // After closing, show requests are ignored, while hide requests still go through.
            if (show && hasClosed)
            {
                return;
            }
            fullscreenBackground.gameObject.SetActive(show);
            closeButton.gameObject.SetActive(show);
        }
    }
}
