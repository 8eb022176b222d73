/*
 * Drives the XP popup. OnInitialize starts two tasks side by side: one adds and initializes a
 * ClansMascotCharacterPresenter child for the clan, and the other creates the view through the UI
 * factory. It waits for both. It stops early if the presenter has completed meanwhile, if the view
 * is null, or if the shared sync popup context refuses to show. Otherwise it places the character,
 * wires the view's events, sets the texts and shows the popup modally. OnDispose disposes the view
 * and detaches the handlers.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Common.SyncViewContext;
using BRITEVEX.ClansMascot.ShowXPReceived.Context;
using BRITEVEX.ClansMascot.ShowXPReceived.View;
using XLog;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Presenter
{
    using Common.View.Presenter;

    public class MascotShowXpReceivedPopupPresenter : PresenterBase
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger("MascotShowXpReceivedPopupPresenter");

        private readonly IMascotSyncPopupContext _mascotSyncPopupContext;
        private readonly IMascotShowXpReceivedContext _xpReceivedContext;
        private readonly IUIFactory _uiFactory;
        private readonly IEventBusService _eventBus;

        private ClansMascotCharacterPresenter _characterPresenter;
        private MascotShowXpReceivedPopupView _popup;

        public MascotShowXpReceivedPopupPresenter(
            IMascotSyncPopupContext mascotSyncPopupContext,
            IMascotShowXpReceivedContext xpReceivedContext,
            IUIFactory uiFactory,
            IEventBusService eventBus)
        {
            _mascotSyncPopupContext = mascotSyncPopupContext;
            _xpReceivedContext = xpReceivedContext;
            _uiFactory = uiFactory;
            _eventBus = eventBus;
        }

        protected override async Task OnInitialize()
        {
            var addCharacterPresenterTask = AddAndInitCharacterPresenter();
            var createAndInitPopupViewTask = CreateAndInitPopupView();

            await Task.WhenAll(
                addCharacterPresenterTask,
                createAndInitPopupViewTask);

            // At this point _popup has not been assigned, so OnDispose would not see a view
            // created during the wait. The view is therefore disposed here directly.
            if (Completed)
            {
                createAndInitPopupViewTask.Result?.Dispose();
                return;
            }

            // Reading Result is non-blocking here because Task.WhenAll has already finished both
            // tasks.
            if (createAndInitPopupViewTask.Result == null)
            {
                Log.Info("Cannot create mascot XP popup. PopupView is null.");
                Complete();
                return;
            }

            _popup = createAndInitPopupViewTask.Result;

            // Waits, under DisposeToken, until the shared popup context allows showing. A false
            // result completes the presenter without showing anything.
            var canShow = await _mascotSyncPopupContext.WaitSyncedContextCanShow(DisposeToken);
            if (!canShow)
            {
                Log.Warn("View context is not ready to show, skipping popup.");
                Complete();
                return;
            }

            // Runs before ShowModal, so the character, handlers and texts are all in place when
            // the popup appears.
            PreparePopup();
            await _mascotSyncPopupContext.ViewContext.ShowModal(_popup, DisposeToken);

            // Guards against completing twice if the presenter already completed while the modal
            // was open.
            if (Completed)
            {
                return;
            }

            Complete();
        }

        private Task<MascotShowXpReceivedPopupView> CreateAndInitPopupView()
        {
            return _uiFactory
                .CreateAndInitializeAsync<MascotShowXpReceivedPopupView>(DisposeToken);
        }

        private async Task AddAndInitCharacterPresenter()
        {
            var characterParameters =
                new ClansMascotCharacterPresenter.Parameters(_xpReceivedContext.ClanId);

            _characterPresenter =
                AddChild<ClansMascotCharacterPresenter,
                    ClansMascotCharacterPresenter.Parameters>(characterParameters);
            await _characterPresenter.ObserveInitialize();
        }

        private void OnDoWinHandUpEvent()
        {
            // _characterPresenter is always set here, because this handler is wired only after
            // both startup tasks have finished.
            _characterPresenter.ShowMoodAnimation(MascotMoodType.WinHandUpAnim);
        }

        private void ClosePopup()
        {
            // Closes with Unit.Nothing as the popup's result, matching PopupV3<Unit>.
            _popup.DoClose(Unit.Nothing);
        }

        private void OnSeeInClanButtonClicked()
        {
            // Asks the Clans module to open the mascot items page, then closes this popup.
            _eventBus.PublishSimple(
                "BRITEVEX.Clans",
                "OpenMascotItemsPage");
            
            ClosePopup();
        }

        private void PreparePopup()
        {
            _characterPresenter.AddCharacterInHolder(_popup.MascotCharacterHolder);
            _popup.OnPopupTouch += ClosePopup;
            _popup.MascotDoWinHandUpEvent += OnDoWinHandUpEvent;
            _popup.ProgressButtonFullEvent += ClosePopup;
            _popup.OnSeeInClanButtonClicked += OnSeeInClanButtonClicked;

            _popup.SetTriggerText(_xpReceivedContext.Title);
            // The amount is formatted by ToCommaSeparatedString before display.
            _popup.SetEnergyPointsText(_xpReceivedContext.Amount.ToCommaSeparatedString());
        }

        protected override void OnDispose()
        {
            // _popup stays null when view creation failed or the presenter completed before the
            // view was assigned.
            if (_popup != null)
            {
                _popup.Dispose();
                _popup.OnPopupTouch -= ClosePopup;
                _popup.MascotDoWinHandUpEvent -= OnDoWinHandUpEvent;
                _popup.ProgressButtonFullEvent -= ClosePopup;
                _popup.OnSeeInClanButtonClicked -= OnSeeInClanButtonClicked;
            }
        }
    }
}
