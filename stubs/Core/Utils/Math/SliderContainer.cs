// Stand-in written from the program's callers: Core.Utils.Math.SliderContainer is used here but not held by this program.

namespace Core.Utils.Math
{
    public partial class SliderContainer
    {
        public virtual void Initialize() { }
    }
}
