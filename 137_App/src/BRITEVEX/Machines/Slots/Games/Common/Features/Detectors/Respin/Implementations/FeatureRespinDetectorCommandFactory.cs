// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations.FeatureRespinDetectorCommandFactory
// is used here but not held by this program. The shared respin check for the end-of-respin detectors: a new feature respin
// detector command for each response (as the machines' own factories build theirs).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations
{
    public partial class FeatureRespinDetectorCommandFactory : IRespinDetectorCommandFactory
    {
        public ICommandWithResult<bool> GetRespinDetectorCommand(SpinResponseEx responseEx) => new FeatureRespinDetectorCommand(responseEx);
    }
}
