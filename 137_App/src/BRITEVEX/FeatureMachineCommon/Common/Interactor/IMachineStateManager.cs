// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.IO;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    public interface IMachineStateManager
    {
        void UpdateState(GameStateModel state, Dictionary<string, Stream> assets, string[] reelIconNames);
        void UpdateState(GameStateModel state);
    }
}
