/*
 * Runs the onboarding flow: it loads the "multi_language_onboarding" assets, shows the onboarding
 * popup child, then opens the language selector with the "MultilanguageOnboarding" trigger source
 * and completes. The chain is started through the thread environment's MarshalAsync. OnInitialize
 * returns a completed task at once, so initialization does not wait for the flow. A failure at any
 * step is logged, and the presenter completes without showing an error popup.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using Monosyne.Threading;
using SF.Common;
using BRITEVEX.MultiLanguage.Command;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Viper;

namespace BRITEVEX.MultiLanguage.Presenter.Onboarding
{
    class MultilanguageOnboardingRootPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MultilanguageOnboardingRootPresenter));

        /// <summary>
        /// Trigger source handed to the language selector when onboarding opens it.
        /// </summary>
        private const string MultilanguageOnboardingSource = "MultilanguageOnboarding";

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOpenLanguageSelectorCommand _openLanguageSelectorCommand;
        private readonly IThreadEnvironment _threadEnvironment;

        public MultilanguageOnboardingRootPresenter(
            IRemoteAssetsHandler assetsHandler,
            IOpenLanguageSelectorCommand openLanguageSelectorCommand,
            IThreadEnvironment threadEnvironment)
        {
            _assetsHandler = assetsHandler;
            _openLanguageSelectorCommand = openLanguageSelectorCommand;
            _threadEnvironment = threadEnvironment;
        }

        protected override Task OnInitialize()
        {
            // Each step runs only after the one before it succeeds, and the final Catch covers the
            // whole chain.
            _threadEnvironment.MarshalAsync(
                () =>
                    Observable.FromAsync(LoadAssets)
                              .Then(ShowOnboarding, DisposeToken)
                              .Then(ShowLanguageSelector, DisposeToken)
                              .Then(Complete, DisposeToken)
                              .Catch<Unit>(OnError, DisposeToken));

            return Task.CompletedTask;
        }

        private Task<Unit> ShowOnboarding()
        {
            return AddChild<MultilanguageOnboardingPopupPresenter>()
                .ObserveWithResult();
        }

        private async Task<Unit> ShowLanguageSelector()
        {
            // The selector command's task is awaited before Unit is returned, so Complete follows
            // it.
            await _openLanguageSelectorCommand.Execute(MultilanguageOnboardingSource);
            return Unit.Nothing;
        }

        private Task<Unit> LoadAssets()
        {
            return _assetsHandler.RequestAndWait("multi_language_onboarding", DisposeToken)
                                 .Then(
                                     x =>
                                     {
                                         // A false asset result becomes an exception, so the chain
                                         // skips the popup and goes to OnError.
                                         if (!x)
                                         {
                                             throw new Exception("Assets loading has failed! Tag: multi_language_onboarding");
                                         }

                                         return Unit.Nothing;
                                     }, DisposeToken);
        }

        private Task<Unit> OnError(Exception ex)
        {
            Log.Error($"Language onboarding flow failed!. Message: {ex.Message}");
            // Completing here lets whatever awaits this presenter go on even though the flow
            // failed.
            Complete();

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }
    }
}
