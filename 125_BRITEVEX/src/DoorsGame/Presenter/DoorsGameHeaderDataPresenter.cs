/*
 * Fills the header with the coin reward and extra pick count from a PickGameBoardInfoModel, and
 * re-raises the view's info-button click as InfoButtonClicked. Both setters are public, so a
 * caller can update one value without passing the whole model.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGameHeaderDataPresenter : PresenterBase<IDoorsGameHeaderDataView>
    {
        public event Action InfoButtonClicked = delegate { };

        public DoorsGameHeaderDataPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.InfoButtonClicked += () => InfoButtonClicked();
        }

        public void SetHeaderData(PickGameBoardInfoModel boardInfoModel)
        {
            SetCoinsAmount(boardInfoModel.CoinsRewardAmount);
            SetExtraTicketsCount(boardInfoModel.ExtraPicksAmount);
        }

        public void SetCoinsAmount(double coinsAmount)
        {
            // Only positive amounts are formatted with ToCommaSeparatedString; an amount of zero
            // or below sends string.Empty.
            string coinsAmountString = coinsAmount > 0 ? coinsAmount.ToCommaSeparatedString() : string.Empty;
            View.SetCoinsAmount(coinsAmountString);
        }

        public void SetExtraTicketsCount(int extraPicksAmount)
        {
            View.SetExtraTicketsCount(extraPicksAmount.ToString());
        }
    }
}
