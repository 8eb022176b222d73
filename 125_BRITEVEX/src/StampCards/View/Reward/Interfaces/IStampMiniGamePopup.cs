/*
 * Popup view contract for the stamp mini-game: it raises transition, amount-update and button
 * events, exposes tiles, bottom panel, button texts and a coin animation container, and takes
 * per-tile items, amounts and animation changes addressed by integer id.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.Model;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.View.Reward.Interfaces
{
    public interface IStampMiniGamePopup : IPresenterView
    {
        event Action OnBottomPanelTransition;
        event Action OnCoinTypeToJpTypeTransition;

        event Action OnStartUpdateJpAmount;
        event Action OnStartUpdateCoinsAmount;

        event Action StampButtonClicked;
        event Action CollectButtonClicked;
        event Action InfoButtonClicked;
        event Action OnPlayTimeIsOver;

        IStampMiniGameTileComponent[] GetTiles
        {
            get;
        }

        void ClosePopup();

        void SetItem(int id, StampMiniGameItemType itemType);

        void SetTileAmount(int id, double amount);

        /// <summary>
        /// The header prize takes a long while tile and win amounts take doubles, so callers
        /// convert between the two.
        /// </summary>
        void SetHeaderPrizeAmount(long amount);

        void ShowBottomPanelTransition();

        void ShowTransitionJpTile(int itemId);

        /// <summary>
        /// SetTimer takes a TimeSpan, unlike the store views that receive preformatted countdown
        /// text.
        /// </summary>
        void SetTimer(TimeSpan timerText);

        /// <summary>
        /// Four header calls follow: preview, fill your stamp, earned stamp and final stamp.
        /// </summary>
        void ShowPreviewHeader();

        void ShowFillYourStampHeader();
        void ShowEarnedStampHeader();
        void ShowFinalStampHeader();

        /// <summary>
        /// GetView exposes the popup as an IContentViewWithResult typed on Unit and AbstractNode.
        /// </summary>
        IContentViewWithResult<Unit, AbstractNode> GetView
        {
            get;
        }

        void HideTimer();
        void SwitchToStopButton();

        void ShowRegularWin();

        void ShowGoldWin();

        void HideItemAnim();

        void HideItemGoldAnim();

        void HideInfoButton();

        void HideTopPanel();

        void HideBottomAnim();

        void SetWinAmount(double coinsRewardAmount);

        void BottomPanelBotStaticPositionWithoutStamps();

        ControlNode CoinsAnimationContainer
        {
            get;
        }

        void DisableCollectButton();

        void HideStampPanel();

        void SetCoinsSizeImage(int itemId, StampCardsCoinsImageSize coinsImageSize);

        IStampMiniGameBottomPanel GetMiniGameBottomPanel
        {
            get;
        }

        IStampMiniGameButtonTexts GetButtonTexts
        {
            get;
        }

        void StopButtonTimerAnim();

        void SetJpBlackDiamondTileIdleAnim(int itemId);

        void SetJpBlackDiamondTileStatic(int itemId);
    }
}
