/*
 * Shows a boss HP value as label text and can hide the health bar object.
 */
using SkyGameKit;
using UnityEngine;

public class PanelBossHealbar : Singleton<PanelBossHealbar>
{
    [SerializeField] private GameObject healbar;
    [SerializeField] private UILabel lHP;

    public void ChangeBossHealbar(int hp)
    {
        lHP.text = hp.ToString();
    }

    public void HideBossHealbar()
    {
        healbar.SetActive(false);
    }
}
