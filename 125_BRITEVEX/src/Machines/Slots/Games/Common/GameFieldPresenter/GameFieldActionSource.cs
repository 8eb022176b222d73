/*
 * Wraps GameFieldModel operations as interval actions so they can be placed in action sequences.
 * State changes such as show, hide, text, draw order and state events are captured in lambdas and
 * reach the model only when the action executes. Move, size and scale actions are built lazily
 * through GCFriendlyLazyAction, so the icon's reference source is looked up only when the factory
 * is invoked. BezierMoveAction and PlayAndWaitAll work differently: they read the reference
 * source, the destination and the resource nodes when the method is called. All actions share one
 * model and the holder whose local space the positions are expressed in.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter
{
    using Actions.Builders;
    // using Actions.Extension; (a namespace the program does not hold; nothing of it is used here)
    using AnimationActions;
    using AnimationActions.Bezier;
    using AnimationActions.StateMachine;
    using Ext;
    using Features.Dto.Icons;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using ReferenceObject;

    public class GameFieldActionSource
    {
        /// <summary>
        /// Container whose local coordinate space the move destinations are converted into.
        /// </summary>
        private readonly ContainerNode _holder;
        private readonly GameFieldModel _gameFieldModel;
        public GameFieldActionSource(GameFieldModel gameFieldModel, ContainerNode holder)
        {
            _gameFieldModel = gameFieldModel;
            _holder = holder;
        }

        public AbstractIntervalAction SetDrawOrder(int order)
        {
            // The order is captured now, but the model changes only when the returned action runs.
            return new FuncIntervalAction(()=>
            {
                _gameFieldModel.SetDrawOrder(order);
            });
        }

        public AbstractIntervalAction Show(string key, IIconLocation iconLocation)
        {
            return new FuncIntervalAction(()=>
            {
               _gameFieldModel.Show(key, iconLocation); 
            }); 
        }

        public AbstractIntervalAction ShowReset(string key, IIconLocation iconLocation)
        {
            return new FuncIntervalAction(()=>
            {
                _gameFieldModel.ShowReset(key, iconLocation); 
            }); 
        }

        public AbstractIntervalAction FullReset()
        {
            return new FuncIntervalAction(()=>
            {
                _gameFieldModel.FullReset(); 
            }); 
        }

        public AbstractIntervalAction Hide(IIconLocation iconLocation)
        {
            return new FuncIntervalAction(() =>
            {
                _gameFieldModel.Hide(iconLocation); 
            }); 
        }

        public AbstractIntervalAction HideAll()
        {
            return new FuncIntervalAction(_gameFieldModel.HideAll);
        }

        public AbstractIntervalAction PlayAll(string key, string stateName)
        {
            return new FuncIntervalAction(() =>
            {
                _gameFieldModel.PlayAll(key, stateName);
            }); 
        }

        public AbstractIntervalAction SetText(string key, IIconLocation iconLocation, string text)
        {
            return new FuncIntervalAction(() =>
            {
                _gameFieldModel.SetText(key, iconLocation, text); 
            }); 
        }

        public AbstractIntervalAction SizeToPinCenter(string key, IIconLocation iconLocation, ContainerNode targetObject, int duration)
        {
            // The reference source is fetched inside the factory, so if ShowReset replaces the
            // source before this action is built, the new source is the one that gets sized.
            return new GCFriendlyLazyAction(() => new SizeReferenceToObjectAction(_gameFieldModel.GetIconReferenceSource(key, iconLocation), targetObject)
                .WithInterpolateFunction(Vector2D.LinearInterpolation)
                .WithDuration(duration));
        }

        public AbstractIntervalAction ScaleToTargetValue(string key, IIconLocation iconLocation, Vector2D targetScale, int duration)
        {
            return new GCFriendlyLazyAction(() => new ScaleReferenceToTargetValueAction(_gameFieldModel.GetIconReferenceSource(key, iconLocation), targetScale)
                .WithInterpolateFunction(Vector2D.LinearInterpolation)
                .WithDuration(duration));
        }

        public AbstractIntervalAction MoveToPinCenter(string key, IIconLocation iconLocation, ContainerNode destinationObject, float duration)
        {
            return new GCFriendlyLazyAction(() =>
            {
                // Interpolates linearly as start + (end - start) * time, so at time 0.5 a move
                // from (0,0) to (100,40) is at (50,20).
                var color = new MoveReferenceToObject(
                    _gameFieldModel.GetIconReferenceSource(key, iconLocation),
                    destinationObject, _holder)
                    .WithInterpolateFunction((startValue, endValue, time) => startValue + ((endValue - startValue) * time))
                    .WithDuration(duration)
                    ;
                return color;
            });
        }
        public AbstractIntervalAction MoveToPosition(string key, IIconLocation iconLocation, Vector2D destinationPosition, float duration)
        {
            return new GCFriendlyLazyAction(() =>
            {
                var color = new MoveReferenceToPosition(
                        _gameFieldModel.GetIconReferenceSource(key, iconLocation),
                        destinationPosition, _holder)
                    .WithInterpolateFunction((startValue, endValue, time) => startValue + ((endValue - startValue) * time))
                    .WithDuration(duration);
                return color;
            });
        }

        public AbstractIntervalAction BezierMoveAction(string key, IIconLocation iconLocation
            , AbstractNode destinationObject
            , float duration
            , Vector2D firstPointParams
            , Vector2D secondPointParams)
        {
            var m_ScreenshotImageSource = _gameFieldModel.GetIconReferenceSource(key, iconLocation);
            // Unlike the lazy moves above, the start and the destination are read at call time, so
            // if the destination node moves before the action runs, the path still ends at the old
            // point. The destination's world position is converted into holder-local space, the
            // same space the reference positions use.
            var worldPosition = _holder.TransformModel.InvertTransformVector(ref destinationObject.TransformModel.WorldTransform.Position);
            // The duration is truncated to int, so 250.9 becomes 250.
            var bezierReferenceMoveActionBuilder = new BezierReferenceMoveActionBuilder(m_ScreenshotImageSource, m_ScreenshotImageSource.Position, worldPosition, (int) duration);
            bezierReferenceMoveActionBuilder.WithParams(firstPointParams, secondPointParams);
            return bezierReferenceMoveActionBuilder.Build();
        }

        public AbstractIntervalAction PlayAndWaitAll(string key, string stateName, IIconLocation[] iconLocations = null)
        {
            var actionList = ParallelActionBuilder.CreateActionBuilder();
            // The node list is taken now, so nodes added later are not waited on. With a non-empty
            // key, GetAllResourceSources ignores the location filter.
            foreach (var sceneNode in _gameFieldModel.GetAllResourceSources(key, iconLocations))
            {
                var controlNode = sceneNode.FindByControl();
                // The state machine is read through a lambda rather than captured as a value.
                actionList.Add(new WaitStateAction(stateName, new StateMachineSource(() =>controlNode.StateMachine)));
            }
            return actionList.Build();
        }

    }
}
