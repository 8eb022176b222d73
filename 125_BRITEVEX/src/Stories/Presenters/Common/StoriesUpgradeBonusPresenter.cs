/*
 * Shows upgrade-bonus options. The view works with option indexes, while listeners work with
 * choice ids. SetChoiceIds supplies the index-to-id mapping and must run before any selection or
 * per-choice call, because those calls read _choiceIds. ConfigureOption sets the price and lock
 * for each index. Of the per-choice members, only flames spending and hiding purchase info reach
 * the view; the other animations return completed tasks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using BRITEVEX.Platform;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Views.Common;

namespace BRITEVEX.Stories.Presenters.Common
{
    [UsedImplicitly]
    public class StoriesUpgradeBonusPresenter : PresenterBase<IStoriesUpgradeBonusView>, IStoriesQuestion
    {
        /// <summary>
        /// Position i holds the choice id for view option i.
        /// </summary>
        private string[] _choiceIds;
        public event Action<string> AnswerChosen = a => { };
        public event Action QuestionShown = () => { };

        public StoriesUpgradeBonusPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            View.OptionSelected += OnOptionSelected;
        }

        public void SetChoiceIds(string[] choiceIds)
        {
            _choiceIds = choiceIds;
        }

        public void SetFlamesAmount(int amount)
        {
            View.SetFlamesAmount(amount);
        }

        public void ChangeButtonActivity(bool isActive)
        {
            View.ChangeButtonActivity(isActive);
        }

        public Task Close(CancellationToken cancellationToken)
        {
            return View.Hide(cancellationToken);
        }

        public void HideChoicePurchaseInfo(string selectedChoiceId)
        {
            // The inner FirstOrDefault yields selectedChoiceId itself or null, so the result is
            // the index of the first equal id. For ids [a, b], "b" gives 1. An unknown id gives
            // -1, or the index of a null entry if the array has one.
            View.HidePurchaseInfo(Array.FindIndex(_choiceIds, i => i == _choiceIds.FirstOrDefault(c => c == selectedChoiceId)));
        }

        public async void Show(CancellationToken cancellationToken)
        {
            await View.Show(cancellationToken);
            QuestionShown.Invoke();
        }

        public void ConfigureOption(int optionId, int price, bool locked)
        {
            View.SetFlamesPrice(optionId, price);
            // The purchase is only ever disabled here and never re-enabled, so an unlocked option
            // keeps whatever state the view already has.
            if (locked) {
                View.EnablePurchase(optionId, false);
            }
        }

        public Task ShowBoosterObtained(string selectedChoiceIndex, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public void ShowButtonUp(string selectedChoiceId)
        {
            
        }

        public Task ShowCoinsObtained(string selectedChoiceIndex, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public Task ShowFlamesSpentAnimation(string selectedChoiceId, int remainingAmount, CancellationToken cancellationToken)
        {
            // Uses the same id-to-index lookup as HideChoicePurchaseInfo, so an unknown id reaches
            // the view as -1.
            return View.ShowFlamesSpentAnimation(Array.FindIndex(_choiceIds, i => i == _choiceIds.FirstOrDefault(c => c == selectedChoiceId)), remainingAmount, cancellationToken);
        }

        public Task ShowGreatChoiceAnimation(string selectedChoiceIndex, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private void OnOptionSelected(int optionIndex)
        {
            // Indexes _choiceIds directly, so the view's index must fall within the array set by
            // SetChoiceIds.
            AnswerChosen.Invoke(_choiceIds[optionIndex]);
        }

        ContainerNode IStoriesPopup.ViewContainer => ViewContainer;
    }
}
