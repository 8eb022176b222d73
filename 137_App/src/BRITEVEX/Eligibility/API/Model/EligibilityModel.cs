// Stand-in written from the program's callers: BRITEVEX.Eligibility.API.Model.EligibilityModel is used here but not held by this program.

namespace BRITEVEX.Eligibility.API.Model
{
    public partial class EligibilityModel
    {
        public EligibilityModel() { }
        public EligibilityModel(int gameId, global::System.Collections.Generic.List<double> totalBets) { }
        public static object Empty { get; set; }
        public virtual dynamic FeatureTotalBets { get; set; }
        public virtual int MachineId { get; set; }
    }
}
