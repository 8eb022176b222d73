/*
 * Turns taps on the scene's "item_{0}" widgets into one UserActionResult per wait.
 * WaitForUserInput subscribes to the items once, replaces the pending TaskCompletionSource and
 * arms a ready flag. The first enabled tap resolves the task with that item's index in the array.
 * Cancelling the token, or starting a new wait while one is pending, resolves the old task with -1
 * instead.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.InputProcessor
{
    public class SlotoBossInputProcessor : IInputProcessor<SlotoBossSocialBonusStartModel, SlotoBossSocialBonusClickModel>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SlotoBossInputProcessor", null);
        
        /// <summary>
        /// Only the latest source receives results; an older one still pending is completed with -1
        /// when it is replaced.
        /// </summary>
        private TaskCompletionSource<UserActionResult> _taskCompletionSource;
        /// <summary>
        /// Guards against taps outside a wait and against a second tap before the next wait starts.
        /// </summary>
        private bool _readyForClick;
        /// <summary>
        /// Starts empty instead of null, so the first IsNullOrEmpty check runs the lookup.
        /// </summary>
        private WidgetNode[] _items = Array.Empty<WidgetNode>();

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, SlotoBossSocialBonusStartModel startModel,
            SlotoBossSocialBonusClickModel clickModel, CancellationToken token)
        {
            Log.Info("Waiting for user input", null);
            CreateItemsSubscriptions(resourceProvider);
            CreateTaskCompleteSource();
            // The registration is tied to this wait and disposed when its task completes, so a
            // later cancel does not touch a newer wait.
            var registration = token.Register(CancelUserResult);
            // Set only after the new source exists, so a tap cannot complete the previous task.
            _readyForClick = true;
            _taskCompletionSource.Task.ContinueWith(task => registration.Dispose(), TaskContinuationOptions.ExecuteSynchronously);
            return _taskCompletionSource.Task;
        }

        private void CreateItemsSubscriptions(IResourceProvider resourceProvider)
        {
            // Handlers are attached once; if the lookup finds no items, the lookup runs again on
            // the next wait.
            if (_items.IsNullOrEmpty())
            {
                Log.Info("Create items subscriptions", null);
                _items = resourceProvider.GetObjectById<AbstractNode>("game").GetAllChildByPattern<WidgetNode>("item_{0}").ToArray();
                _items.Each((item, index) => { item.TouchEvent += OnItemTouched; });
            }
        }
        
        private void CancelUserResult()
        {
            Log.Info("Cancellation token is requested", null);
            _readyForClick = false;
            // TrySetResult does nothing if the task already has a tap result, so a late cancel
            // cannot overwrite it.
            _taskCompletionSource.TrySetResult(new UserActionResult(-1));
        }

        private void CreateTaskCompleteSource()
        {
            if (_taskCompletionSource != null && !_taskCompletionSource.Task.IsCompleted)
            {
                _taskCompletionSource.TrySetResult(new UserActionResult(-1));
            }

            _taskCompletionSource = new TaskCompletionSource<UserActionResult>();
        }

        private void OnItemTouched(WidgetNode node, Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            // Only taps count; any other touch event is ignored.
            if (touchEvent is Monosyne.Events.TapEvent)
            {
                Log.Info($"Node " + node.Id  + " is touched", null);
                if (_readyForClick == false)
                {
                    Log.Info("Input processor is not ready for click.", null);
                    return;
                }

                if (node.Disabled)
                {
                    Log.Info($"Item " + node.Id + " is clicked but is not active.", null);
                    return;
                }

                // Cleared before the result is set, so any further tap is ignored until
                // WaitForUserInput runs again.
                _readyForClick = false;
                // The result is the node's position in _items, in the order the pattern lookup
                // returned them, not a number parsed from its id.
                var index = _items.IndexOf(node);
                var result = _taskCompletionSource.TrySetResult(new UserActionResult(index));
                if (result)
                {
                    Log.Info("Set UserResult successful for " + node.Id, null);
                }
                else
                {
                    Log.Info("Set UserResult aborted for " + node.Id, null);
                }
            }
        }
    }
}
