/*
 * Bit flags; Both is Static | Anim, which has the value 3.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.IconModels
{
    [Flags]
    public enum ExternalIcons
    {
        Static = 1,
        Anim = 2,
        Both = Static | Anim
    }
}
