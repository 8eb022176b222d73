namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    /// <summary>
    /// Which fake reel set a machine shows: the reels mode (regular or free spins) with the moment of the spin the rules
    /// apply to (a spin or a response).
    /// </summary>
    public class ReelsAndSpinModeType
    {
        public ReelsAndSpinModeType(ReelsModeType reelsMode, RulesModeType rulesMode)
        {
            ReelsMode = reelsMode;
            RulesMode = rulesMode;
        }

        public ReelsModeType ReelsMode { get; }

        public RulesModeType RulesMode { get; }
    }
}
