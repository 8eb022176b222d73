/*
 * Builds this game's component set on top of game 407's. After the base registers everything, it
 * swaps the sorcerer elements promotion components for ones using this game's promo repository. It
 * also drops the merits and medals components and substitutes the free spins indicator and the end
 * popup. Win lines use the sorcerer elements mapping trimmed to five values.
 */
using Autofac;
using BRITEVEX.Machines.Games.Game051.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game300.Slot.Promotions;
using BRITEVEX.Machines.Games.Game407;
using BRITEVEX.Machines.Games.Game407.Slot;
using BRITEVEX.Machines.Games.Game407.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game513.Slot.FreeSpins;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FreeSpin;
using BRITEVEX.Machines.Slots.Components.FreeSpin.NotifierCredit;
using BRITEVEX.Machines.Slots.Components.FreeSpin.NotifierTotalWin;
using BRITEVEX.Machines.Slots.Components.Ingame.Animation.FreeSpins;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.LetMagicHappenPromo;
using BRITEVEX.Machines.Slots.Components.Promotions.SorcererElementsPromo;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.SlotEngine.Builders;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game513
{
    internal class SlotComponents513 : Game407.SlotComponents407
    {

        #region Constructor
        /// <summary>
        /// Overrides the progressive bar id and the touch-unlock flag once the base constructor has
        /// run.
        /// </summary>
        public SlotComponents513(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            ProgressiveBarSegmentationId = LetMagicHappenConstants.ProgressiveBarSegmentationId;
			IsProgressUnlockOnTouch = true;
        }
        #endregion Constructor

        protected override void Register()
        {
	        // Base registration must come first, because the Replace and Remove calls below act on
	        // the types it registered.
	        base.Register();

			this.Replace(
				typeof(PromotionsPayTableComponent<SorcererElementsPromoRepository>),
				typeof(PromotionsPayTableComponent<LetMagicHappenPromoRepository>));

			this.Replace(
				typeof(PromotionComponent<SorcererElementsPromoRepository>),
				typeof(PromotionComponent<LetMagicHappenPromoRepository>));

			// Merits and both medal components are removed together, and ConfigureMerits below is
			// left empty to match.
			this.Remove(typeof(MeritsComponent));
	        this.Remove(typeof(MedalsComponent));
	        this.Remove(typeof(MedalsButtonComponent));

			this.Replace(
				 typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent),
				 typeof(BRITEVEX.Machines.Slots.Components.CustomFreeSpinsIndicatorWithSingularComponent));
			this.Replace(typeof(SorcererElementsEndFreeSpinsPopupComponent),
				typeof(LetMagicHappenEndFreeSpinsPopupComponent));
        }

        /// <summary>
        /// Uses the sorcerer elements win line mapping, passes null for the two other arguments,
        /// and trims values after five.
        /// </summary>
        protected override FeatureSetBaseCore GetWinLinesFeatureSet()
        {
            return new MultiEngineWinLineCombinationFeatureSet(
                SorcererElementsConstants.WinLinesMapping,
                null,
                null,
                trimValuesAfter: 5);
        }

        /// <summary>
        /// Empty, so no merit configuration runs here, in line with the removal of the merits
        /// component.
        /// </summary>
        protected override void ConfigureMerits()
        {
        }
    }
}
