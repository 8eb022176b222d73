// Stand-in for the framework's gems balance presenter (BRITEVEX.Viper.Extensions.GemsBalance.Presenter): shows the
// player's gems balance in its view, and each change of it while the presenter lives. It is given the feature's
// controller (kept: the stand-in needs nothing of it).
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.Viper.Extensions.GemsBalance.View;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Viper.Extensions.GemsBalance.Presenter
{
    public class GemsBalancePresenter : PresenterBase
    {
        private readonly IGemsBalanceView _view;
        private readonly ISecondCurrencyBalanceService _balanceService;

        public GemsBalancePresenter(ControllerBase controller, IGemsBalanceView view, ISecondCurrencyBalanceService balanceService)
        {
            _view = view;
            _balanceService = balanceService;
        }

        protected override Task OnInitialize()
        {
            _balanceService.OnBalanceChanged += OnBalanceChanged;
            _view.SetBalance(_balanceService.GetCurrencyBalance(CurrencyId.Gems).ToString());
            return Task.CompletedTask;
        }

        private void OnBalanceChanged(double balance, CurrencyId currencyId, BalanceUpdateType type)
        {
            if (currencyId == CurrencyId.Gems)
                _view.SetBalance(balance.ToString());
        }

        protected override void OnDispose()
        {
            _balanceService.OnBalanceChanged -= OnBalanceChanged;
        }
    }
}
