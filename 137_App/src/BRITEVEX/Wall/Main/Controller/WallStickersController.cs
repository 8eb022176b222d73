// The wall popup's sticker panel: when the wall's stickers are on, shows the stickers of the wall's main asset and
// tells the sticker the player picks.
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Config;
using BRITEVEX.Wall.Main.Presenter.Stickers;
using BRITEVEX.Wall.Main.UI.Contract;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallStickersController : ControllerBase
    {
        private readonly IWallStickersView _view;
        private readonly IWallStickersConfigProvider _configProvider;
        private readonly IPresenterFactory _presenterFactory;
        private WallStickersPresenter _presenter;

        public event Action<string> StickerSelected = delegate { };

        public WallStickersController(IWallStickersView view, IWallStickersConfigProvider configProvider, IPresenterFactory presenterFactory)
        {
            _view = view;
            _configProvider = configProvider;
            _presenterFactory = presenterFactory;
        }

        protected override async void OnStart()
        {
            await ShowStickers();
        }

        private async Task ShowStickers()
        {
            if (!_configProvider.IsStickersEnabled)
                return;

            var stickers = await _configProvider.GetAvailableStickersAssetsIds();
            if (!IsControllerAlive || stickers.Length == 0)
                return;

            _presenter = _presenterFactory.CreateWithParam<WallStickersPresenter, IWallStickersView, WallStickersPresenterParameters>(
                _view, new WallStickersPresenterParameters(stickers, StopToken));
            _presenter.StickerSelected += OnStickerSelected;
        }

        private void OnStickerSelected(string stickerAssetId) => StickerSelected(stickerAssetId);

        public void HidePanel()
        {
            _presenter?.HidePanel();
        }

        protected override void OnStop()
        {
            if (_presenter != null)
                _presenter.StickerSelected -= OnStickerSelected;
        }
    }
}
