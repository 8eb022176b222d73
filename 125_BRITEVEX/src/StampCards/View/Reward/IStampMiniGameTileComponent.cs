/*
 * Mini-game tile contract: identified by TileId, initialized with an item type, given an amount
 * and coin image size, switched among shuffle, win, dimmed, fade, Jp transition and JpBlackDiamond
 * tile states, and raises WinAnimEnd.
 */
using System;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampMiniGameTileComponent
    {
        event Action WinAnimEnd;

        int TileId
        {
            get;
        }

        void InitItem(StampMiniGameItemType itemType);

        void SetTileAmount(double amount);

        void ShowTransitionJpTile();

        void ShowDimmedState();

        void ShowTileShuffle();

        void ShowTileWin();

        void ShowFadeIdAnim();

        void SetCoinsSize(StampCardsCoinsImageSize imageSize);

        void SetJpBlackDiamondTileIdleAnim();

        void SetJpBlackDiamondTileStatic();
    }
}
