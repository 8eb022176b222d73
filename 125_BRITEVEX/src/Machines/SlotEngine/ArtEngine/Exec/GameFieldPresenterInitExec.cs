/*
 * Builds the animation that creates a GameFieldPresenter and stores it under _name, replacing any
 * presenter already there. CreateAction reads the PositionOnReelsDto and fetches the holder
 * container and source control node before anything plays. It then chains a dispose step and an
 * init step in a SeriesAction. Because the series runs in order, an old presenter is disposed and
 * deleted before Save stores the new one.
 */
#define PROFILER_TIMING
using System;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using System.Threading.Tasks;
using Monosyne.Scene;
using MinigameEngine.Infrastructure;
using Monosyne.Components;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterInitExec : BaseActionExec
    {
        private readonly string _holder;
        private readonly string _resId;
        private readonly string _name;
        private readonly IDataBuilder _builder;

        public GameFieldPresenterInitExec(string holder, string resId, string name, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _holder = holder;
            _resId = resId;
            _name = name;
            _builder = builder;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            var engines = context.Message.GetMessage<PositionOnReelsDto>(nameof(PositionOnReelsDto));
            var holder = await GetResource<ContainerNode>(_holder, context.Message);
            var source = await GetResource<ControlNode>(_resId, context.Message);

            // The check for an old presenter happens now, at build time, so the dispose step is
            // empty when the message has no presenter under _name.
            var disposeAnimation = BuildDisposeIfExistAnimation(context);
            var initAnimation = BuildInitAnimation(engines, holder, source);
            var action = new SeriesAction(disposeAnimation, initAnimation);
            return action;
        }

        private AbstractIntervalAction BuildDisposeIfExistAnimation(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                return new SeriesAction(
                    presenter.Dispose(),
                    new FuncIntervalAction(() =>
                    {
                        // Deletion depends on the builder's updated data, not on the message
                        // lookup above, so a presenter found only in the message is disposed
                        // without a delete.
                        if (_builder.Updated.TryGetMessage(_name, out GameFieldPresenter contextPresenter))
                        {
                            _builder.Delete(_name);
                        }
                    }, true)
                );
            }

            return new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction BuildInitAnimation(PositionOnReelsDto engines, ContainerNode holder, ControlNode source)
        {
            // The presenter is created only when this step runs, from the dto and nodes captured
            // at build time; Init runs before Save, so the stored presenter has always been
            // initialised.
            return new FuncIntervalAction(() =>
            {
                var positionProvider = new ByIconLocationPositionProvider(engines);
                var resourceProvider = new ReferenceResourceProvider(source);
                var presenter = new GameFieldPresenter(positionProvider, holder, resourceProvider);
                presenter.Init();
                _builder.Save(_name, presenter);
            }, true);
        }
    }
}
