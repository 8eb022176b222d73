// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Threading.Tasks;
using BRITEVEX.AceMachine.Reel.Interactor;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.AceMachine.Reel.View.Factory;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Reel.Presenter
{
    /// <summary>
    /// Builds the reels when the game opens. The interactor gives the reel count, and the factory
    /// creates that many reel views as one disposable group. The game view receives the group, and
    /// then each reel is filled with its own items, the shared icon set and its index. Disposing
    /// the presenter disposes the whole group.
    /// </summary>
    class AceMachineReelsPresenter : PresenterBase
    {
        private readonly IAceMachineGameView _gameView;
        private readonly IAceMachineReelFactory _reelsFactory;
        private readonly IAceMachineReelsInteractor _reelsInteractor;
        private IAceMachineReelViews _reelViews;

        public AceMachineReelsPresenter(IAceMachineGameView gameView,
            IAceMachineReelFactory reelsFactory,
            IAceMachineReelsInteractor reelsInteractor)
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

            // Must run after the views exist and the game view holds them, because it reads
            // _reelViews.
            InitializeReels();

            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            // The check covers a dispose that comes before initialization or a second dispose.
            // Clearing the field makes a repeated dispose do nothing.
            if (_reelViews != null)
            {
                _reelViews.Dispose();
                _reelViews = null;
            }
        }

        private void InitializeReels()
        {
            // One icon lookup serves every reel, while each reel gets its own item list by index.
            var reelIcons = _reelsInteractor.GetReelIcons();
            for (var i = 0; i < _reelViews.ReelViews.Length; i++)
            {
                var reelView = _reelViews.ReelViews[i];
                var reelItems = _reelsInteractor.GetReelItems(i);
                reelView.InitializeView(reelItems, reelIcons, i);
            }
        }
    }

}
