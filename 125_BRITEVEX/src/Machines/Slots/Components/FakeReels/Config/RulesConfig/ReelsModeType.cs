using System;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    /// <summary>
    /// A flags enum, so values can be combined: Regular | FreeSpin is 3. None is 0 and must not be
    /// tested with HasFlag, which is always true for zero.
    /// </summary>
    [Flags]
    public enum ReelsModeType
    {
        None = 0,
        Regular = 1,
        FreeSpin = 1 << 1
    }
}
