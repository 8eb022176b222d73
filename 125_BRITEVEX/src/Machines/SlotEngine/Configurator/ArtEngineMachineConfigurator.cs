/*
 * Creates a factory builder with the slot-components feature matrix functions already added, both
 * under the DefaultVersion key.
 */
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Context;
using BRITEVEX.Machines.Slots.Components.PresRuntime;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Contracts;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Context;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Miniboardgame;
using BRITEVEX.Machines.Slots.Components.TheServerLogic.Spins.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BonusFeature;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Common;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.Wrappers;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Controllers;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.RunFeature;
using BRITEVEX.Machines.Slots.Games.Common.MgapDouble.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Contracts;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Implementation;
using Type = System.Type;

namespace BRITEVEX.Machines.SlotEngine.Configurator
{
    public class ArtEngineMachineConfigurator
    {
        /// <summary>
        /// The two methods are registered as delegates, not called, so no matrix is built here.
        /// ArtEngineMachineFactoryBuilder.Build finds them only for a version whose
        /// FeatureMatrixVersion and FeatureMatrixAddedVersion equal that key; for any other version
        /// the factory throws InvalidOperationException on first use. Each call returns a new,
        /// independent builder, and adding the same version to it again makes Dictionary.Add throw.
        /// </summary>
        public ArtEngineMachineFactoryBuilder CreateFactory()
        {
            var builder = new ArtEngineMachineFactoryBuilder();
            builder.AddFeatureMatrixFunc(ArtEngineVersion.DefaultVersion, SlotComponentsFeatureMatrix.CreateFeatureMatrix);
            builder.AddFeatureMatrixAddedFunc(ArtEngineVersion.DefaultVersion, SlotComponentsFeatureMatrix.CreateFeatureMatrixAdded);
            return builder;
        }
    }
}
