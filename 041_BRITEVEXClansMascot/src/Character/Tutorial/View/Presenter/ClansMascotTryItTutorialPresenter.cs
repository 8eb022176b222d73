/*
 * Runs the try-it tutorial over the mascot item list. The constructor finds the first item in the
 * Complete state and the first in the Extend state. With no Complete item the presenter finishes
 * at once; with an Extend item the tutorial opens on that item's bought tooltip, otherwise on the
 * try-it first step. Both paths lift the main holder to the top draw order and await the list
 * view's steps in turn, moving the mascot holder into the view's fade node and back. They end by
 * starting the chosen item's buy button timer, restoring the draw order and posting the completed
 * step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.Viper;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter {
    internal class ClansMascotTryItTutorialPresenter : PresenterBase {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotTryItTutorialPresenter));
        private readonly IMascotItemTabTutorialInteractor _tutorialInteractor;
        private readonly ContainerNode _itemsListHolder;
        private readonly IClansMascotItemsListView _itemsListView;
        private readonly int _completedItemIndex;
        private readonly int _extendItemIndex;
        private readonly AbstractNode _mainHolder;
        private readonly int _mainHolderDrawOrder;
        private readonly ClansMascotScrollItemModel[] _itemModels;

        public ClansMascotTryItTutorialPresenter(ClansMascotItemPageTutorialPresenter.Parameter parameter,
                                                 IMascotItemTabTutorialInteractor tutorialInteractor) {
            _tutorialInteractor = tutorialInteractor;
            _itemsListHolder = parameter.ItemsListHolder;
            _itemsListView = parameter.ItemsListView;
            _itemModels = parameter.ItemModels;
            // The parent of the given main holder is the node whose draw order is raised and
            // restored; its starting value is kept for TryItTutorialFinished and OnDispose.
            _mainHolder = parameter.MainHolder.Parent;
            _mainHolderDrawOrder = _mainHolder.DrawOrder;
            _completedItemIndex = GetItemIndex(parameter.ItemModels, ClanMascotItemScrollState.Complete);
            _extendItemIndex = GetItemIndex(parameter.ItemModels, ClanMascotItemScrollState.Extend);
        }

        /// <summary>
        /// Returns the Index of the first model in the requested state, or -1 when there is none,
        /// and that value later indexes _itemModels directly. For example, if the first Complete
        /// model has Index 3, _completedItemIndex is 3 and _itemModels[3] is shown.
        /// </summary>
        private int GetItemIndex(ClansMascotScrollItemModel[] itemModels, ClanMascotItemScrollState modelState) {
            foreach (var itemModel in itemModels)
                if (itemModel.ItemState == modelState)
                    return itemModel.Index;
            return -1;
        }
        private bool CanShowTryItTooltips => _completedItemIndex >= 0;
        private bool CanShowExtendTooltip => _extendItemIndex >= 0;
        /// <summary>
        /// The mascot and the draw order are restored and the step is posted before Complete ends
        /// the presenter.
        /// </summary>
        private void TryItTutorialFinished(ClansMascotScrollItemModel itemModel) {
            itemModel.StartBuyButtonTimer();
            ReturnMascotToMainPopup();
            _mainHolder.DrawOrder = _mainHolderDrawOrder;
            _tutorialInteractor.PostStepCompleted();
            Log.Info("TryIt tutorial is finished.");
            Complete();
        }
        protected override Task OnInitialize() {
            if (!CanShowTryItTooltips) {
                Log.Info("_canShowTryItOnFirstItem is false. List of item isn't ready for try it tutorial.");
                Complete();
                return Task.CompletedTask;
            }
            // RunTutorialSteps is started without being awaited, so initialization returns at once
            // while the steps keep running until they complete the presenter.
            if (CanShowExtendTooltip)
                RunTutorialSteps(ShowBoughtTutorialTooltip);
            else
                RunTutorialSteps(ShowTryItTutorialFistStep);
            return Task.CompletedTask;
        }
        /// <summary>
        /// Any exception from a step ends the tutorial: it is logged at info level and the
        /// presenter is completed unless it already is, so it never completes twice.
        /// </summary>
        private async Task RunTutorialSteps(Func<Task> steps) {
            try {
                await steps();
            } catch (Exception e) {
                Log.Info("TryIt tutorial stopped: " + e);
                if (!Completed)
                    Complete();
            }
        }
        private async Task ShowBoughtTutorialTooltip() {
            // int.MaxValue draws the main holder above its siblings while the tooltip is shown.
            _mainHolder.DrawOrder = int.MaxValue;
            var _extendedItemModel = _itemModels[_extendItemIndex];
            await _itemsListView.ShowTryItBoughtTutorialFirstStep(DisposeToken, _extendedItemModel, MoveMascotAction);
            // Each step checks Completed after its await and stops if the presenter was finished
            // in the meantime.
            if (Completed)
                return;
            // The mascot is returned before the second step, which is handed MoveMascotAction
            // again.
            ReturnMascotToMainPopup();
            await ShowTryItTutorialSecondStep();
        }
        /// <summary>
        /// Passed to the view, which calls it with its fade node; the move is put off to the next
        /// frame through the game rather than run inside the callback.
        /// </summary>
        private Action<ContainerNode> MoveMascotAction =>
            fadeNode =>
                _itemsListHolder.Game.ExecuteOnNextFrame(() =>
                                    MoveMascotOnFadeNode(fadeNode));
        private async Task ShowTryItTutorialFistStep() {
            _mainHolder.DrawOrder = int.MaxValue;
            await _itemsListView.ShowTryItTutorialFistStep(DisposeToken, _itemModels[_completedItemIndex],
                                                            MoveMascotAction);
            if (Completed)
                return;
            await ShowTryItTutorialSecondStep();
        }
        private async Task ShowTryItTutorialSecondStep() {
            _mainHolder.DrawOrder = int.MaxValue;
            await _itemsListView.ShowTryItTutorialSecondStep(_itemModels[_completedItemIndex],
                                                            MoveMascotAction);
            if (Completed)
                return;
            await ShowTryItTutorialThirdStep();
        }
        private async Task ShowTryItTutorialThirdStep() {
            // The view returns the item model whose buy button timer TryItTutorialFinished starts.
            var skipItem = await _itemsListView.ShowTryItTutorialThirdStep(DisposeToken);
            if (Completed)
                return;
            TryItTutorialFinished(skipItem);
        }

        /// <summary>
        /// Finds the mascot holder under the parent of the items list holder, puts it at the top
        /// draw order and moves it into the fade node.
        /// </summary>
        private void MoveMascotOnFadeNode(ContainerNode fadeNode) {
            var mascotNode = _itemsListHolder.Parent.FindById<ContainerNode>("mascotCharacterHolder");
            mascotNode.DrawOrder = int.MaxValue;
            mascotNode.MoveToContainer(fadeNode);
        }
        /// <summary>
        /// Searches under the items list holder itself and moves the mascot holder back to that
        /// holder's parent container.
        /// </summary>
        private void ReturnMascotToMainPopup() {
            var mascotNode = _itemsListHolder.FindById<ContainerNode>("mascotCharacterHolder");
            mascotNode.MoveToContainer(_itemsListHolder.Parent as ContainerNode);
        }
        /// <summary>
        /// Restores the main holder's draw order also when the presenter is disposed before the
        /// tutorial finishes.
        /// </summary>
        protected override void OnDispose() {
            _mainHolder.DrawOrder = _mainHolderDrawOrder;
        }
    }
}
