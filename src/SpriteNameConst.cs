/*
 * Holds sprite-name constants for use by other scripts and maps a language name to a flag code.
 * Five names get fixed codes, with English mapping to "gb-eng". Any other name falls back to I2
 * Localization's LocalizationManager.GetLanguageCode.
 */
using UnityEngine;
using I2.Loc;

public class SpriteNameConst : MonoBehaviour
{
    public const string NORMAL_STAR_SPRITE = "icon_bluestar_ingame";
    public const string HARD_STAR_SPRITE = "icon_goldstar_ingame";
    public const string HELL_STAR_SPRITE = "icon_redstar_ingame";

    public const string BG_BUTTON_CLAIM_DISABLE_1 = "btn_daily_grey";
    public const string BG_BUTTON_CLAIM_ENABLE_1 = "btn_daily_green";

    public static string GetLanguageFlagCode(string language)
    {
        switch (language)
        {
            case "Chinese (Simplified)":
                return "cn";
            case "English":
                return "gb-eng";
            case "Japanese":
                return "jp";
            case "Korean":
                return "kr";
            case "Vietnamese":
                return "vn";
            default:
                return LocalizationManager.GetLanguageCode(language);
        }
    }
}
