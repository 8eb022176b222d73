using System.Linq;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.DoorsGame.Presenter
{
    /// <summary>
    /// The doors game's progress strip: ten cabins with the board being played at slot 4, each showing its board's
    /// state (completed boards dimmed, milestone boards gold, the last board the grand prize) and the milestone coins
    /// it pays; slots with no board are hidden.
    /// </summary>
    public class DoorsGameProgressPresenter : PresenterBase<IDoorsGameProgressView>
    {
        private readonly DoorsGameSettings _settings;

        public DoorsGameProgressPresenter(PresenterParameters parameters, DoorsGameSettings settings)
            : base(parameters)
        {
            _settings = settings;
        }

        public void RefreshProgressCabins(PickGameBoardInfoModel boardInfoModel)
        {
            for (var index = 0; index < DoorsGameConstants.ProgressTotalCabinsAmount; index++)
            {
                var position = boardInfoModel.CurrentBoardPosition + index - DoorsGameConstants.ProgressCurrentCabinPosition;
                var board = boardInfoModel.Boards.FirstOrDefault(b => b.Id == position);
                if (board == null)
                {
                    View.HideProgressCabin(index);
                    continue;
                }

                View.SetProgressCabin(index, GetState(board, position < boardInfoModel.CurrentBoardPosition),
                    board.CoinsReward > 0 ? board.CoinsReward.ToCommaSeparatedString() : string.Empty);
            }

            if (_settings.IsCabinsAmountIndicationAvailable)
            {
                View.UpdateCabinsAmountIndication($"{boardInfoModel.CurrentBoardPosition}/{boardInfoModel.Boards.Length}");
            }
        }

        /// <summary>The board just completed (at slot 4) and the next one lose their labels before the strip moves on.</summary>
        public void CompleteCurrentProgressCabin(PickGameBoardInfoModel boardInfoModel)
        {
            View.HideCurrentMilestoneReward();
            View.PrepareProgresBeforeAnimation();
        }

        /// <summary>Once the train has arrived, the strip is set back and shows the new board at slot 4.</summary>
        public void ResetProgressForArrivedCabin(PickGameBoardInfoModel boardInfoModel)
        {
            View.ProgressReset();
            RefreshProgressCabins(boardInfoModel);
        }

        private static string GetState(PickGameBoardShortInfoModel board, bool isCompleted)
        {
            if (board.IsLastBoard)
            {
                return DoorsGameConstants.DefaultGrandPrizeProgressState;
            }

            if (board.CoinsReward > 0)
            {
                return isCompleted ? DoorsGameConstants.GoldDimmedProgressState : DoorsGameConstants.GoldActiveProgressState;
            }

            return isCompleted ? DoorsGameConstants.DefaultDimmedProgressState : DoorsGameConstants.DefaultActiveProgressState;
        }
    }
}
