/*
 * Prize preview that shows a box image loaded from a URL, a coin amount passed as ready-made text,
 * and a set of card items. It switches between current, final and next-reward captions and plays
 * one of three animations.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.StarterKit.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IStarterKitPrizePreviewView
    {
        void SetPreviewBoxImage(string url);

        void SetCoinsPrizeAmount(string amount);

        void ShowCurrentRewardText();

        void ShowFinalRewardText();

        /// <summary>
        /// Takes the points as a number, so how they are worded is up to the implementation.
        /// </summary>
        void ShowNextRewardText(int points);

        void SetCards(IEnumerable<PrizePreviewItemViewData> itemViewData);

        void PlayRegularAnimation();

        void PlayFinalBoxAnimation();

        void PlayInitialAnimation();
    }
}
