/*
 * Multi-engine free-spins indicator that swaps between two layout nodes, "spin" and "spins",
 * depending on whether one free spin or several remain. A node that is hidden is also excluded
 * from layout. The counter text is still set by the multi-engine parent.
 */
using EventBus;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Utils;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Gamble.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SpinSettings;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    internal class LayoutFreeSpinsIndicatorComponent : MultiEngineFreeSpinsIndicatorComponent
    {
        private BoundsLayoutElementNode _spinNode;
        private BoundsLayoutElementNode _spinsNode;
        public LayoutFreeSpinsIndicatorComponent(MultiEngineReelConfigComponent config, IMultiEngineSwitcher switcher, IManageableFeatureProvider manageableFeatureProvider) : base(config, switcher, manageableFeatureProvider)
        {
        }

        /// <summary>
        /// The nodes are looked up after base initialization. They are used without a null check,
        /// so both ids must exist in the root scene.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _spinNode = GameEnvironment.RootScene.FindById<BoundsLayoutElementNode>("spin");
            _spinsNode = GameEnvironment.RootScene.FindById<BoundsLayoutElementNode>("spins");
        }
        /// <summary>
        /// With 0 free spins nothing changes, not even the counter. With count 1, "spin" shows;
        /// with 3, "spins" shows.
        /// </summary>
        protected override void UpdateIndicator(SpinResponseEx response)
        {
            if (response.FreeSpins.Count > 0)
            {
                var isSingle = response.FreeSpins.Count == 1;

                ChangeLayoutElementVisibility(isSingle);
                base.UpdateIndicator(response);
            }
        }

        /// <summary>
        /// Shows the indicator at the end of begin-free-spins instead of deferring to the parent
        /// logic.
        /// </summary>
        protected override void BeginFreeSpinsOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
        {
            ShowIndicator();
        }

        /// <summary>
        /// Setting Ignore together with Hidden keeps the hidden node from taking up layout space.
        /// </summary>
        private void ChangeLayoutElementVisibility(bool isSingle)
        {
            _spinsNode.Hidden = isSingle;
            _spinsNode.LayoutElement.Ignore = isSingle;
            _spinNode.Hidden = !isSingle;
            _spinNode.LayoutElement.Ignore = !isSingle;
        }
    }
}
