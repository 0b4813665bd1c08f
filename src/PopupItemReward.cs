using UnityEngine;

public class PopupItemReward : MonoBehaviour
{
    [SerializeField] private GameObject[] slots;

    public void ShowListItem(int count)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].SetActive(i < count);
        }
    }

    public void ShowOneItem(int slot, GameContext.TypeItemInPopupItemReward type, int amount)
    {
        slots[slot - 1].GetComponentInChildren<UISprite>().spriteName = type.ToString();
        slots[slot - 1].GetComponentInChildren<UILabel>().text = amount.ToString();
    }
}
