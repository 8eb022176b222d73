/*
 * Runs the promo countdown for the trophies promo view. On initialization it completes at once
 * when no promo is active. Otherwise it starts a child TimerPresenter whose container receives the
 * remaining time, a formatter and the promo view acting as the timer's view. When the child's
 * observed result arrives, the view is told the promo expired, the promo is deactivated in storage
 * and this presenter completes.
 */
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Trophies.Promotions.Interactor;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.Trophies.Promotions.Presenter
{
    public class TrophiesPromoPresenter : PresenterBase
    {
        private readonly ITrophiesPromoView _promoView;
        private readonly ITrophiesPromoInteractor _trophiesPromoInteractor;

        public TrophiesPromoPresenter(ITrophiesPromoView promoView,
            ITrophiesPromoInteractor trophiesPromoInteractor)
        {
            _promoView = promoView;
            _trophiesPromoInteractor = trophiesPromoInteractor;
        }

        protected override Task OnInitialize()
        {
            if (!_trophiesPromoInteractor.HasActivePromo)
            {
                Complete();
                return TaskUtils.CompletedTask;
            }
            AddChild<TimerPresenter>(TimerConfiguration).Observe().Then(OnComplete, DisposeToken,
                null);
            return TaskUtils.CompletedTask;
        }

        private void TimerConfiguration(ContainerBuilder b)
        {
            // TimeToEnd is read once, when the child container is configured, so the timer gets a
            // snapshot of the remaining time rather than a live value.
            var timerData = new TimerData(_trophiesPromoInteractor.TimeToEnd);
            var timeFormatter = new TrophiesTimeFormatter(_promoView.PluralTextResolver);
            b.RegisterInstance(timerData);
            b.RegisterInstance(timeFormatter)
                .As<ITimeFormatter>();
            // ExternallyOwned keeps the child scope from disposing the promo view, which this
            // presenter received from outside and still uses in OnComplete.
            b.RegisterInstance(_promoView)
                .As<ITimerView>()
                .ExternallyOwned();
        }

        private void OnComplete()
        {
            _promoView.PromoExpired();
            _trophiesPromoInteractor.DisablePromo();
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
