/*
 * Declares two state updates from a GameStateModel. One overload also takes asset streams keyed by
 * name together with the reel icon names, and the other takes the state alone. The stream
 * dictionary has the shape the dynamic assets loader returns.
 */
using System.Collections.Generic;
using System.IO;
using SF.Tools.DependencyInjection.Tag;
using BRITEVEX.AceMachine.Common.Model.ModelBuilders;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.AceMachine.Common.Storage;
using SM.Raltero.AceMachineService.Contracts.Service;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    internal interface IAceMachineStateManager
    {
        void UpdateState(GameStateModel state, Dictionary<string, Stream> assets, string[] reelIconNames);
        void UpdateState(GameStateModel state);
    }
}
