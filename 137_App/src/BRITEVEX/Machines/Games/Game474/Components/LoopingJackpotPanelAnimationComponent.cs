// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.Components.LoopingJackpotPanelAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.Components
{
    public partial class LoopingJackpotPanelAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>The delay between two runs of the jackpot panel's animation, in milliseconds.</summary>
        public int AnimationDelay { get; set; }
    }
}
