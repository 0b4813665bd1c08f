/*
 * Shows a mission's progress as a "current/target" label and a bar whose X scale is the ratio,
 * e.g. 3 of 10 gives 0.3.
 */
using UnityEngine;

public class ElementMissionProgress : MonoBehaviour 
{
    [SerializeField] UILabel lProgress;
    [SerializeField] GameObject progressBar;

    public void SetProgressValues(int currentValue, int targetValue)
    {
        lProgress.text = currentValue + "/" + targetValue;
        progressBar.transform.localScale = new Vector3(currentValue * 1f / targetValue, 1, 1);
    }
}
