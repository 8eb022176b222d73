/*
 * Creates a HappyLionCrackItSymbolEnumerator for each reel engine and refreshes fake icon text
 * with the current total bet. The enumerator's correction callback forwards to CorrectFunction,
 * which must be assigned from outside before any reel asks for a correction.
 */
using System;
using ReelsEngine;
using BRITEVEX.Machines.Slot.Common.Common;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;

namespace BRITEVEX.Machines.Games.Game487.Slot.Icons
{
    public class HappyLionCrackItIconEnumeratorComponent : CashSlotMultiEngineIconEnumeratorComponent
    {
        private readonly MultiEngineIconModelComponent _iconModelComponent;
        /// <summary>
        /// Takes the reel index, the game's Random, and whether the current response is a free spin
        /// or leads into one; it returns the replacement icon id. It stays null until assigned.
        /// </summary>
        public Func<int, Random, bool, int> CorrectFunction;

        public HappyLionCrackItIconEnumeratorComponent(
            Monosyne.Game game,
            MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, BetManager betManager,
            MultiEngineIconModelComponent iconModelComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent)
            : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent)
        {
            _iconModelComponent = iconModelComponent;
        }

        protected override IIconEnumerator CreateIconEnumerator(int engineIndex, IReelsConfig reelsConfig)
        {
            var random = GameEnvironment.RootScene.Game.Random;
            return new HappyLionCrackItSymbolEnumerator(Params.SlotColumns, Params.SlotRows, Params.Symbols,
                reelIndex => CorrectFunction(reelIndex, random, CurrentResponse.Spin.WasFreeSpin || CurrentResponse.Spin.NextSpinWillBeFreeSpin));
        }

        protected override void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId)
        {
            // Leaves fake icons unchanged while icon models are not yet created.
            if (_iconModelComponent.IconModels == null) return;

            var totalBet = BetManager.TotalBet;
            SetIconText(_iconModelComponent.IconModels[engineIndex], reelIndex, iconId, totalBet);
        }
    }
}
