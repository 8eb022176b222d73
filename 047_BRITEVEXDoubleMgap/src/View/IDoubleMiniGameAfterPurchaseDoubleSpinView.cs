/*
 * View contract for per-spin indication: highlighting, animating and disabling a numbered spin,
 * choosing its multiplier, and showing win, loss and reward. SelectSpinMultiplier, AnimateWin and
 * SetLose return tasks that can be awaited.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoubleMgap.View
{
    public interface IDoubleMiniGameAfterPurchaseDoubleSpinView :IPresenterView, IDisposable
    {
        void HighlightSpinIndication(int spinNumber);
        void AnimateSpinIndication(int spinNumber);
        void PlayPanelWin();
        Task SelectSpinMultiplier(int spinNumber, double multiplier);
        void DisableSpinIndication(int spinNumber);
        Task AnimateWin(int spinNumber);
        Task SetLose(int spinNumber);
        void EnableSpinningState(bool canBePurchaseWithSlotoBucks);
        void SetReward(double reward);
    }
}
