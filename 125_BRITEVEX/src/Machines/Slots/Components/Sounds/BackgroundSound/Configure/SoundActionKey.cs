/*
 * Defines the string keys of the sound action table. There is one key for each pairing of a
 * trigger kind (spin, special win, win, stop) with a spin mode, plus StopActionOnEvent and
 * EndActionOnFreeSpin. Each value comes from nameof and so equals the constant's own name.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    /// <summary>
    /// Renaming a constant changes its string value, so any table or logic that stores these keys
    /// as text must change with it.
    /// </summary>
    public class SoundActionKey
    {
        public const string SpinActionOnFreeSpin = nameof(SpinActionOnFreeSpin);
        public const string SpinActionOnAutospinFreeSpin = nameof(SpinActionOnAutospinFreeSpin);
        public const string SpinActionOnAutospinRegularSpin = nameof(SpinActionOnAutospinRegularSpin);
        public const string SpinActionOnRegularSpin = nameof(SpinActionOnRegularSpin);

        public const string SpecialWinActionOnFreeSpin = nameof(SpecialWinActionOnFreeSpin);
        public const string SpecialWinActionOnAutospinFreeSpin = nameof(SpecialWinActionOnAutospinFreeSpin);
        public const string SpecialWinActionOnAutospinRegularSpin = nameof(SpecialWinActionOnAutospinRegularSpin);
        public const string SpecialWinActionOnRegularSpin = nameof(SpecialWinActionOnRegularSpin);
        /// <summary>
        /// Special wins have a respin key; no other group does.
        /// </summary>
        public const string SpecialWinActionOnReSpin = nameof(SpecialWinActionOnReSpin);

        public const string WinActionOnFreeSpin = nameof(WinActionOnFreeSpin);
        public const string WinActionOnAutospinFreeSpin = nameof(WinActionOnAutospinFreeSpin);
        public const string WinActionOnAutospinRegularSpin = nameof(WinActionOnAutospinRegularSpin);
        public const string WinActionOnRegularSpin = nameof(WinActionOnRegularSpin);
        
        public const string StopActionOnFreeSpin = nameof(StopActionOnFreeSpin);
        public const string StopActionOnAutospinFreeSpin = nameof(StopActionOnAutospinFreeSpin);
        public const string StopActionOnAutospinRegularSpin = nameof(StopActionOnAutospinRegularSpin);
        public const string StopActionOnRegularSpin = nameof(StopActionOnRegularSpin);

        /// <summary>
        /// These two have no spin mode variants.
        /// </summary>
        public const string StopActionOnEvent = nameof(StopActionOnEvent);
        public const string EndActionOnFreeSpin = nameof(EndActionOnFreeSpin);
    }
}
