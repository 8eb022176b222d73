// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Bonus.FastCashAnimIconRenderObjectComponent is used here but not held by this program.
// Machine 335 puts it in the animated icons' render object's place, so it is of that kind (the icon comparer factory is the base's).

namespace BRITEVEX.Machines.MiniGames.Bonus
{
    public partial class FastCashAnimIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent
    {
        public FastCashAnimIconRenderObjectComponent(global::Monosyne.Game game) : base(game) { }
    }
}
