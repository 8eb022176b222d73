// Stand-in for the framework's slot screen rows: the layer ids of the containers a slot's canvas factory
// ("SlotController") resolves.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class SlotRowTypes
    {
        public const int Row3 = 3;
    }
}
