/*
 * Feeds feature managers new data, either from a whole spin response or from a sequence of feature
 * trigger messages.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    public interface IFeatureManagersUpdater
    {
        void Update(SpinResponseEx spinResponse);
        void UpdateByMessages(IEnumerable<NreFeaturesTrigger> messages);
    }
}
