/*
 * Runs the language selector flow. On initialize it starts the "multi_language" asset download and
 * the user language fetch together, waits for both, and shows the popup child with the fetched
 * languages and the trigger parameter. When the user changed language it saves the choice, asks
 * the client through the command proxy to switch language, and completes. Any failure in the chain
 * is logged, tracked through the event stream service and shown in an ErrorPresenter child, and
 * the presenter completes once that child closes.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Core.Utils;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.MultiLanguage.Interactor;
using BRITEVEX.MultiLanguage.Model;
using BRITEVEX.MultiLanguage.Service;
using BRITEVEX.Shared.Utils.Extensions;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.MultiLanguage.Presenter
{
    class LanguageSelectorRootPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LanguageSelectorRootPresenter));

        private readonly ILanguageInteractor _languageInteractor;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IMultilanguageEventStreamService _multilanguageEventStreamService;
        private readonly LanguageSelectorParam _languageSelectorParam;

        /// <summary>
        /// Set by GetUserLanguages and read by ShowLanguageSelectorPopup, which runs only after
        /// both start tasks have finished.
        /// </summary>
        private UserLanguages _availableLanguages;

        public LanguageSelectorRootPresenter(LanguageSelectorParam languageSelectorParam,
                                             ILanguageInteractor languageInteractor,
                                             IRemoteAssetsHandler assetsHandler,
                                             GenericCommandProxy commandProxy,
                                             IMultilanguageEventStreamService multilanguageEventStreamService)
        {
            _languageInteractor = languageInteractor;
            _assetsHandler = assetsHandler;
            _commandProxy = commandProxy;
            _multilanguageEventStreamService = multilanguageEventStreamService;
            _languageSelectorParam = languageSelectorParam;
        }

        protected override Task OnInitialize()
        {
            var assetsLoaded = LoadAssets();
            var getLanguages = GetUserLanguages();

            // Both tasks are started before anything waits on them, so the asset download and the
            // language request run at the same time. Select turns a successful WhenAll into true,
            // which ThenIf tests to choose between showing the popup and a Closed choice with no
            // language. Catch covers every step, so any fault ends in OnError.
            return Task.WhenAll(assetsLoaded, getLanguages)
                       .Select(() => true, DisposeToken)
                       .ThenIf(
                           loaded => loaded,
                           ShowLanguageSelectorPopup,
                           new UserChoice(LanguageSelectorResult.Closed, null),
                           DisposeToken)
                       .Then(SaveUserLanguage, DisposeToken)
                       .Then(ActionOnUserChoice, DisposeToken)
                       .Then(Complete, DisposeToken)
                       .Catch<Unit>(OnError, Unit.Nothing, DisposeToken);
        }

        private Task<Unit> LoadAssets()
        {
            return _assetsHandler.RequestAndWait("multi_language", DisposeToken)
                                 .Then(x =>
                                       {
                                           // A false asset result becomes an exception, so the
                                           // flow fails through OnError instead of showing a popup
                                           // without its assets.
                                           if (!x)
                                           {
                                               throw new Exception("Assets loading has failed! Tag:multi_language");
                                           }

                                           return Unit.Nothing;
                                       }, DisposeToken);
        }

        private Task<UserLanguages> GetUserLanguages()
        {
            // The assignment stores the languages in the field and also passes them on as the
            // task's value.
            return Observable.FromAsync(() => _languageInteractor.GetUserLanguages())
                             .Then(lang => _availableLanguages = lang, DisposeToken);
        }

        private Task<UserChoice> ShowLanguageSelectorPopup()
        {
            // The popup gets both the languages and the trigger parameter, and its result becomes
            // the UserChoice for the rest of the chain.
            return AddChild<LanguageSelectorPopupPresenter, UserLanguages, LanguageSelectorParam>(_availableLanguages, _languageSelectorParam)
                .ObserveWithResult();
        }

        private async Task<UserChoice> SaveUserLanguage(UserChoice userChoice)
        {
            // Only a LanguageChanged choice is saved; any other action passes through unchanged. A
            // failed save throws from the interactor, which sends the chain to OnError.
            if (userChoice.UserAction == LanguageSelectorResult.LanguageChanged)
            {
                await _languageInteractor.SaveUserLanguage(userChoice.Language);
            }

            return userChoice;
        }

        private async Task ActionOnUserChoice(UserChoice userChoice)
        {
            // The client language change is requested only after the save has succeeded, with the
            // chosen Language as its argument.
            if (userChoice.UserAction == LanguageSelectorResult.LanguageChanged)
            {
                await _commandProxy.Execute("BRITEVEX.MultiLanguage", "ChangeClientLanguage", userChoice.Language);
            }
        }

        private void OnError(Exception exception)
        {
            Log.Error($"Language onboarding flow failed!. Message: {exception.Message}");

            // The failure is reported to the event stream before the error popup is shown.
            _multilanguageEventStreamService.TrackLanguageSelectorFlowFailureEvent();

            // The presenter completes only after the error child has been observed to finish.
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
        }
    }
}
