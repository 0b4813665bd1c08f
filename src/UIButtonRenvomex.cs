/*
 * Handles two UI button actions: opening the ranking screen behind a chain of checks, and setting
 * the coin total to a fixed amount. The ranking path stops at the first failed check (level,
 * connectivity) with a toast, sends players with an empty name to registration, and shows a
 * force-update popup when the version config disallows ranking.
 */
using UnityEngine;

public class UIButtonRenvomex : MonoBehaviour
{
    public void ButtonRanking()
    {
        // The comparison is "<=", so the max Normal level must exceed the requirement; with a
        // requirement of 5, a max level of 5 still gets the toast.
        if (CacheGame.GetMaxLevel("Normal") <= CachePvp.RequireLevelPlayerInfo)
        {
            DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", CachePvp.RequireLevelPlayerInfo + string.Empty));
            return;
        }
        if (!OSNet.NetManager.Instance.IsOnline())
        {
            DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowToast(I2.Loc.ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }
        if (CachePvp.Name == string.Empty)
        {
            Debug.Log("Show Register");
            DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowRegisterPopup("ranking");
        }
        else
        {
            Debug.Log("Show Ranking");
            if (!CachePvp.sCVersionConfig.canRank)
            {
                DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowForceUpdatePopup(CachePvp.sCVersionConfig.isMaintainRank);
                return;
            }
            DorleNoGame.Tools.PersistentSingleton<PopupManager>.Instance.ShowRanking(false, false);
        }
        // Reached only after the register or ranking popup; each early return skips this log.
        FirebaseLogSpaceWar.LogClickButton("Ranking");
    }

    public void ButtonAddCoin()
    {
        CacheGame.SetTotalCoin(2000000, "test", "test");
    }
}
