using System;

namespace BRITEVEX.MinigameCore.Dto
{
    /// <summary>
    /// Flags, so Click and Finish can both be set at once, giving the value 3.
    /// </summary>
    [Flags]
    public enum MiniGameClickState
    {
        None = 0,
        Click = 1,
        Finish = 2
    }
}
