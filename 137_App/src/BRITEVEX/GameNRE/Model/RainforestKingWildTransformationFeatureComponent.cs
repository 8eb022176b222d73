// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RainforestKingWildTransformationFeatureComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RainforestKingWildTransformationFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual dynamic CreateWildTransformationAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
    }
}
