// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.CoinsGrabEndRespinFeatureDetector is used here but not held by this program.
// The coin grab's end-of-respin detector: the feature is present on the response that ends the respins, i.e. the previous
// response went on into a respin and this one does not, by the respin check its factory gives (machines override CustomDetect).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class CoinsGrabEndRespinFeatureDetector : FeatureDetectorBase
    {
        protected readonly IRespinDetectorCommandFactory RespinDetectorCommandFactory;

        /// <summary>With the shared feature respin check.</summary>
        public CoinsGrabEndRespinFeatureDetector()
            : this(new global::BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations.FeatureRespinDetectorCommandFactory())
        {
        }

        public CoinsGrabEndRespinFeatureDetector(IRespinDetectorCommandFactory respinDetectorCommandFactory)
        {
            RespinDetectorCommandFactory = respinDetectorCommandFactory;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            featureContext.PreviousResponse != null &&
            IsRespin(featureContext.PreviousResponse) &&
            !IsRespin(featureContext.CurrentResponse);

        private bool IsRespin(SpinResponseEx response) =>
            global::BRITEVEX.Machines.Slots.Games.Common.Commands.Base.CommandsExtensions.GetCommandResult(RespinDetectorCommandFactory.GetRespinDetectorCommand(response));
    }
}
