using UnityEngine;

public class ToolTipShop : MonoBehaviour
{
    [SerializeField] private UILabel lText;

    public void ChangeToolTipOpen(Vector3 localPosition, string text)
    {
        transform.localPosition = localPosition;
        lText.text = text;
    }
}
