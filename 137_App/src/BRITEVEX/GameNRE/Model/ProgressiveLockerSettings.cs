// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveLockerSettings is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveLockerSettings
    {
        public virtual dynamic FeatureHolderId { get; set; }
        public virtual string LockProgressResourcePath { get; set; }
    }
}
