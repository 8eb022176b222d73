// Stand-in written from the program's callers: BRITEVEX.Shared.GameMode.OfflineModeOptions is used here but not held by this program.

namespace BRITEVEX.Shared.GameMode
{
    public partial class OfflineModeOptions
    {
        public virtual bool FullOffline { get; set; }
        public virtual bool On { get; set; }
    }
}
