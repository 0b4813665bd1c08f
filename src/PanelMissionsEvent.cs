/*
 * Refreshes every mission row each time the panel is enabled, using 1-based mission ids; current
 * progress is max minus remaining, e.g. 10 and 4 give 6/10.
 */
using UnityEngine;

public class PanelMissionsEvent : MonoBehaviour 
{
    [SerializeField] ElementMissionProgress[] elementMissions;
    
	void OnEnable () 
    {
	    for (int i = 0; i < elementMissions.Length; i++)
	    {
	        int targetValue = ZaltebexCacheGame.GetEventMissionMaxProgress(i+1);
            int currentValue = targetValue - ZaltebexCacheGame.GetEventMissionRemainProgress(i+1);
            elementMissions[i].SetProgressValues(currentValue, targetValue);
	    }
	}
}
