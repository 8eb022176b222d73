/*
 * Builds the animation that tears down a GameFieldPresenter stored in the message under _name.
 * When no presenter is found the result is an EmptyIntervalAction(0). Otherwise a SeriesAction
 * runs the presenter's own dispose animation and only then removes the entry from the data
 * builder.
 */
#define PROFILER_TIMING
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
    public class GameFieldPresenterDisposeExec : BaseActionExec
    {
        private readonly string _name;
        private readonly IDataBuilder _builder;

        public GameFieldPresenterDisposeExec(string name, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
            _builder = builder;
        }

        protected override Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            var action = GetDisposeAnimation(context);
            return Task.FromResult(action);
        }

        private AbstractIntervalAction GetDisposeAnimation(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                return new SeriesAction(
                    presenter.Dispose(),
                    new FuncIntervalAction(() =>
                    {
                        // The builder entry is deleted only when its updated data holds a
                        // presenter under the same name. SeriesAction plays its parts in order, so
                        // this step runs after the dispose animation.
                        if (_builder.Updated.TryGetMessage(_name, out GameFieldPresenter contextPresenter))
                        {
                            _builder.Delete(_name);
                        }
                    }, true)
                );
            }

            return new EmptyIntervalAction(0);
        }
    }
}
