// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.LineConfigInfo is used here but not held by this program.
// How a spin's win lines blink: each blink's duration (milliseconds) and the number of blinks.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public partial class LineConfigInfo
    {
        public LineConfigInfo()
        {
        }

        public LineConfigInfo(float blinkDuration, int blinkIterations)
        {
            BlinkDuration = blinkDuration;
            BlinkIterations = blinkIterations;
        }

        public virtual float BlinkDuration { get; set; }
        public virtual int BlinkIterations { get; set; }
    }
}
