// Stand-in written from the program's callers: NewMinigameEngine.Core.PickDto is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class PickDto
    {
        public virtual dynamic Icons { get; set; }
        public virtual dynamic Multiplier { get; set; }
        public virtual bool PickAgain { get; set; }
    }
}
