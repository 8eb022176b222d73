// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector.GameFieldByFeatureStateActiveDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector
{
    public partial class GameFieldByFeatureStateActiveDetector
    {
        public virtual bool WasActive(int gameFieldIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) => default;
        public virtual bool WillBeActive(int gameFieldIndex, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) => default;
    }
}
