/*
 * Drives one mini-game tile's visuals through callbacks supplied at construction: each public Show
 * or Set method invokes one stored Action, so the component holds no animation logic of its own
 * and keeps only the tile id and type. InitItem chooses between the jackpot and coin static looks.
 * SetTileAmount writes the same text into both labels, and SetCoinsSize picks one of three
 * coin-size callbacks. A scene event named "showWinPopup" on the tile content is passed on as
 * WinAnimEnd, so callers can chain work after the win animation reaches that point.
 */
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.StampCards.Model;
using System;

namespace BRITEVEX.StampCards.View.Reward
{
    public class StampMiniGameTileComponent : IStampMiniGameTileComponent
    {
        public int TileId { get; }

        /// <summary>
        /// Starts as an empty delegate so the Invoke in the event filter never meets a null event,
        /// even when nobody has subscribed.
        /// </summary>
        public event Action WinAnimEnd = delegate {};

        private readonly ControlNode _tileContent;

        private readonly BitmapTextNode _jackpotAmountTxt;
        private readonly BitmapTextNode _coinsAmountTxt;

        private readonly Action _staticJpType;
        private readonly Action _staticCoinsType;
        private readonly Action _transitionToJpType;
        private readonly Action _toDimmedState;
        private readonly Action _shuffleAnim;
        private readonly Action _winAnim;
        private readonly Action _fadeInAnim;

        private readonly Action _toSmallCoins;
        private readonly Action _toMediumCoins;
        private readonly Action _toBigCoins;

        private readonly Action _blackDiamondJpAnim;
        private readonly Action _blackDiamondJpStatic;

        private StampMiniGameItemType _tileType;

        public StampMiniGameTileComponent(int tileId, ControlNode tileContent,
            BitmapTextNode jackpotAmountTxt, BitmapTextNode coinsAmountTxt,
            Action staticJpType, Action staticCoinsType, 
            Action transitionToJpType, Action toDimmedState,
            Action shuffleAnim, Action winAnim, Action fadeInAnim, 
            Action toSmallCoins, Action toMediumCoins, Action toBigCoins,
            Action blackDiamondJpAnim, Action blackDiamondJpStatic)
        {
            TileId = tileId;
            _tileContent = tileContent;

            _jackpotAmountTxt = jackpotAmountTxt;
            _coinsAmountTxt = coinsAmountTxt;

            _staticJpType = staticJpType;
            _staticCoinsType = staticCoinsType;

            _transitionToJpType = transitionToJpType;
            _toDimmedState = toDimmedState;

            _shuffleAnim = shuffleAnim;
            _winAnim = winAnim;
            _fadeInAnim = fadeInAnim;

            _toSmallCoins = toSmallCoins;
            _toMediumCoins = toMediumCoins;
            _toBigCoins = toBigCoins;

            _blackDiamondJpAnim = blackDiamondJpAnim;
            _blackDiamondJpStatic = blackDiamondJpStatic;

            // Registered once per instance; every "showWinPopup" event raised on the tile content
            // fires WinAnimEnd, so subscribers are notified each time the animation emits it.
            _tileContent.EventFilters.Add(new EventFilterByEventName("showWinPopup", 
                () => WinAnimEnd.Invoke()));
        }

        public void InitItem(StampMiniGameItemType itemType)
        {
            _tileType = itemType;

            // Only Gold gets the jackpot look; every other item type falls through to the coin
            // look.
            if (_tileType == StampMiniGameItemType.Gold)
            {
                _staticJpType.Invoke();
            }
            else
            {
                _staticCoinsType.Invoke();
            }
        }

        public void SetTileAmount(double amount)
        {
            // Amounts that are zero or below clear the labels instead of showing a number. For
            // example, 0 or -5 gives an empty string, while a positive amount is formatted by
            // CoinsShortFormatter.
            var amountString = amount > 0 ? CoinsShortFormatter.Format(amount, 0, 1, "") : string.Empty;

            // Both labels get the same text, so the value is already in place whichever of the
            // jackpot or coin visuals is shown or transitioned to later.
            _coinsAmountTxt.TextLineRenderer.Text = amountString;
            _jackpotAmountTxt.TextLineRenderer.Text = amountString;
        }

        public void ShowTransitionJpTile()
        {
            _transitionToJpType.Invoke();
        }

        public void ShowDimmedState()
        {
            _toDimmedState.Invoke();
        }

        public void ShowTileShuffle()
        {
            _shuffleAnim.Invoke();
        }

        public void ShowTileWin()
        {
            _winAnim.Invoke();
        }

        public void ShowFadeIdAnim()
        {
            _fadeInAnim.Invoke();
        }

        public void SetCoinsSize(StampCardsCoinsImageSize imageSize)
        {
            switch (imageSize)
            {
                case StampCardsCoinsImageSize.Medium:
                    _toMediumCoins.Invoke();
                    break;
                case StampCardsCoinsImageSize.Big:
                    _toBigCoins.Invoke();
                    break;
                // Small is used for Small and for any other value not matched above.
                default:
                    _toSmallCoins.Invoke();
                    break;
            }
        }

        public void SetJpBlackDiamondTileIdleAnim()
        {
            _blackDiamondJpAnim.Invoke();
        }

        public void SetJpBlackDiamondTileStatic()
        {
            _blackDiamondJpStatic.Invoke();
        }
    }
}
