using SkyGameKit;
using UnityEngine;

public class PopupShop : Singleton<PopupShop>
{
    public GameObject popupQuestOpenIAP;
    [SerializeField] private GameObject panelComboEvent;

    public void ShowPanelInShop(TypePanelShowInShop type)
    {
        panelComboEvent.SetActive(type == TypePanelShowInShop.ComboEvent);
    }
}
