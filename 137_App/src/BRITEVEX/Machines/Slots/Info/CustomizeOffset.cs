namespace BRITEVEX.Machines.Slots.Info
{
    /// <summary>
    /// A machine's own shift of its reels (SlotParams.CustomizeOffset, read by Game516's reel config): the fixed
    /// horizontal offset of the strip.
    /// </summary>
    public class CustomizeOffset
    {
        public float? StaticOffset { get; set; }
    }
}
