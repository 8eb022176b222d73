// Stand-in written from the program's callers: BRITEVEX.Games.API.Model.LaunchGameSource is used here but not held by this program.

namespace BRITEVEX.Games.API.Model
{
    public partial class LaunchGameSource
    {
        public virtual int GetLastOpenSlotId() => default;
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Games.API.Model.LaunchGameSource> LaunchStack { get; set; }
    }
}
