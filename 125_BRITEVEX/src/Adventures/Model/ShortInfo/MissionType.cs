/*
 * Gives each mission kind a fixed long value, with zero as Unknown, the default.
 */
using SF.Common.ComponentModel;

namespace BRITEVEX.Adventures.Model.ShortInfo
{
    public enum MissionType : long
    {
        Unknown = 0L,
        Regular = 1L,
        HiddenMode = 2L,
        DifficultyModesMission = 3L,
    }
}
