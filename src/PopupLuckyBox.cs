using UnityEngine;

public class PopupLuckyBox : MonoBehaviour
{
    [SerializeField] private GameObject popupInvi;

    public void ShowPopup()
    {
        popupInvi.SetActive(true);
    }
}
