/*
 * Shows a countdown to the end time read from CacheFireBase and hides its own GameObject once that
 * moment has passed. Awake decides only once whether the button is shown. If it is shown,
 * CountDownEndTime refreshes the label every second until the end time and then deactivates the
 * object.
 */
using System;
using System.Collections;
using SgkCore;
using UnityEngine;

public class ButtonWinterReward : MonoBehaviour
{
    [SerializeField] private UILabel lCountdown;
	
	[SerializeField] private GameObject insideObjects;
    private void Awake()
	{
		DateTime expiredTime;
		// If parsing fails, expiredTime stays DateTime.MinValue, so the check below is true and
		// the button is hidden.
		DateTime.TryParse(CacheFireBase.GetDayFinishNoel2018, out expiredTime);
		// The button is hidden if either of the two clocks has already reached the end time.
		if (CachePvp.dateTime >= expiredTime || DateTime.Now >= expiredTime)
		{
			gameObject.SetActive(false);
		}
		else
		{
			insideObjects.SetActive(true);
			StartCoroutine(CountDownEndTime());
		}
	}

    private void OnDestroy()
    {
        StopAllCoroutines();
    }

    private IEnumerator CountDownEndTime()
    {
		DateTime expiredTime;
		DateTime.TryParse(CacheFireBase.GetDayFinishNoel2018, out expiredTime);
        while (System.DateTime.Now < expiredTime)
        {
            TimeSpan interval = expiredTime - System.DateTime.Now;
            string time = string.Empty;
            // Past one day only whole days are shown, so 2 days 5 hours gives "02 days"; under a
            // day the label shows hh:mm:ss.
            if (interval.Days > 0)
            {
                time = "[FF0000FF]" + string.Format("{0:00} days", interval.Days) + "[-]";
            }
            else
            {
                time = "[FF0000FF]" + string.Format("{0:00}:{1:00}:{2:00}", interval.Hours, interval.Minutes,
                    interval.Seconds) + "[-]";
            }

            lCountdown.text = time;
            yield return new WaitForSeconds(1f);
        }

        gameObject.SetActive(false);
    }
}
