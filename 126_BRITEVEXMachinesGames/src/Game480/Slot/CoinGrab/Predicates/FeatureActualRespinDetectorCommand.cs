/*
 * Decides for one spin response whether a respin is actually in play. Execute must run before
 * Result is read, since Result stays false until then.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;

namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates
{
    public class FeatureActualRespinDetectorCommand : ICommandWithResult<bool>
    {
        private readonly SpinResponseEx _responseEx;

        public FeatureActualRespinDetectorCommand(SpinResponseEx responseEx)
        {
            _responseEx = responseEx;
        }

        public void Execute()
        {
            var isFreeSpin = _responseEx.Spin.NextSpinWillBeFreeSpin ? 1 : 0;
            // FirstOrDefault gives null when no NreAppliedRespinsInfo is present, which the null
            // check below handles.
            var appliedRespins = _responseEx.FeaturesTrigger
                .GetValues<NreAppliedRespinsInfo>(FeaturesType.Respin)
                .FirstOrDefault();
            // Because && binds tighter than ||, the result is true when the CURRENT respin count
            // is positive or an applied-respins entry has respinCount above zero. For example, a
            // count of 0 with respinCount 2 gives true.
            Result = new FeatureRespinCountCommand(_responseEx, "CURRENT", isFreeSpin).GetCommandResult() > 0
                     || appliedRespins != null &&
                     appliedRespins.respinCount > 0;
        }

        public bool Result { get; private set; }
    }
}
