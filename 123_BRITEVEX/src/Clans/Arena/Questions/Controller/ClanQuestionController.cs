/*
 * Shows a scrollable popup of clan questions and answers inside a container supplied by the
 * caller. OnStart first waits for the popup's remote assets behind an overlay. It then builds the
 * popup and its presenter, loads the question list from the dynamic assets service, hands that
 * list to the presenter, and only then attaches the popup to the container. After each await an
 * IsControllerAlive check stops further work if the controller was stopped meanwhile. OnStop
 * cancels the caller's token source, then detaches and disposes the popup.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Questions.Model;
using BRITEVEX.Clans.Arena.Questions.View;
using BRITEVEX.Clans.Arena.Questions.View.Interface;
using BRITEVEX.Clans.Arena.Questions.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.Questions.Controller
{
    public class ClanQuestionController : UIControllerWithResultBase
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly string _assetsId;
        private ClanQuestionPopup _popup;
        private ClanQuestionPresenter _presenter;
        private ContainerNode _contentHolder;
        /// <summary>
        /// Comes from the caller through the parameters; this controller only cancels it in OnStop
        /// and then drops the reference.
        /// </summary>
        private CancellationTokenSource _externalTokenSource;
        
        private Logger Log => LogManager.Default.GetLogger(nameof(ClanQuestionController));

        public ClanQuestionController(
            ClanQuestionsControllerParameters parameters,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory,
            IClanConfig clanConfig,
            IDynamicAssetsService dynamicAssetsService,
            OpenOopsPopupCommand openOopsPopupCommand
        ) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _openOopsPopupCommand = openOopsPopupCommand;
            _assetsId = clanConfig.ClansAssetsId;
            _contentHolder = parameters.ContentHolder;
            _externalTokenSource = parameters.TokenSource;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Returns void, so it cannot be awaited; the alive checks after each await are what stop
        /// work once the controller has been stopped.
        /// </summary>
        protected override async void OnStart()
        {
            // Returns here when the assets failed, in which case LoadPopupResource has already
            // shown the error popup and completed. It also returns when the controller stopped
            // during the download.
            if (!await LoadPopupResource() || !IsControllerAlive)
            {
                return;
            }
            await InitPopup();

            if (!IsControllerAlive || _popup == null)
            {
                return;
            }
            
            // Without a content holder the popup is built but never placed in a container.
            _contentHolder?.AddChild(_popup);
        }

        private async Task<bool> LoadPopupResource()
        {
            bool isAssetsAvailable;
            using (OverlayFactory.Show(ViewContext))
            {
                isAssetsAvailable = await _assetsHandler.RequestAndWait("clan_questions_popup", StopToken, ViewContext, OverlayFactory);
            }

            // The error path runs only while the controller is alive, so a download cut short by
            // stopping neither logs nor opens the error popup. Completing with Unit.Nothing sets
            // the controller's result.
            if (!isAssetsAvailable && IsControllerAlive)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api,
                    "Clan questions popup assets weren't loaded.");
                await _openOopsPopupCommand.Execute(this);
                Complete(Unit.Nothing);
            }
            return isAssetsAvailable;
        }
        
        private async Task InitPopup()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                _popup = await UIFactory.CreateAndInitializeAsync<ClanQuestionPopup>(StopToken);

                if (!IsControllerAlive || _popup == null)
                {
                    _popup?.Dispose();
                    return;
                }
                
                // The presenter's constructor measures an item and builds the scroll table, so the
                // table exists before questions are set.
                _presenter = _presenterFactory.Create<ClanQuestionPresenter,
                    IClanQuestionPopup>(_popup);

                var questions = await GetQuestion();

                if (!IsControllerAlive)
                {
                    return;
                }
                
                _presenter.SetQuestionText(questions);
            }
        }

        private async Task<ClanQuestionModel[]> GetQuestion()
        {
            var assetData = await _dynamicAssetsService.GetObjectAssetWithCache<ClanQuestions>(_assetsId, 
                "questions");

            if (!IsControllerAlive)
            {
                return new ClanQuestionModel[0];
            }

            // Missing asset data or a missing items array yields an empty array rather than an
            // exception, which leaves the table with no rows.
            if (assetData?.items == null)
            {
                Log.Error("Questions didn't are loaded.");
                return new ClanQuestionModel[0];
            }
            // Items are sorted by orderId and then numbered by their sorted position, so orderIds
            // 7, 2, 5 become PositionIds 2, 0, 1.
            var orderedContent = assetData.items.OrderBy(item => item.orderId).ToArray();
            var result = new System.Collections.Generic.List<ClanQuestionModel>(orderedContent.Length);
            orderedContent.Each((question ,index) =>
            {
                result.Add(new ClanQuestionModel(question.question, question.answer, index));
            });

            return result.ToArray();
        }

        protected override void OnStop()
        {
            CancelExternalTokenSource();
            
            // Detaches the popup with Drop mode before disposing it, then clears the references so
            // a repeated stop has nothing left to act on.
            _contentHolder?.RemoveChild(_popup, Monosyne.Components.ComponentRemoveMode.Drop);
            _popup.DisposeIfNotNull();
            _popup = null;
            _contentHolder = null;
            _externalTokenSource = null;
        }

        private void CancelExternalTokenSource()
        {
            try
            {
                // Cancel throws ObjectDisposedException if the caller has already disposed its
                // token source; that case is ignored.
                _externalTokenSource?.Cancel();
            }
            catch (System.ObjectDisposedException) {}
        }

        protected override void OnDispose()
        {
            Complete(Unit.Nothing);
        }
    }
}
