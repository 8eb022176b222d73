/*
 * Base for onboarding steps: each subclass chooses a presenter type T, a data type T1, a priority
 * and an availability test. Execute fetches T1 from the current popup and stamps it with the
 * sequencing flag. It then adds T as a child of the given presenter with that data and returns the
 * child's bool result task.
 */
using System.Threading.Tasks;
using Facebook.Common;
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common
{
    internal abstract class OnboardingStep<T, T1> : IOnboardingStep
        where T : PresenterBase<bool>
        where T1 : class, ISlotoCardsPopupAdditionalData
    {
        [NotNull]
        protected readonly ISlotoCardsCurrentPopupProvider CurrentPopupProvider;

        protected T1 Data;

        public abstract int Priority { get; }

        public abstract Task<bool> IsAvailable();

        protected OnboardingStep([NotNull] ISlotoCardsCurrentPopupProvider currentPopupProvider)
        {
            CurrentPopupProvider = currentPopupProvider;
        }

        /// <inheritdoc />
        public Task<bool> Execute([NotNull] IExplicitPresenter basePresenter, bool isSequenced)
        {
            Data = CurrentPopupProvider.GetPopupAdditionalData<T1>();

            // When there is no T1 data, the flag is skipped and null is still passed to AddChild.
            if (Data != null)
            {
                Data.IsSequenced = isSequenced;
            }
            
            var newToken = basePresenter.AddChild<T, T1>(Data);

            return newToken.ObserveWithResult();
        }
    }
}
