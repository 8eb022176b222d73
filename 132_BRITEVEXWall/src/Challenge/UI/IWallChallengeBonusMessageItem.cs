/*
 * View contract for a bonus challenge item: SKU logo and amount, failed subtitle, collected button
 * look, and the two subtitle texts the presenter picks by state.
 */
using BRITEVEX.Wall.Model.Challenge;

namespace BRITEVEX.Wall.Challenge.UI
{
    public interface IWallChallengeBonusMessageItem : IWallChallengeMessageItem
    {
        void SetSkuItemAmountText(string amountText);
        void SetSkuItemLogo(WallChallengeBonusMessageModel model);
        void SetFailedText(string failedText);
        void ShowButtonStateCollected();
        string SubtitleTxtOopsText { get; }
        string SubtitleTxtBonusCollectedText { get; }
    }
}
