/*
 * Returns the FullReset animation of the GameFieldPresenter stored in the message under _name, or
 * an EmptyIntervalAction(0) when no such presenter exists.
 */
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterFullResetExec : BaseActionExec
    {
        private readonly string _name;

        public GameFieldPresenterFullResetExec(string name, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
        }

        protected override Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            var action = GetFullResetAnimation(context);
            // Nothing here awaits, so the action is wrapped in an already finished task with
            // Task.FromResult instead of being returned from an async method.
            return Task.FromResult(action);
        }

        private AbstractIntervalAction GetFullResetAnimation(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                return presenter.FullReset();
            }

            return new EmptyIntervalAction(0);
        }
    }
}
