/*
 * Reports which game fields a spin response makes active and whether that set differs from the
 * fields active before. The two-entry message is built from the multi-engine switcher and the
 * configured engine count.
 */
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class GameFieldsSwitcherDataBuilder : IArtBuilder
    {
        private readonly IMultiEngineSwitcher _switcher;
        private readonly MultiEngineReelConfigComponent _configComponent;

        public GameFieldsSwitcherDataBuilder(IMultiEngineSwitcher switcher, MultiEngineReelConfigComponent configComponent)
        {
            _switcher = switcher;
            _configComponent = configComponent;
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            var wasActive = _switcher.GetWasActiveGameFields(_configComponent.EnginesCount,response);
            var willBeActive = _switcher.GetWillBeActiveGameFields(_configComponent.EnginesCount,response);

            // This is a set difference in both directions, so order and repeats don't count. Was
            // {0,1} and will be {1,0} gives false; was {0} and will be {0,1} gives true.
            var fieldsChanged = willBeActive.Except(wasActive).Any() || wasActive.Except(willBeActive).Any();


            return new Message(new System.Collections.Generic.Dictionary<string, object>
            {
                { "fieldsChanged", fieldsChanged},
                { "fields_will_be_active",_switcher.GetWillBeActiveGameFields(_configComponent.EnginesCount,response)}
            });
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
        }
    }
}
