/*
 * Builds the localized skill description shown for an aircraft or wing at a given rank. Each outer
 * case picks an aircraft or wing type. Its inner switch returns one I2 localization string per
 * rank from C to SSS, with %{...} tokens filled by the private extension helpers at the bottom.
 * Some entries chain two helpers. Combinations not covered fall out of the switches and return the
 * literal "unknown".
 */
using com.ootii.Messages;
using Scs.ME;
using SgkCore;
using UnityEngine;

public static class SkillInfoDescription
{
    /// <summary>
    /// The index passed to ReplaceActiveSkill follows each aircraft's rank C skill. For example,
    /// BataFD opens with info_skill_9, and its B and SSS lines name skill 9; keep these paired when
    /// adding an aircraft. Ranks outside C to SSS reach break and return "unknown".
    /// </summary>
    public static string GetAircraftSkillDes(AircraftTypeEnum aircraftType, Rank rank)
    {
        switch (aircraftType)
        {
            case AircraftTypeEnum.BataFD:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_9_open_fire;
                    case Rank.B:
                        // ReplaceSecond is an extension method called here in plain static form,
                        // which gives the same result as calling it on the string.
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "1").ReplaceActiveSkill(9);
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_2_heavy_shell.ReplacePercent("15");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_14_double_riffle;
                    case Rank.SS:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.SSS:
                        // Big cargo takes both the active skill name and a skill count of 1.
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(9).ReplaceSkillNumber(1);
                }
                break;
            case AircraftTypeEnum.SkyWraith:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_10_fire_ball;
                    case Rank.B:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "1").ReplaceActiveSkill(10);
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_2_heavy_shell.ReplacePercent("15");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_15_heavy_missle;
                    case Rank.SS:
                        // Mystic power gets a seconds value that varies by aircraft: 3 here, and 4
                        // for MacBird, StarBomb and IceShard.
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_6_mystic_power, "3").ReplaceActiveSkill(10);
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(10).ReplaceSkillNumber(1);
                }
                break;
            case AircraftTypeEnum.FuryOfAres:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_11_fury_blade;
                    case Rank.B:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "1").ReplaceActiveSkill(11);
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_16_laser_strike;
                    case Rank.SS:
                        return I2.Loc.ScriptLocalization.info_skill_2_heavy_shell.ReplacePercent("20");
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(11).ReplaceSkillNumber(1);
                }
                break;
            case AircraftTypeEnum.MacBird:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_12_phoenix_rise;
                    case Rank.B:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "1").ReplaceActiveSkill(12);
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_17_sonic_wave;
                    case Rank.SS:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_6_mystic_power, "4").ReplaceActiveSkill(12);
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(12).ReplaceSkillNumber(1);
                }
                break;
            case AircraftTypeEnum.TwilightX:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_13_x_laser;
                    case Rank.B:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "1").ReplaceActiveSkill(13);
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_18_x_galting;
                    case Rank.SS:
                        // Extra power takes a percent plus the name of another skill through
                        // ReplaceExtraGun. Index 18 here is the same skill this aircraft's S rank
                        // text uses.
                        return I2.Loc.ScriptLocalization.info_skill_3_extra_power.ReplacePercent("15").ReplaceExtraGun(18);
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(13).ReplaceSkillNumber(1);
                }
                break;
            // StarBomb's ranks follow a different order from the aircraft above: life surge comes
            // at B and mystic power at A.
            case AircraftTypeEnum.StarBomb:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_19_rain_of_bomb;
                    case Rank.B:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.A:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_6_mystic_power, "4").ReplaceActiveSkill(19);
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_20_splash_shot;
                    case Rank.SS:
                        // Extra gun index 20 matches this aircraft's S rank skill, info_skill_20.
                        return I2.Loc.ScriptLocalization.info_skill_3_extra_power.ReplacePercent("20").ReplaceExtraGun(20);
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(19).ReplaceSkillNumber(1);
                }
                break;
            case AircraftTypeEnum.IceShard:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_21_ice_storm;
                    case Rank.B:
                        return I2.Loc.ScriptLocalization.info_skill_2_heavy_shell.ReplacePercent("15");
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_22_ice_missile;
                    case Rank.SS:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_6_mystic_power, "4").ReplaceActiveSkill(21);
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_8_big_cargo.ReplaceActiveSkill(21).ReplaceSkillNumber(1);
                }
                break;
        }
        return "unknown";
    }

    /// <summary>
    /// Wing type None returns the literal "None" without localization; any other unmatched wing
    /// type or rank returns "unknown".
    /// </summary>
    public static string GetWingSkillDes(WingTypeEnum wingType, Rank rank)
    {
        switch (wingType)
        {
            case WingTypeEnum.None:
                return "None";
            case WingTypeEnum.WingOfJustice:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_23_judgement;
                    case Rank.B:
                        // Here the active skill is filled before the seconds value, the reverse of
                        // the aircraft entries that use ReplaceSecond.
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_25_magic_module.ReplaceActiveSkill(23), "2");
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.S:
                        // The same overgrowth force text is used at both S and SSS for this wing,
                        // so the two ranks show one description.
                        return I2.Loc.ScriptLocalization.info_skill_26_overgrowth_force.ReplaceActiveSkill(23).ReplaceSkillNumber(1);
                    case Rank.SS:
                        return I2.Loc.ScriptLocalization.info_skill_27_power_unlock.ReplacePercent("20");
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_26_overgrowth_force.ReplaceActiveSkill(23).ReplaceSkillNumber(1);
                }
                break;
            case WingTypeEnum.WingOfRedemption:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_24_atonement;
                    case Rank.B:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.A:
                        return I2.Loc.ScriptLocalization.info_skill_28_huge_cargo.ReplaceSkillNumber(1);
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_26_overgrowth_force.ReplaceActiveSkill(24).ReplaceSkillNumber(1);
                    case Rank.SS:
                        return I2.Loc.ScriptLocalization.info_skill_27_power_unlock.ReplacePercent("20");
                    case Rank.SSS:
                        // SSS repeats the B rank life surge description.
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                }
                break;
            case WingTypeEnum.WingOfResolution:
                switch (rank)
                {
                    case Rank.C:
                        return I2.Loc.ScriptLocalization.info_skill_29_skywrath_blade;
                    case Rank.B:
                        return I2.Loc.ScriptLocalization.info_skill_7_life_surge.ReplaceLife("1");
                    case Rank.A:
                        return ReplaceSecond(I2.Loc.ScriptLocalization.info_skill_1_upgrade_module, "3").ReplaceActiveSkill(29);
                    case Rank.S:
                        return I2.Loc.ScriptLocalization.info_skill_26_overgrowth_force.ReplaceActiveSkill(29).ReplaceSkillNumber(1);
                    case Rank.SS:
                        return I2.Loc.ScriptLocalization.info_skill_27_power_unlock.ReplacePercent("20");
                    case Rank.SSS:
                        return I2.Loc.ScriptLocalization.info_skill_30_ultra_shell.ReplacePercent("15");
                }
                break;
        }
        return "unknown";
    }

    /// <summary>
    /// Each helper replaces every occurrence of one %{...} token and returns the string unchanged
    /// if the token is absent.
    /// </summary>
    static string ReplaceSecond(this string str, string second)
    {
        return str.Replace("%{second_number}", second);
    }

    /// <summary>
    /// Looks up the skill name by index in HangarValue.SkillNames and writes it into
    /// %{active_skill}.
    /// </summary>
    static string ReplaceActiveSkill(this string str, int index)
    {
        return str.Replace("%{active_skill}", HangarValue.SkillNames(index));
    }

    /// <summary>
    /// Takes an int and formats it with ToString, unlike the string-valued ReplaceSecond,
    /// ReplacePercent and ReplaceLife.
    /// </summary>
    static string ReplaceSkillNumber(this string str, int number)
    {
        return str.Replace("%{skill_number}", number.ToString());
    }

    static string ReplacePercent(this string str, string percent)
    {
        return str.Replace("%{percent_number}", percent);
    }

    static string ReplaceLife(this string str, string life)
    {
        return str.Replace("%{life_number}", life);
    }

    /// <summary>
    /// Uses the same SkillNames lookup as ReplaceActiveSkill but fills %{extra_gun} instead.
    /// </summary>
    static string ReplaceExtraGun(this string str, int index)
    {
        return str.Replace("%{extra_gun}", HangarValue.SkillNames(index));
    }
}
