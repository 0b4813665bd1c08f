using UnityEngine;

public class PopupManager : DorleNoGame.Tools.PersistentSingleton<PopupManager>
{
    [SerializeField] private GameObject popupRegister;
    [SerializeField] private GameObject popupForceUpdate;
    [SerializeField] private GameObject maintainNotice;
    [SerializeField] private GameObject popupRanking;

    public void ShowToast(string text)
    {
        SkyGameKit.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(text);
    }

    public void ShowRegisterPopup(string from)
    {
        popupRegister.SetActive(true);
    }

    public void ShowForceUpdatePopup(bool isMaintain)
    {
        maintainNotice.SetActive(isMaintain);
        popupForceUpdate.SetActive(true);
    }

    public void ShowRanking(bool isFromPvp, bool isFromMega)
    {
        popupRanking.SetActive(true);
    }
}
