// Stand-in written from the program's callers: BRITEVEX.Shared.GameMode.OfflineModeOptions is used here but not held by this program.
// Its flags are the stand mode's, as the launch set them (its callers read it as the stand mode).

namespace BRITEVEX.Shared.GameMode
{
    public partial class OfflineModeOptions
    {
        public virtual bool FullOffline { get; set; } = StandMode.FullOffline;
        public virtual bool On { get; set; } = StandMode.On;
    }
}
