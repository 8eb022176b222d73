/*
 * Sends spin requests through the base state machine component and rewrites each returned
 * response's view reels into the game's id form before any other code reads them.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.StateMachine.Component;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    internal class SoaringSpinsGameStateMachineComponent : GameStateMachineComponent
    {
        public SoaringSpinsGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        public override async Task<SpinResponseEx> DoRequest()
        {
            SpinResponseEx response = await base.DoRequest();
            // A null response is returned as is, without conversion.
            if (response != null)
            {
                // Lone replaceable icons get the offset id, while stacked pairs keep their plain
                // ids. See SoaringSpinsUtils.ReplaceWithValidIds.
                response.ViewReels = SoaringSpinsUtils.ReplaceWithValidIds(response.ViewReels);
            }

            return response;
        }
    }
}
