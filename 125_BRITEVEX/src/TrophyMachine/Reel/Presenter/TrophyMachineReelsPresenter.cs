/*
 * Builds and prepares the reel views. It asks the interactor for the reel count, has the factory
 * create that many views, hands them to the game view, then fills each reel with its item list and
 * the shared icon set. This presenter owns the created set and disposes it in OnDispose.
 */
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Reel.Interactor;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.TrophyMachine.Reel.View;
using BRITEVEX.TrophyMachine.Reel.View.Factory;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Reel.Presenter
{
    class TrophyMachineReelsPresenter : PresenterBase
    {
        private readonly ITrophyMachineGameView _gameView;
        private readonly ITrophyMachineReelFactory _reelsFactory;
        private readonly IMachineReelsInteractor _reelsInteractor;
        private ITrophyMachineReelViews _reelViews;

        public TrophyMachineReelsPresenter(ITrophyMachineGameView gameView,
            ITrophyMachineReelFactory reelsFactory,
            IMachineReelsInteractor reelsInteractor)
        {
            _gameView = gameView;
            _reelsFactory = reelsFactory;
            _reelsInteractor = reelsInteractor;
        }

        protected override Task OnInitialize()
        {
            var reelsCount = _reelsInteractor.GetReelsCount();
            _reelViews = _reelsFactory.CreateReels(reelsCount);
            _gameView.InitializeReels(_reelViews.ReelViews);

            InitializeReels();

            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // The null check lets OnDispose run before OnInitialize, or a second time, without
            // touching a set that was never created or is already disposed.
            if (_reelViews != null)
            {
                _reelViews.Dispose();
                _reelViews = null;
            }
        }

        private void InitializeReels()
        {
            var reelIcons = _reelsInteractor.GetReelIcons();
            // Reel i receives GetReelItems(i) and its own index i, which the view later uses to
            // map win lines to its slots. All reels receive the same icon dictionary.
            for (var i = 0; i < _reelViews.ReelViews.Length; i++)
            {
                var reelView = _reelViews.ReelViews[i];
                var reelItems = _reelsInteractor.GetReelItems(i);
                reelView.InitializeView(reelItems, reelIcons, i);
            }
        }
    }

}
