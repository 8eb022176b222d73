// Stand-in written from the program's callers: ReelsEngine.IconEnumeratorProviderBase is used here but not held by this program.

namespace ReelsEngine
{
    public partial class IconEnumeratorProviderBase
    {
        public virtual global::ReelsEngine.IIconEnumerator CreateIconEnumerator() => default;
    }
}
