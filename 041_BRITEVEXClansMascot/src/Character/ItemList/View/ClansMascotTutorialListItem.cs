/*
 * Drives the tutorial overlay for one mascot list item as a series of awaited steps. Each step
 * raises the item's views by the fade node's draw order, shows a tooltip, and waits for a touch
 * hook to be cancelled, a Try-it click or a timer. WithView must be called before any step, since
 * every step uses the view. The first and second steps disable basic clicks and only the end of
 * the third re-enables them. The second step installs a touch filter that the third step or
 * Dispose removes. Hooks and the filter live in fields so that Dispose can release whatever a step
 * left active.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Arena;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Contracts.Common;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
    public class ClansMascotTutorialListItem : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotTutorialListItem));
        /// <summary>
        /// Pause at the start of the third step, before the buy tooltip and its touch hook appear.
        /// </summary>
        private const int TutorialThirdStepTimeMs = 2000;

        private ClansMascotListItem _view;

        private readonly ITouchHookBuilder _touchHookBuilder;
        private readonly RectangularTouchFilter.Factory _rectangularTouchFilterFactory;
        private readonly Navigator _navigator;
        private readonly Monosyne.Game _game;

        private RectangularTouchFilter _rectangularTouchFilter;
        private ITouchHook _touchHookTutorialThirdStep;
        private ITouchHook _touchHookTutorialFirstStep;
        /// <summary>
        /// Created once per instance and completed only by TryItButtonClicked, so after the first
        /// click any later ShowSecondTutorialStep call finishes at once.
        /// </summary>
        private readonly TaskCompletionSource _secondStepCompletionSource;

        /// <summary>
        /// Set to false by the first or second step until the third step runs to its end. A step
        /// that returns on a cancelled token leaves it false.
        /// </summary>
        public bool IsBasicClickEnabled { get; private set; } = true;

        public ClansMascotTutorialListItem(ITouchHookBuilder touchHookBuilder, RectangularTouchFilter.Factory rectangularTouchFilterFactory, Navigator navigator, Monosyne.Game game)
        {
            _touchHookBuilder = touchHookBuilder;
            _rectangularTouchFilterFactory = rectangularTouchFilterFactory;
            _navigator = navigator;
            _game = game;
            
            _secondStepCompletionSource = new TaskCompletionSource();
        }

        public ClansMascotTutorialListItem WithView(ClansMascotListItem view)
        {
            _view = view;
            return this;
        }

        public async Task ShowFirstTutorialStep(CancellationToken disposeToken)
        {
            Log.Info($"Started {nameof(ShowFirstTutorialStep)}.");

            IsBasicClickEnabled = false;
            
            _view.ShowTutorialFadeNode();

            // Adds the fade node's draw order to each view's current value rather than assigning
            // it. No step subtracts it, so every step that does this shifts the views further.
            _view.Views.Each(it => it.DrawOrder += _view.TutorialFadeNodeDrawOrder);
            _view.BasicTooltip_ShowTooltip();
            _view.DownExtendItem();

            _touchHookTutorialFirstStep = _touchHookBuilder.Build("ClansMascotListItem.TryItTutorialFirstStep");
            _touchHookTutorialFirstStep.Add();

            // Completes when the hook raises Canceled. The second delegate unsubscribes and
            // disposes the hook, so afterwards the field refers to a disposed hook.
            await TaskUtils.FromEvent(
                h => _touchHookTutorialFirstStep.Canceled += h,
                h =>
                {
                    _touchHookTutorialFirstStep.Canceled -= h;
                    _touchHookTutorialFirstStep.Dispose();
                });

            // On disposal the tooltip, fade node and click flag are left as they are; Dispose only
            // releases hooks and the filter.
            if (disposeToken.IsCancellationRequested)
            {
                return;
            }
            
            _view.BasicTooltip_HideTooltip();
            Log.Info($"Finished {nameof(ShowFirstTutorialStep)}.");
        }

        public async Task ShowBoughtTutorialStep(CancellationToken disposeToken)
        {
            Log.Info($"Started {nameof(ShowBoughtTutorialStep)}.");
            
            // Views are raised by the fade draw order as it stands before the reset to 0 that
            // follows.
            _view.Views.Each(it => it.DrawOrder += _view.TutorialFadeNodeDrawOrder);
            _view.ShowTutorialFadeNode();
            _view.TutorialFadeNodeDrawOrder = 0;
            
            // Reuses the first-step hook field, so Dispose releases this hook through that same
            // field.
            _touchHookTutorialFirstStep = _touchHookBuilder.Build("ClansMascotListItem.ShowBoughtTutorialTooltip");
            _touchHookTutorialFirstStep.Add();
            
            _view.ExtendedTooltip_ShowTooltip();
            
            await TaskUtils.FromEvent(
                h => _touchHookTutorialFirstStep.Canceled += h,
                h =>
                {
                    _touchHookTutorialFirstStep.Canceled -= h;
                    _touchHookTutorialFirstStep.Dispose();
                });
            
            if (disposeToken.IsCancellationRequested)
            {
                return;
            }
            
            _view.HideTutorialFadeNode();
            _view.ExtendedTooltip_HideTooltip();
            Log.Info($"Finished {nameof(ShowBoughtTutorialStep)}.");
        }

        /// <summary>
        /// Takes no token and waits only on the completion source. If TryItButtonClicked is never
        /// called, this task never completes, even after Dispose.
        /// </summary>
        public async Task ShowSecondTutorialStep()
        {
            Log.Info($"Started {nameof(ShowSecondTutorialStep)}.");

            IsBasicClickEnabled = false;
            
            _view.ShowTutorialFadeNode();

            _view.Views.Each(it => it.DrawOrder += _view.TutorialFadeNodeDrawOrder);

            // The filter is built around the Try-it button and attached to the navigator root. It
            // stays there until the third step or Dispose removes it.
            _rectangularTouchFilter = _rectangularTouchFilterFactory(
                RectangularTouchFilter.Mode.Allow,
                "ClansMascotListItem.TouchFilter",
                ExclusivityState.Allowed,
                _view.TryItButton
            );
            
            _navigator.Root.EventFilters.Add(_rectangularTouchFilter);
 
            _view.DownBasicItem();

            _view.UpExtendItem();

            _view.TryItTooltip_ShowTooltip();
            
            await _secondStepCompletionSource.Task;

            Log.Info($"Finished {nameof(ShowSecondTutorialStep)}.");
        }

        public async Task ShowThirdTutorialStep(CancellationToken disposeToken)
        {
            Log.Info($"Started {nameof(ShowThirdTutorialStep)}.");

            _view.TutorialFadeNodeDrawOrder = 0;

            _view.TryItTooltip_HideTooltip();

            // Waits TutorialThirdStepTimeMs (2000 ms), timed on the game's frame pulse. The check
            // that follows skips the rest if the item was disposed meanwhile.
            await GameTimer.Wait(TutorialThirdStepTimeMs, _game.FramePulse);

            if (disposeToken.IsCancellationRequested)
            {
                return;
            }
            
            // Null when the second step never ran. The field is not cleared after removal, so
            // Dispose removes the same filter again.
            if (_rectangularTouchFilter != null)
            {
                _navigator.Root.EventFilters.Remove(_rectangularTouchFilter);   
            }
            
            _view.BuyTooltip_ShowTooltip();
            _view.BasicTooltip_HideTooltip();
            
            // Places the fade one below the try-on draw order, for example 9 when
            // ClothesTryItDrawOrder is 10.
            _view.TutorialFadeNodeDrawOrder = _view.ClothesTryItDrawOrder - 1;
            _view.DownBasicItem();
            
            _view.BuyTooltip_ShowTooltip();

            _touchHookTutorialThirdStep = _touchHookBuilder.Build("ClansMascotListItem.TryItTutorialLastStep");
            _touchHookTutorialThirdStep.Add();
            
            await TaskUtils.FromEvent(
                h => _touchHookTutorialThirdStep.Canceled += h,
                h =>
                {
                    _touchHookTutorialThirdStep.Canceled -= h;
                    _touchHookTutorialThirdStep.Dispose();
                });

            if (disposeToken.IsCancellationRequested)
            {
                return;
            }
            
            _view.HideTutorialFadeNode();
            _view.BuyTooltip_HideTooltip();
            // Only a third step that gets this far restores basic clicks.
            IsBasicClickEnabled = true;
            
            Log.Info($"Finished {nameof(ShowThirdTutorialStep)}.");
        }

        /// <summary>
        /// TrySetResult ignores repeated clicks, so only the first call has an effect.
        /// </summary>
        public void TryItButtonClicked()
        {
            _secondStepCompletionSource.TrySetResult();
        }

        /// <summary>
        /// The null-conditional calls cover hooks whose steps never ran. The second-step completion
        /// source is not completed here.
        /// </summary>
        public void Dispose()
        {
            _touchHookTutorialFirstStep?.Dispose();
            _touchHookTutorialThirdStep?.Dispose();

            if (_rectangularTouchFilter != null)
            {
                _navigator.Root.EventFilters.Remove(_rectangularTouchFilter);   
            }
        }
    }
}
