// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// bonus round's action builder. The machine gives it the view's animations as callbacks (the throw type played, the throw's
// spin result, the waiting, the car back to its place); a pick plays the throw (its type, then its result), the answer the
// waiting, the finish the car back; start and restore play nothing of their own.
using System;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseActionBuilder : BonusActionBuilderBase
    {
        public virtual Action CarToInitial { get; set; }
        public virtual Func<Task> PlayBissWaiting { get; set; }
        public virtual Action<PresentedThrowType> PlayThrowType { get; set; }
        public virtual Func<int?, Task> ThrowSpinAnimation { get; set; }

        public override AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase) =>
            new FuncIntervalAction(() =>
            {
                PlayThrowType?.Invoke(PresentedThrowType.Animation);
                ThrowSpinAnimation?.Invoke(selectedIndex);
            }, true);

        public override AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) =>
            new FuncIntervalAction(() => PlayBissWaiting?.Invoke(), true);

        public override AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) =>
            new FuncIntervalAction(() => CarToInitial?.Invoke(), true);
    }
}
