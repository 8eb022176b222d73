/*
 * Holds combinable result bits in an Int16; for example Success | NeedProceed is 1 + 4 = 5, and a
 * zero value matches no named member.
 */
using System;

namespace BRITEVEX.LevelMap.MapPopup
{
    [Flags]
    public enum LevelMapPopupResultFlag : Int16
    {
        Success = 1,
        Failed = 2,
        NeedProceed = 4
    }
}
