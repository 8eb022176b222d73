// Stand-in written from the program's callers: AnimationBuilder.Contracts.SlotActionFactoryContainerProvider is used here but not held by this program.

namespace AnimationBuilder.Contracts
{
    public partial class SlotActionFactoryContainerProvider
    {
        public SlotActionFactoryContainerProvider() { }
        public SlotActionFactoryContainerProvider(dynamic arg0, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider arg2, global::BRITEVEX.AnimationBuilder.Contracts.IReelEngine arg3) { }
    }
}
