/*
 * Holds the animation names, sound keys, fall delay and high icon set shared by the action plan
 * builder, its component and the icon model.
 */
namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    internal class DragonLoreConstants
    {
        public const string AnimationName = "anim0";
        public const string ExplodeAnimationName = "anim1";

        /// <summary>
        /// Keys of the icon model's explode-sound dictionary; the first two also fill
        /// SpecialSoundPattern, giving the node ids special_0 and special_1.
        /// </summary>
        public const int ScatterSoundIndex = 0;
        public const int WildSoundIndex = 1;
        public const int HighSoundIndex = 2;
        public const int LowSoundIndex = 3;
        public const string SpecialSoundPattern = "special_{0}";

        public const string HighIconSoundId = "hi";
        public const string LowIconSoundId = "low";

        public const int FallDelay = 200;

        public static readonly int[] HighIcons = new int[] { 3, 4, 5, 13, 14, 15 };

    }
}
