/*
 * Computes scroll positions for the level map popup from item locations in the view model and
 * offsets in its scroll config. The focus is the avatar location minus the avatar offset, as long
 * as that lies before the progress level's location minus the progress offset. Otherwise the focus
 * is the target location minus the progress offset, or minus the finish offset in the finish
 * state. The result is clamped at zero. CalculateJumpingTargetLevel picks the first active
 * milestone from the last displayed level up to the progress level.
 */
using XLog;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.MapPopup.Helper
{
    public static class LevelMapCalculations
    {
        public static float CalculateScrollProgressFocus(LevelMapPopupViewModel popupModel)
        {
            var focus = IsFocusOnAvatar(popupModel)
                ? CalculateFocusOnAvatar(popupModel)
                : CalculateFocusOnTarget(popupModel);

            // Negative focus is clamped. For example, an avatar at 50 with offset 120 gives -70
            // when the avatar is chosen, and the method returns 0.
            return focus >= 0 ? focus : 0;
        }

        public static float CalculateLastMapStepScrollOffset(LevelMapPopupViewModel popupModel)
        {
            return GetLastLocation(popupModel) - popupModel.ScrollConfig.ProgressFocusOffset;
        }

        public static bool IsFocusOnAvatar(LevelMapPopupViewModel popupModel)
        {
            var config = popupModel.ScrollConfig;
            // Example: an avatar at 300 with offset 100 gives 200, and a target at 500 with
            // progress offset 200 gives 300; since 200 < 300, the avatar is focused. This
            // comparison uses the progress offset even in the finish state.
            return CalculateFocusOnAvatar(popupModel) < GetTargetLocation(popupModel) - config.ProgressFocusOffset;
        }

        public static int CalculateJumpingTargetLevel(LevelMapPopupViewModel popupModel)
        {
            // The range includes both ends, and item is used without a null check, so every level
            // in it must have a model.
            for (int i = popupModel.LastMapDisplayLevel; i <= popupModel.ProgressLevel; i++)
            {
                var item = popupModel.TryGetModelByLevel(i);

                if (item.LevelType == LevelMapLevelType.Milestone && item.Status == "active")
                {
                    return item.Level;
                }
            }

            // With no active milestone in the range, the progress level itself is the target.
            return popupModel.ProgressLevel;
        }
        
        private static float CalculateFocusOnAvatar(LevelMapPopupViewModel popupModel)
        {
            var avatar = popupModel.AvatarModel.Location;
            var offset = popupModel.ScrollConfig.AvatarFocusOffset;
            var focus  = avatar - offset;
            return focus;
        }
		
        private static float CalculateFocusOnTarget(LevelMapPopupViewModel popupModel)
        {
            var target = GetTargetLocation(popupModel);
            var offset = popupModel.IsFinishState
                ? popupModel.ScrollConfig.FinishMapFocusOffset
                : popupModel.ScrollConfig.ProgressFocusOffset;
            var focus  = target - offset;
            return focus;
        }

        private static float GetTargetLocation(LevelMapPopupViewModel popupModel)
        {
            var target = popupModel.TryGetModelByLevel(popupModel.ProgressLevel).Location;
            return target;
        }

        public static float GetLastLocation(LevelMapPopupViewModel popupModel)
        {
            // The level numbered LevelsCount is treated as the last one on the map.
            var target = popupModel.TryGetModelByLevel(popupModel.LevelsCount).Location;
            return target;
        }
    }
}
