// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania.Quad is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Files.Code.MachinesSkuMania
{
    public partial class Quad
    {
        public static dynamic EaseInOnUnitIntervalDelegate { get; set; }
    }
}
