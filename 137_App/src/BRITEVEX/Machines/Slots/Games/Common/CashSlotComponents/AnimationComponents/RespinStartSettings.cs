// Written from the program's callers: the cash slots' respin start settings (machine 469's respin counter shows their starting count).
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public class RespinStartSettings
    {
        public RespinStartSettings(int respinSpinsCount)
        {
            RespinSpinsCount = respinSpinsCount;
        }

        /// <summary>The respins a series starts with.</summary>
        public int RespinSpinsCount { get; }
    }
}
