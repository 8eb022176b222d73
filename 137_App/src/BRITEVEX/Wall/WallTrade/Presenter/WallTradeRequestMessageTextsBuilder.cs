// The texts of a trade request post, by who looks at it and its state: the asker's own title and description (asking,
// or expired), the helped title once the player sent the item, the expired or failed description (the server's error
// by its code, else the general one), or for an open request whether the player has the item to send (only duplicates
// for cards); the names and amount are put in their places.
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.WallTrade.Presenter
{
    public class WallTradeRequestMessageTextsBuilder
    {
        public string BuildTitle(WallTradeRequestModel model)
        {
            string key = model.IsRequester
                ? WallAssetsConst.TradeRequestOwnTitle
                : model.GetState() == WallInteractiveItemState.ProcessedSuccessfully
                    ? WallAssetsConst.TradeRequestHelpedTitle
                    : WallAssetsConst.TradeRequestCommonTitle;
            return Format(model, model.AssetsModel.GetText(key));
        }

        public string BuildDescription(WallTradeRequestModel model)
        {
            WallInteractiveItemState state = model.GetState();
            string key;
            if (model.IsRequester)
                key = state == WallInteractiveItemState.Active
                    ? WallAssetsConst.TradeRequestOwnActiveDescription
                    : WallAssetsConst.TradeRequestOwnExpiredDescription;
            else if (state == WallInteractiveItemState.Expired)
                key = WallAssetsConst.TradeRequestExpiredDescription;
            else if (state == WallInteractiveItemState.ProcessedWithError)
                return BuildErrorDescription(model);
            else if (ItemAmount(model) <= 0)
                key = WallAssetsConst.TradeRequestDontHaveItemDescription;
            else if (model.TradeRule == TradeRule.OnlyDuplicates && ItemAmount(model) == 1)
                key = WallAssetsConst.TradeRequestDontHaveDuplicatesDescription;
            else
                key = WallAssetsConst.TradeRequestCommonDescription;
            return Format(model, model.AssetsModel.GetText(key));
        }

        public string BuildErrorDescription(WallTradeRequestModel model)
        {
            string text = model.AssetsModel.GetText(WallAssetsConst.Error + model.TradeResult.ErrorCode);
            if (string.IsNullOrEmpty(text))
                text = model.AssetsModel.GetText(WallAssetsConst.TradeRequestErrorGeneralDescription);
            return Format(model, text);
        }

        /// <summary>Whether the player can send the asked item: an open request of another member, with the item to
        /// spare (a duplicate, for cards).</summary>
        public bool CanSend(WallTradeRequestModel model)
        {
            if (model.IsRequester || model.GetState() != WallInteractiveItemState.Active)
                return false;
            long amount = ItemAmount(model);
            return model.TradeRule == TradeRule.OnlyDuplicates ? amount > 1 : amount > 0;
        }

        private static long ItemAmount(WallTradeRequestModel model) => model.FeatureInfoModel?.ItemAmountModel?.Amount ?? 0;

        private static string Format(WallTradeRequestModel model, string text)
        {
            return (text ?? string.Empty)
                .FormatSenderName(model.UserModel.Name)
                .FormatRequesterName(model.Payload.RequesterUser.Name)
                .FormatItemName(model.FeatureInfoModel?.Title ?? string.Empty)
                .FormatItemAmount(ItemAmount(model));
        }
    }
}
