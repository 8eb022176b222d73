/*
 * Scene-object ids, a sound name, a progress text pattern and a delay constant for the super bonus
 * panel.
 */
namespace BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus
{
    public static class SuperBonusConstants
    {
        public const string PanelId = "super_bonus";

        public const string PanelBonusIconId = "bonus_icon";
        public const string PanelShimmerId = "shimmer_progres_bg";
        public const string PanelSuperBonusIconId = "super_bonus_icon";
        public const string CurrentProgressTextSceneObjectId = "current_progress";
        public const string ProgressGoalTextSceneObjectId = "progress_goal";
        public const string ProgressBarId = "progress";
        /// <summary>
        /// Takes two arguments, so string.Format(pattern, 3, 10) gives "3/10".
        /// </summary>
        public const string CurrentProgressTextPattern = "{0}/{1}";

        public const string FlyingIconsSceneObjectId = "flying_icons";
        public const string FlyingIconsSoundName = "flying_icon_sound";

        /// <summary>
        /// This is a plain int const, so the code that reads it decides its unit.
        /// </summary>
        public const int PreIconsFlightDelay = 1000;
    }
}
