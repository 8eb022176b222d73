// Stand-in written from the program's callers: ArtEngine.Core.ArtEngine.MachinesGameResponseWinType is used here but not held by this program.

namespace ArtEngine.Core.ArtEngine
{
    public enum MachinesGameResponseWinType
    {
        None
    }
}
