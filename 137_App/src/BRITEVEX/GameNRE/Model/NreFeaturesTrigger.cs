// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeaturesTrigger is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreFeaturesTrigger
    {
        public virtual int TargetId { get; set; }
        public virtual string TargetType { get; set; }
        public virtual int TriggerId { get; set; }
        public virtual string TriggerType { get; set; }
        public virtual object[] Values { get; set; }
        public virtual FeaturesType WinType { get; set; }
    }
}
