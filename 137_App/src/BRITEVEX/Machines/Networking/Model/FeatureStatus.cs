// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.FeatureStatus is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class FeatureStatus
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type.FeatureState State { get; set; }
    }
}
