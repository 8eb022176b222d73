// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Respin.FeatureRespinCountCommand is used here but not held by this program.
// A value of the response's respin feature state ("RESPIN"; "CURRENT" by default, the respins counted so far), of the
// feature with the given id (0 in regular spins; callers in free spins give 1); 0 when the response has none.
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Respin
{
    public class FeatureRespinCountCommand : ICommandWithResult<int>
    {
        private const string RespinFeatureType = "RESPIN";
        private readonly SpinResponseEx _response;
        private readonly string _valueName;
        private readonly int _featureId;

        public FeatureRespinCountCommand(SpinResponseEx response, string valueName = "CURRENT", int featureId = 0)
        {
            _response = response;
            _valueName = valueName;
            _featureId = featureId;
        }

        public int Result { get; private set; }

        public void Execute()
        {
            var state = _response?.FeatureStates == null ? null : _response.GetFeatureState(RespinFeatureType, _featureId);
            Result = state.GetFeatureStateValue(_valueName, value => Convert.ToInt32(value));
        }
    }
}
