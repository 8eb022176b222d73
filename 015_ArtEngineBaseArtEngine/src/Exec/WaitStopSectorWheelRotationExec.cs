/*
 * Waits for a spinning sector wheel, read from the message under the animation object name, to
 * stop on a given sector. CreateAction parses the stop index and returns an action that waits on
 * the task from StopWheelOnSector. With the dispose flag set, a second step then deletes the wheel
 * from the data builder and disposes it.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Implementation;
using System.Threading.Tasks;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class WaitStopSectorWheelRotationExec : BaseActionExec
    {
        private readonly string _animationObjectName;
        private readonly string _condition;
        private readonly string _stopSectorIndex;
        private readonly bool _disposeAnimationObject;
        private readonly IDataBuilder _builder;

        public WaitStopSectorWheelRotationExec(string animationObjectName, string condition, string stopSectorIndex, bool disposeAnimationObject, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _animationObjectName = animationObjectName;
            _condition = condition;
            _stopSectorIndex = stopSectorIndex;
            _disposeAnimationObject = disposeAnimationObject;
            _builder = builder;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                // On a failed condition the exec both ends itself and returns an empty action.
                context.Ended(context, this);
                return new EmptyIntervalAction(0);
            }

            var sectorWheelRotationAnimation = context.Message.GetMessage<SectorWheelRotationAnimation>(_animationObjectName);
            // int.Parse throws FormatException when the resolved text is not a whole number, for
            // example an empty string.
            var stopSectorIndex = int.Parse(ModifyName(_stopSectorIndex, context.Message));

            // The wait action, and with it the StopWheelOnSector call, is built inside the lambda
            // given to GCFriendlyLazyAction, not at this point.
            var waitSectorIndexAction = new GCFriendlyLazyAction(() => new WaitTaskAction(sectorWheelRotationAnimation.StopWheelOnSector(stopSectorIndex)));

            if (_disposeAnimationObject)
            {
                // The dispose step comes after the wait in the series, so the wheel is removed
                // only after its stop task ends.
                return new SeriesAction(waitSectorIndexAction, new FuncIntervalAction(() => DisposeSectorWheelRotationAnimation(context.Message), true));
            }

            return waitSectorIndexAction;
        }

        private void DisposeSectorWheelRotationAnimation(IDataMessage message)
        {
            // The wheel is read from the message before its builder entry is deleted, so the
            // object is still at hand to dispose.
            var sectorWheelRotationAnimation = message.GetMessage<SectorWheelRotationAnimation>(_animationObjectName);
            _builder.Delete(_animationObjectName);
            sectorWheelRotationAnimation.Dispose();
        }

        public override string ToString()
        {
            return $"WaitStopSectorWheelRotationExec _animationObjectName:{_animationObjectName}, _stopSectorIndex:{_stopSectorIndex}, _disposeAnimationObject:{_disposeAnimationObject}";
        }
    }
}
