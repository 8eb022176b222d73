/*
 * Configures component registrations for a multi-engine slot with a feature manager. After the
 * base registrations, it swaps the game state machine and bottom panel components for their MAAS
 * and facelift variants and aliases the icon enumerator component to its interface. It also loads
 * the JSON config and registers its RawConfigData as a single instance in the Autofac container.
 */
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.MAAS.Machines.Components
{
    public class MaasMultiDefaultSlotWithFeatureManagerComponents : MultiDefaultSlotWithFeatureManagerComponents
    {
        private readonly ConfigLoader _streamJson;

        public MaasMultiDefaultSlotWithFeatureManagerComponents(ConfigLoader streamJson, ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            _streamJson = streamJson;
        }

        protected override void Register()
        {
            // The base registrations run first, and the Replace and SetAliases calls that follow
            // adjust that set.
            base.Register();

            Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent), false);

            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent), false);
        }

        protected override void RegisterSlotTypesInternal(ContainerBuilder containerBuilder)
        {
            base.RegisterSlotTypesInternal(containerBuilder);

            //configs
            ConfigData jsonConfig = _streamJson.Load();
            containerBuilder.Register(context => jsonConfig.RawConfigData).SingleInstance();
        }
    }
}
