/*
 * Exposes each localization term as a static string property named after its key. Every read calls
 * LocalizationManager.GetTranslation with that key. Nothing is cached here, so each access runs a
 * fresh lookup and returns whatever GetTranslation gives at that moment.
 */
namespace I2.Loc
{
    /// <summary>
    /// Properties follow ordinal key order. That is why keys starting with an uppercase letter,
    /// such as Notifi_Achi_PleaseComplete, come before lowercase ones.
    /// </summary>
    public static class ScriptLocalization
    {
        /// <summary>
        /// The key string is passed exactly as written and must match the term in the localization
        /// data character for character. Renaming a property alone leaves its lookup unchanged.
        /// </summary>
        public static string Notifi_Achi_PleaseComplete { get { return LocalizationManager.GetTranslation("Notifi_Achi_PleaseComplete"); } }
        public static string Notifi_HaveReceived_ChangeKey { get { return LocalizationManager.GetTranslation("Notifi_HaveReceived_ChangeKey"); } }
        /// <summary>
        /// claim and claimed are separate keys, so each form is translated on its own and neither
        /// is built from the other.
        /// </summary>
        public static string claim { get { return LocalizationManager.GetTranslation("claim"); } }
        public static string claimed { get { return LocalizationManager.GetTranslation("claimed"); } }
        /// <summary>
        /// These getters take no arguments, so any number or time shown with end_in or
        /// get_amount_item has to be combined by the caller.
        /// </summary>
        public static string end_in { get { return LocalizationManager.GetTranslation("end_in"); } }
        public static string get_amount_item { get { return LocalizationManager.GetTranslation("get_amount_item"); } }
        /// <summary>
        /// Skill terms carry the same numbers as the HangarValue.skillNames indexes; for example,
        /// info_skill_13_x_laser matches index 13, X-Laser. In ordinal order, 10 to 19 come before
        /// 1 because the digit 0 sorts before the underscore.
        /// </summary>
        public static string info_skill_10_fire_ball { get { return LocalizationManager.GetTranslation("info_skill_10_fire_ball"); } }
        public static string info_skill_11_fury_blade { get { return LocalizationManager.GetTranslation("info_skill_11_fury_blade"); } }
        public static string info_skill_12_phoenix_rise { get { return LocalizationManager.GetTranslation("info_skill_12_phoenix_rise"); } }
        public static string info_skill_13_x_laser { get { return LocalizationManager.GetTranslation("info_skill_13_x_laser"); } }
        public static string info_skill_14_double_riffle { get { return LocalizationManager.GetTranslation("info_skill_14_double_riffle"); } }
        public static string info_skill_15_heavy_missle { get { return LocalizationManager.GetTranslation("info_skill_15_heavy_missle"); } }
        public static string info_skill_16_laser_strike { get { return LocalizationManager.GetTranslation("info_skill_16_laser_strike"); } }
        public static string info_skill_17_sonic_wave { get { return LocalizationManager.GetTranslation("info_skill_17_sonic_wave"); } }
        public static string info_skill_18_x_galting { get { return LocalizationManager.GetTranslation("info_skill_18_x_galting"); } }
        public static string info_skill_19_rain_of_bomb { get { return LocalizationManager.GetTranslation("info_skill_19_rain_of_bomb"); } }
        /// <summary>
        /// Skill 1 comes after 19 for the same reason: comparing info_skill_1_ with info_skill_19,
        /// the underscore sorts after 9.
        /// </summary>
        public static string info_skill_1_upgrade_module { get { return LocalizationManager.GetTranslation("info_skill_1_upgrade_module"); } }
        public static string info_skill_20_splash_shot { get { return LocalizationManager.GetTranslation("info_skill_20_splash_shot"); } }
        public static string info_skill_21_ice_storm { get { return LocalizationManager.GetTranslation("info_skill_21_ice_storm"); } }
        public static string info_skill_22_ice_missile { get { return LocalizationManager.GetTranslation("info_skill_22_ice_missile"); } }
        public static string info_skill_23_judgement { get { return LocalizationManager.GetTranslation("info_skill_23_judgement"); } }
        public static string info_skill_24_atonement { get { return LocalizationManager.GetTranslation("info_skill_24_atonement"); } }
        public static string info_skill_25_magic_module { get { return LocalizationManager.GetTranslation("info_skill_25_magic_module"); } }
        public static string info_skill_26_overgrowth_force { get { return LocalizationManager.GetTranslation("info_skill_26_overgrowth_force"); } }
        public static string info_skill_27_power_unlock { get { return LocalizationManager.GetTranslation("info_skill_27_power_unlock"); } }
        public static string info_skill_28_huge_cargo { get { return LocalizationManager.GetTranslation("info_skill_28_huge_cargo"); } }
        public static string info_skill_29_skywrath_blade { get { return LocalizationManager.GetTranslation("info_skill_29_skywrath_blade"); } }
        /// <summary>
        /// Skill 2 follows 29 and precedes 30, and skill 3 follows 30 in the same way. There are no
        /// keys for 4 and 5, which are null slots in skillNames.
        /// </summary>
        public static string info_skill_2_heavy_shell { get { return LocalizationManager.GetTranslation("info_skill_2_heavy_shell"); } }
        public static string info_skill_30_ultra_shell { get { return LocalizationManager.GetTranslation("info_skill_30_ultra_shell"); } }
        public static string info_skill_3_extra_power { get { return LocalizationManager.GetTranslation("info_skill_3_extra_power"); } }
        public static string info_skill_6_mystic_power { get { return LocalizationManager.GetTranslation("info_skill_6_mystic_power"); } }
        public static string info_skill_7_life_surge { get { return LocalizationManager.GetTranslation("info_skill_7_life_surge"); } }
        public static string info_skill_8_big_cargo { get { return LocalizationManager.GetTranslation("info_skill_8_big_cargo"); } }
        public static string info_skill_9_open_fire { get { return LocalizationManager.GetTranslation("info_skill_9_open_fire"); } }
        public static string msg_premium_pack_time_expired { get { return LocalizationManager.GetTranslation("msg_premium_pack_time_expired"); } }
        public static string msg_unlock_aircraft_by_collect_card { get { return LocalizationManager.GetTranslation("msg_unlock_aircraft_by_collect_card"); } }
        public static string msg_unlock_by_level { get { return LocalizationManager.GetTranslation("msg_unlock_by_level"); } }
        public static string msg_unlock_evolve_claim_reward { get { return LocalizationManager.GetTranslation("msg_unlock_evolve_claim_reward"); } }
        /// <summary>
        /// notifi_claimed_reward and claimed are different keys, so changing one translation does
        /// not affect the other.
        /// </summary>
        public static string notifi_claimed_reward { get { return LocalizationManager.GetTranslation("notifi_claimed_reward"); } }
        public static string notifi_not_enough_resources { get { return LocalizationManager.GetTranslation("notifi_not_enough_resources"); } }
        public static string notifi_pvp_disconnect_server { get { return LocalizationManager.GetTranslation("notifi_pvp_disconnect_server"); } }
        public static string notifi_unlock_candy_pine { get { return LocalizationManager.GetTranslation("notifi_unlock_candy_pine"); } }
        /// <summary>
        /// Two of the unlock notices name aircraft that have AircraftSheet rows: Fury of Ares (id
        /// 3) and Sky Wraith (id 2).
        /// </summary>
        public static string notifi_unlock_fury_of_ares { get { return LocalizationManager.GetTranslation("notifi_unlock_fury_of_ares"); } }
        public static string notifi_unlock_radiant_star { get { return LocalizationManager.GetTranslation("notifi_unlock_radiant_star"); } }
        public static string notifi_unlock_sky_wraith { get { return LocalizationManager.GetTranslation("notifi_unlock_sky_wraith"); } }
        /// <summary>
        /// rank_a, rank_b, rank_c, rank_s, rank_ss and rank_sss share their suffixes with the six
        /// skill_rank fields of AircraftSheet. Ordinal order splits them around the PvP rank terms.
        /// </summary>
        public static string rank_a { get { return LocalizationManager.GetTranslation("rank_a"); } }
        public static string rank_b { get { return LocalizationManager.GetTranslation("rank_b"); } }
        public static string rank_c { get { return LocalizationManager.GetTranslation("rank_c"); } }
        /// <summary>
        /// The eight PvP rank terms are listed alphabetically, so their order here says nothing
        /// about tier order.
        /// </summary>
        public static string rank_pvp_bronze { get { return LocalizationManager.GetTranslation("rank_pvp_bronze"); } }
        public static string rank_pvp_challenger { get { return LocalizationManager.GetTranslation("rank_pvp_challenger"); } }
        public static string rank_pvp_diamond { get { return LocalizationManager.GetTranslation("rank_pvp_diamond"); } }
        public static string rank_pvp_gold { get { return LocalizationManager.GetTranslation("rank_pvp_gold"); } }
        public static string rank_pvp_legend { get { return LocalizationManager.GetTranslation("rank_pvp_legend"); } }
        public static string rank_pvp_master { get { return LocalizationManager.GetTranslation("rank_pvp_master"); } }
        public static string rank_pvp_platinum { get { return LocalizationManager.GetTranslation("rank_pvp_platinum"); } }
        public static string rank_pvp_silver { get { return LocalizationManager.GetTranslation("rank_pvp_silver"); } }
        public static string rank_s { get { return LocalizationManager.GetTranslation("rank_s"); } }
        public static string rank_ss { get { return LocalizationManager.GetTranslation("rank_ss"); } }
        public static string rank_sss { get { return LocalizationManager.GetTranslation("rank_sss"); } }
        /// <summary>
        /// The title and tooltip terms come last because t is the latest first letter among the
        /// keys.
        /// </summary>
        public static string title_rank_rewards { get { return LocalizationManager.GetTranslation("title_rank_rewards"); } }
        public static string tooltip_life_quantity { get { return LocalizationManager.GetTranslation("tooltip_life_quantity"); } }
        public static string tooltip_mainweapon_power { get { return LocalizationManager.GetTranslation("tooltip_mainweapon_power"); } }
    }
}
