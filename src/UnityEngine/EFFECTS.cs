/*
 * Names effect values as an int-backed enum numbered from zero in declaration order, so inserting
 * a member renumbers later ones.
 */
namespace UnityEngine {
    public enum EFFECTS {
        EFFECT_1_RUN,
        EFFECT_2_RUNS,
        EFFECT_3_RUNS,
        EFFECT_4_RUNS,
        /// <summary>
        /// Values are positional, not run counts: EFFECT_6_RUNS is 4.
        /// </summary>
        EFFECT_6_RUNS,
        EFFECT_50_RUNS,
        EFFECT_100_RUNS,
        EFFECT_FREE_HITS,
        EFFECT_NO_BALL,
        EFFECT_NOT_OUT,
        EFFECT_OUT,
        EFFECT_POWER_PLAY,
        EFFECT_RUN_OUT,
        EFFECT_WIDE,
        MAIN_MENU_CHARACTER,
        DUCK_ANIMATION,
        NONE
    }
}
