/*
 * Owns every reward pin on the board and passes updates on to the three presenters built for each
 * pin: one for its reward display, one for hit progress and one for its tooltip, all keyed by the
 * config pin id. UpdateRewardPins walks the pin models in order, maps each model id to a board pin
 * id through the data storage, and updates reward, progress and tooltip in that order. A
 * cancellation source that is cancelled on view disposal is passed to these updates and checked
 * between awaits, so a disposed board stops partway through. Ball collisions, wins, visibility and
 * tooltip toggles are passed on to the per-pin presenters in the same way.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Pachinko.View.Presenter.Tooltips;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;
using PachinkoGameSkuPin = BRITEVEX.Pachinko.View.Pins.PachinkoGameSkuPin;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Reels;
namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoRewardPinsPresenter : PresenterBase<IPachinkoPinsView>
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly Dictionary<int, IPachinkoRewardPinPresenter> _rewardPins;
        private readonly Dictionary<int, PachinkoProgressPinPresenter> _progressPins;
        private readonly Dictionary<int, PachinkoSkuPinTooltipPresenter> _pinTooltips;

        /// <summary>
        /// Cancelled and disposed in OnViewDispose; its token is handed to pin updates so they can
        /// stop early.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource;

        /// <summary>
        /// Must be set through SetDataStorage before UpdateRewardPins runs, because pin ids are
        /// resolved through it.
        /// </summary>
        private PachinkoDataStorage _dataStorage;

        public PachinkoRewardPinsPresenter(IPresenterFactory presenterFactory, PresenterParameters parameters) : base(parameters)
        {
            _presenterFactory = presenterFactory;
            _rewardPins = new Dictionary<int, IPachinkoRewardPinPresenter>();
            _progressPins = new Dictionary<int, PachinkoProgressPinPresenter>();
            _pinTooltips = new Dictionary<int, PachinkoSkuPinTooltipPresenter>();

            _disposeTokenSource = new CancellationTokenSource();
        }

        public void SetDataStorage(PachinkoDataStorage dataStorage)
        {
            _dataStorage = dataStorage;
        }

        public void AddSkuPin(PachinkoGameSkuPin pin, PachinkoPinDto pinDto)
        {
            pin.TransformModel.Position = new Monosyne.Vector2D(pinDto.x, pinDto.y);
            pin.TransformModel.Angle = pinDto.rotation;
            View.AddRewardPin(pin);
            
            // All three presenters are built over the same pin object; Dictionary.Add throws if
            // this id was already added by either Add method.
            _rewardPins.Add(pinDto.id, _presenterFactory.Create<PachinkoSkuPinItemPresenter, IPachinkoSkuPinView>(pin));
            _progressPins.Add(pinDto.id, _presenterFactory.Create<PachinkoProgressPinPresenter, IProgressPinView>(pin));
            _pinTooltips.Add(pinDto.id, _presenterFactory.Create<PachinkoSkuPinTooltipPresenter, IPachinkoPinTooltipView>(pin));
        }

        public void AddJackpotPin(PachinkoGameJackpotPin pin, PachinkoPinDto pinDto)
        {
            pin.TransformModel.Position = new Monosyne.Vector2D(pinDto.x, pinDto.y);
            pin.TransformModel.Angle = pinDto.rotation;
            View.AddRewardPin(pin);
            
            // Same as AddSkuPin except that the reward presenter is the jackpot one; the progress
            // and tooltip presenters are the same types.
            _rewardPins.Add(pinDto.id, _presenterFactory.Create<PachinkoJackpotPinItemPresenter, IPachinkoJackpotPinView>(pin));
            _progressPins.Add(pinDto.id, _presenterFactory.Create<PachinkoProgressPinPresenter, IProgressPinView>(pin));
            _pinTooltips.Add(pinDto.id, _presenterFactory.Create<PachinkoSkuPinTooltipPresenter, IPachinkoPinTooltipView>(pin));
        }

        public void BallCollision(int pinId)
        {
            // Pins not added here are skipped, so collisions with plain pins do nothing in this
            // presenter.
            if (_progressPins.ContainsKey(pinId))
            {
                _progressPins[pinId].BallCollision();
            }
            
            if (_pinTooltips.ContainsKey(pinId))
            {
                _pinTooltips[pinId].AddHit();
            }
        }

        protected override void OnViewDispose()
        {
            // Cancelling stops any running UpdateRewardPins loop at its next check after an await.
            _disposeTokenSource.Cancel();
            _disposeTokenSource.Dispose();
            base.OnViewDispose();
        }

        public void HideRewardsOnPins()
        {
            foreach (var presenter in _rewardPins.Values)
            {
                presenter.HideRewards();
            }
        }
        
        public async Task UpdateRewardPins(PachinkoRewardPinModel[] pinModels, PachinkoGameMode gameMode, 
            bool animate = false, int additionalJackpotBalls = 0)
        {
            foreach(var pinModel in pinModels)
            {
                // Each pin's update is awaited before the next pin begins.
                await UpdateRewardPin(pinModel, gameMode, animate, additionalJackpotBalls);

                if (_disposeTokenSource.IsCancellationRequested)
                {
                    return;
                }
            }
        }

        private async Task UpdateRewardPin(PachinkoRewardPinModel pinModel, PachinkoGameMode gameMode, 
            bool animate, int additionalJackpotBalls)
        {
            var pinId = _dataStorage.GetAssetPinId(pinModel.Id);

            // Throws KeyNotFoundException if the mapped id belongs to no pin added through
            // AddSkuPin or AddJackpotPin.
            await _rewardPins[pinId].UpdateRewards(pinModel, animate, _disposeTokenSource.Token, additionalJackpotBalls);
            
            // Checked after the await so that the progress and tooltip updates do not start once
            // the view is disposed.
            if (_disposeTokenSource.IsCancellationRequested)
            {
                return;
            }
            
            await  _progressPins[pinId].SetState(pinModel, _disposeTokenSource.Token);
            await _pinTooltips[pinId].SetModel(pinModel, gameMode);
        }

        public async Task WinAll()
        {
            // Progress pins are all switched to won synchronously first; the tooltips are then
            // awaited one by one.
            foreach (var progressPresenter in _progressPins.Values)
            {
                progressPresenter.SetWin();
            }
            
            foreach (var tooltipsPresenter in _pinTooltips.Values)
            {
                await tooltipsPresenter.SetWin();
            }
        }

        public void Hide()
        {
            foreach (var presenter in _rewardPins.Values)
            {
                presenter.HidePin();
            }
        }

        public void ShowPins()
        {
            foreach (var presenter in _rewardPins.Values)
            {
                presenter.ShowPin();
            }
        }

        public void DisableTooltips()
        {
            foreach (var presenter in _pinTooltips.Values)
            {
                presenter.DisableTooltip();
            }
        }
        
        public void EnableTooltips()
        {
            foreach (var presenter in _pinTooltips.Values)
            {
                presenter.EnableTooltip();
            }
        }
    }
}
