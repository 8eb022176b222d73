/*
 * Runs three child presenters in turn and then completes: the intro, then the recompletion popup
 * only if the intro returns true, then the rewards only if the popup returns true. A false result
 * skips the later children through an already finished task, so Complete is still reached.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter;
using BRITEVEX.Viper;
using SF.Common;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.AlbumRecompletion.Recompletion
{
    internal class AlbumRecompletionPresenter : PresenterBase
    {
        protected override Task OnInitialize() => ShowRecompletionIntro()
                .Then(StartRecompletion)
                .Then(ShowRewards)
                .Then(Complete);

        protected override void OnDispose()
        {
        }

        private Task<bool> ShowRecompletionIntro() => AddChild<AlbumRecompletionIntroPresenter>().ObserveWithResult();

        private Task<bool> StartRecompletion(bool didProceed) => !didProceed? Task.FromResult(false) : AddChild<AlbumRecompletionPopupPresenter>().ObserveWithResult();

        /// <summary>
        /// The reward child's result is dropped; Unit only keeps the chain's types aligned.
        /// </summary>
        private Task<Unit> ShowRewards(bool recompleted) => !recompleted? Task.FromResult(Unit.Nothing) : AddChild<AlbumRecompletionRewardPresenter>().Observe().Select(() => Unit.Nothing, DisposeToken);
    }
}
