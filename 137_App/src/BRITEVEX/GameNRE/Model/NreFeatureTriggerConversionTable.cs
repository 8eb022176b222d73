// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeatureTriggerConversionTable is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreFeatureTriggerConversionTable
    {
        public static dynamic ValuesItemTypes { get; set; }
    }
}
