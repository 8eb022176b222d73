// Stand-in written from the program's callers: ReelsEngine.LongIcon is used here but not held by this program.

namespace ReelsEngine
{
    public partial class LongIcon
    {
        public LongIcon() { }
        public virtual int Icon { get; set; }
        public virtual dynamic Length { get; set; }
        public LongIcon(int arg0, int arg1) { }
    }
}
