/*
 * Free-spins indicator for machines with several reel engines. A counter holder node changes
 * visual state by how many game fields will be active next spin, and a bitmap text shows the
 * remaining free spins. Hiding only resets the holder to its default state. A free-spins start
 * counts as beginning only when the bonus manager feature has no next feature queued and the spin
 * is not a scatter.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Params;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Gamble.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SpinSettings;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator
{
    internal class MultiEngineFreeSpinsIndicatorComponent : FixedFreeSpinsIndicatorComponent
    {
        /// <summary>
        /// Two fields map to "show0"; fewer than two fields use "default".
        /// </summary>
        private const int MinFreeSpinGameFields = 2;
        private readonly MultiEngineReelConfigComponent _config;
        private readonly IMultiEngineSwitcher _switcher;
        private readonly IManageableFeatureProvider _manageableFeatureProvider;
        private ControlNode _fsCounterHolder;
        private BitmapTextNode _fsCounter;

        public MultiEngineFreeSpinsIndicatorComponent(MultiEngineReelConfigComponent config, IMultiEngineSwitcher switcher, IManageableFeatureProvider manageableFeatureProvider) : base()
        {
            _config = config;
            _switcher = switcher;
            _manageableFeatureProvider = manageableFeatureProvider;
        }

        protected override bool IsBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Unlike the parent, this check ignores IsGift and IsBonus and consults the bonus
            // manager feature.
            return !_manageableFeatureProvider.GetFeatureById(FeatureKey.BonusManagerId).HasNextFeature && !current.IsScatter && current.FreeSpins.IsBegin;
        }

        protected override void OnInitialize()
        {
            // The nodes are found before base initialization runs.
            _fsCounterHolder = GameEnvironment.RootScene.FindById<ControlNode>("fs_indicator");
            _fsCounter = GameEnvironment.RootScene.FindById<BitmapTextNode>("fs_counter");

            base.OnInitialize();
        }

        protected override void ShowIndicator()
        {
            // The holder is optional, but the counter text is always updated through the base
            // call.
            if (_fsCounterHolder is not null)
            {
                var state = GetCounterHolderState(_switcher.GetWillBeActiveGameFields(_config.EnginesCount, CurrentResponse));
                _fsCounterHolder.ToState(state);
            }

            base.ShowIndicator();
        }

        private static string GetCounterHolderState(int[] fields)
        {
            var gameFields = fields.Length;

            // Examples: 3 fields give "show1", 2 give "show0", and 1 gives "default".
            return gameFields >= MinFreeSpinGameFields ? $"show{gameFields - MinFreeSpinGameFields}" : "default";
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // The counter node is not null-checked here, unlike the holder.
            _fsCounter.ChangeText(response.FreeSpins.Count);
        }

        protected override void HideIndicator()
        {
            _fsCounterHolder?.ToState("default");
        }
    }
}
