/*
 * Constant string keys for the wheel game's asset tag and for finding reward, multiplier and info
 * video assets. Three of the keys end in an underscore.
 */
namespace BRITEVEX.WheelOfStarsV2.Bootstrap
{
    internal static class WOSAssetsTag
    {
        public const string WheelOfStarsTag = "wheel_of_stars_v2";
        public const string InnerWheelRewardKey = "inner_wheel_reward_";
        public const string OuterWheelRewardKey = "outer_wheel_reward_";
        public const string SmallMultiplierKey = "small_multiplier";
        public const string BigMultiplierKey = "big_multiplier";
        public const string WinRewardAssetKey = "win_reward_";
        public const string InfoVideoAssetKey = "cards_selection_info_video";
    }
}
