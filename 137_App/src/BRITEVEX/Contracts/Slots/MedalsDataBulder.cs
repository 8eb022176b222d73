// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.MedalsDataBulder is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class MedalsDataBulder
    {
        public static bool IsMeritsServiceEnabled { get; set; }
    }
}
