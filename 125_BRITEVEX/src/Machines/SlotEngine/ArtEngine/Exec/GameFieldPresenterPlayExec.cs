/*
 * Builds a play animation for every icon of the GameFieldPresenter stored under _name, using the
 * key resolved through ModifyName and the fixed state name. The _isWait flag picks PlayAndWaitAll
 * over PlayAll, and a missing presenter gives an EmptyIntervalAction(0).
 */
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterPlayExec : BaseActionExec
    {
        private readonly string _name;
        private readonly string _key;
        private readonly string _state;
        private readonly bool _isWait;

        public GameFieldPresenterPlayExec(string name, string key, string state, bool isWait, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
            _key = key;
            _state = state;
            _isWait = isWait;
        }

        protected override Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                var key = ModifyName(_key, context.Message).Str();
                AbstractIntervalAction result = _isWait
                    ? presenter.PlayAndWaitAll(key, _state)
                    : presenter.PlayAll(key, _state);

                return Task.FromResult(result);
            }

            // The cast makes Task.FromResult produce a Task of AbstractIntervalAction. Task is not
            // covariant, so a Task of EmptyIntervalAction would not match the override's return
            // type.
            return Task.FromResult((AbstractIntervalAction)new EmptyIntervalAction(0));
        }
    }
}
