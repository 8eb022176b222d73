// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Logs.SmartStoredImage is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Logs
{
    public partial class SmartStoredImage
    {
        public SmartStoredImage() { }
        public SmartStoredImage(global::Monosyne.Game arg0, global::Monosyne.Graphics.Texture2D texture2D, dynamic stream) { }
    }
}
