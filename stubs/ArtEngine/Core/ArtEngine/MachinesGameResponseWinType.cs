// Stand-in for the art engine's name for a machine response's win tiers (ArtEngine.Core.ArtEngine.MachinesGameResponseWinType):
// the tiers are the machines' own (BRITEVEX.Machines.Networking.Model.WinType), read under this name.

namespace ArtEngine.Core.ArtEngine
{
    public static class MachinesGameResponseWinType
    {
        public static global::BRITEVEX.Machines.Networking.Model.WinType None => global::BRITEVEX.Machines.Networking.Model.WinType.None;
    }
}
