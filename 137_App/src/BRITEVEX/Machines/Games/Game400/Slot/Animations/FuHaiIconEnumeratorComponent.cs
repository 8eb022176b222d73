// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent
    {
        public virtual global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.FakeReelsConfig Config { get; set; }
        public virtual global::System.Func<int, global::System.Random, bool, int> CorrectFunction { get; set; }
        public virtual bool UseChangeFakeReelsOnResponse { get; set; }
    }
}
