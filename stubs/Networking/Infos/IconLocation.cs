// Stand-in written from the program's callers: Networking.Infos.IconLocation is used here but not held by this program.

namespace Networking.Infos
{
    public partial class IconLocation
    {
        public IconLocation() { }
        public IconLocation(int arg0, int i, int arg2) { }
    }
}
