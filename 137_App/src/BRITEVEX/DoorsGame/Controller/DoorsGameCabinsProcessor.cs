using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoorsGame.API;
using BRITEVEX.DoorsGame.Presenter;
using BRITEVEX.DoorsGame.View;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.Presenters.Presenter;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.DoorsGame.Controller
{
    /// <summary>
    /// Builds the doors game's train on its board popup: a cabin in each of the train's six slots for the boards around
    /// the one played (golden for a board that pays a milestone), the doors of the cabin being played with those already
    /// picked shown open, the cabin's art from the board's assets, and the move to the next cabin.
    /// </summary>
    public class DoorsGameCabinsProcessor
    {
        private const int TrainCabinsAmount = 6;

        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;

        private DoorsGamePopupView _popup;
        private DoorsGameTrainLayoutPresenter _trainLayoutPresenter;
        private CancellationToken _stopToken;

        public DoorsGameCabinsProcessor(IUIFactory uiFactory, IPresenterFactory presenterFactory, ICommandFactory commandFactory)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
        }

        public void WithParams(DoorsGamePopupView popup, CancellationToken stopToken)
        {
            _popup = popup;
            _stopToken = stopToken;
            _trainLayoutPresenter = _presenterFactory.Create<DoorsGameTrainLayoutPresenter, IDoorsGameTrainLayoutView>(popup);
        }

        /// <summary>The board's cabin becomes the first of the train, the train's cabins are laid out and the cabin is set.</summary>
        public Task SetInitialCabinsState(PickGameBoardInfoModel boardInfoModel)
        {
            boardInfoModel.SetCurrentActiveCabin(DoorsGameConstants.FirstActiveCabin);
            for (var trainPosition = 0; trainPosition < TrainCabinsAmount; trainPosition++)
            {
                var board = boardInfoModel.Boards.FirstOrDefault(b =>
                    b.Id == boardInfoModel.CurrentBoardPosition + trainPosition - boardInfoModel.CurrentActiveCabin);
                if (board == null)
                {
                    _trainLayoutPresenter.HideCabin(trainPosition);
                    continue;
                }

                _trainLayoutPresenter.SetCabin(_uiFactory.Create<TrainCabinView, MultiSceneResourceAttribute>(true, SkinIndex(board)), trainPosition);
            }

            return InitCabins(boardInfoModel);
        }

        /// <summary>The active cabin's doors (in its board's skin), the doors already picked shown open, and its art.</summary>
        public Task InitCabins(PickGameBoardInfoModel boardInfoModel)
        {
            var skin = SkinIndex(boardInfoModel.CurrentBoard);
            _trainLayoutPresenter.SetActiveCabin(boardInfoModel.CurrentActiveCabin, boardInfoModel.CurrentActiveCabinDoorsAmount);
            for (var door = 0; door < boardInfoModel.CurrentActiveCabinDoorsAmount; door++)
            {
                _trainLayoutPresenter.SetDoor(_uiFactory.Create<CabinDoorView, MultiSceneResourceAttribute>(true, skin),
                    _uiFactory.Create<CabinDoorFrameView, MultiSceneResourceAttribute>(true, skin), door);
            }

            foreach (var item in boardInfoModel.Items.Where(i => i.Type != PickGameItemType.Hidden))
            {
                _trainLayoutPresenter.SetDoorState(item.Position - 1, item.Type);
            }

            return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(
                DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(boardInfoModel), DoorsGameDynamicAssetsComposer.CabinAssets,
                _popup, DynamicAssetsCustomizationStrategy.AtLeastOne, _stopToken);
        }

        /// <summary>The train moves on to the active cabin (already advanced on the board).</summary>
        public void ShowTransitionAnimation(PickGameBoardInfoModel boardInfoModel)
        {
            _trainLayoutPresenter.ShowTransitionAnimation(boardInfoModel.CurrentActiveCabin);
        }

        private static int SkinIndex(PickGameBoardShortInfoModel board) =>
            board.CoinsReward > 0 ? DoorsGameConstants.GoldenCabinSkinIndex : DoorsGameConstants.DefaultCabinSkinIndex;
    }
}
