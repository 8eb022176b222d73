/*
 * Waits for one player action on the coin-picking screen and reports it as a UserActionResult.
 * Each call looks up the buttons and the item_N coin widgets, disables coins already selected in
 * the table, and attaches one shared touch handler. It returns a task that either that handler or
 * cancellation completes. The first touch release detaches the handlers and yields either a button
 * code or the coin's index in the widget list. _inInfoScreen carries over between calls, so after
 * the info button only the close button is listened to on the next wait.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders
{
    public class RoyalFlipBonusInputProcessor : IInputProcessor<RoyalFlipBonusStartModel, RoyalFlipBonusClickModel>
    {
        #region Fields

        WidgetNode _closeButton;
        WidgetNode _infoButton;
        WidgetNode _soundButton;
        List<WidgetNode> _allCoins;
        private TaskCompletionSource<UserActionResult> _taskCompletionSource;

        /// <summary>
        /// We set it outside because we don't want to track init is on widget (start dto) or multiple click event
        /// </summary>
        private bool _inInfoScreen;

        #endregion

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            RoyalFlipBonusStartModel bonusStartModel, RoyalFlipBonusClickModel bonusClickModel, CancellationToken token)
        {
            var mainMc = resourceProvider.GetObjectById<Monosyne.Scene.V3.ControlNode>("main_mc");

            _closeButton = mainMc.BfSearch<WidgetNode>("btn_close");
            _infoButton = mainMc.BfSearch<WidgetNode>("btn_moreInfo");
            _soundButton = mainMc.BfSearch<WidgetNode>("btn_sound");
            // Coins are collected in item_0, item_1 order. Table item ids are used directly as
            // indexes into this list, so they must fall within its range.
            _allCoins = mainMc.GetAllChildByPattern<WidgetNode>("item_{0}", 0).ToList();

            DisableSelectedCoins(bonusStartModel.Table);

            SubscribeAll();

            // A fresh completion source is made per call. The handler reaches it through this
            // field, so only the latest wait can be completed.
            _taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // Cancelling detaches the handlers and completes the wait with id -1 as a touch, so
            // callers must treat -1 as "no coin".
            var cancellationToken = token.Register(() =>
            {
                UnSubscribeAll();
                _taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Touch));
            });

            // The continuation disposes the cancellation registration once a result arrives,
            // whichever path set it.
            return _taskCompletionSource.Task.ContinueWith(task =>
            {
                cancellationToken.Dispose();
                return task.Result;
            });
        }

        private void DisableSelectedCoins(RoyalFlipBonusTableModel table)
        {
            var selectedCoins = table.Items.Where(x => x.Selected).ToList();

            selectedCoins?.ForEach(item => _allCoins[item.Id].Disabled = true);
        }

        private void SubscribeAll()
        {
            if (_inInfoScreen)
            {
                _closeButton.TouchEvent += OnTouchEvent;
            }
            else
            {
                _allCoins.ForEach(item => item.TouchEvent += OnTouchEvent);
                _infoButton.TouchEvent += OnTouchEvent;
                _soundButton.TouchEvent += OnTouchEvent;
            }

        }

        /// <summary>
        /// Removes the handler from every widget, including ones not subscribed in the current
        /// mode. Removing an absent handler has no effect.
        /// </summary>
        private void UnSubscribeAll()
        {
            _allCoins.ForEach(item => item.TouchEvent -= OnTouchEvent);
            _infoButton.TouchEvent -= OnTouchEvent;
            _closeButton.TouchEvent -= OnTouchEvent;
            _soundButton.TouchEvent -= OnTouchEvent;
        }

        private void OnTouchEvent(WidgetNode selectedButton, AbstractTouchEvent touchEvent)
        {
            // Only the release of a touch counts. Other touch events leave the wait pending.
            if (!(touchEvent is UpEvent)) return;

            // Detaching first means later touches cannot try to complete the same wait again.
            UnSubscribeAll();

            _inInfoScreen = selectedButton.Id == "btn_moreInfo";

            switch (selectedButton.Id)
            {
                case "btn_moreInfo":
                    _taskCompletionSource.TrySetResult(new UserActionResult(userChoose: (int)ClosedButtonIds.MoreInfo, userActionType: UserActionType.Interact));
                    return;
                case "btn_close":
                    _taskCompletionSource.TrySetResult(new UserActionResult(userChoose: (int)ClosedButtonIds.Close, userActionType: UserActionType.Interact));
                    return;
                case "btn_sound":
                    _taskCompletionSource.TrySetResult(new UserActionResult(userChoose: (int)ClosedButtonIds.Sound, userActionType: UserActionType.Interact));
                    return;
            }

            // Any other widget is taken to be a coin, and its position in _allCoins is reported as
            // the choice.
            var itemIndex = _allCoins.IndexOf(selectedButton);

            _taskCompletionSource.TrySetResult(new UserActionResult(userChoose: itemIndex, userActionType: UserActionType.Touch));
        }
    }
}
