/*
 * Upgrade bonus view keyed by integer option ids. Price, purchase enabling and purchase info are
 * set per option, and OptionSelected reports the chosen id. ShowFlamesSpentAnimation takes that id
 * and the remaining flames.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Stories.Presenters.Common.Views
{
    public interface IStoriesUpgradeBonusView : IPresenterView
    {
        event Action<int> OptionSelected;
        Task Show(CancellationToken token); 
        Task Hide(CancellationToken token);
        void SetFlamesPrice(int optionId, int price);
        void EnablePurchase(int optionId, bool enable);
        /// <summary>
        /// Takes no option id, unlike the per-option calls around it.
        /// </summary>
        void ChangeButtonActivity(bool isActive);
        void SetFlamesAmount(int flamesAmount);
        void HidePurchaseInfo(int optionId);
        Task ShowFlamesSpentAnimation(int selectedChoiceId, int remainingAmount, CancellationToken cancellationToken);
    }
}
