/*
 * Main view of the cards selection screen, with a boolean result; it also owns the background
 * sound node and the show-only-chosen switch. It takes all card data in one SetData call. It
 * reports each card's increase, decrease and initialization with both the card view and its data.
 * Income and outcome animations and the scroll reset return tasks, so callers can order them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.Common.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    internal interface ICardsSelectionSceenView : IContentViewWithResult<bool, AbstractNode>, IWOSBackgroundSoundOwnerView, IShowOnlyChosenAvailability
    {
        IReadOnlyList<CardsSetView> SetItems { get; }
        
        void SetData(WOSCardsViewData viewData);

        event Action<ICardView, ICardViewData> CardsIncreased;
        event Action<ICardView, ICardViewData> CardsDecreased;
        event Action<ICardView, ICardViewData> CardsInitialized;
        
        void PlayIncreaseSound(IncreaseSoundType increaseSoundType);
        
        Task PlayCardsIncomeAnimation();
        Task PlayCardsOutcomeAnimation();
        
        Task ResetScrollPosition();

        void SetShowOnlySeletedButton(ShowOnlySelectedButtonState state);
        void DisableAllButtons(bool isDisabled);
    }
}
