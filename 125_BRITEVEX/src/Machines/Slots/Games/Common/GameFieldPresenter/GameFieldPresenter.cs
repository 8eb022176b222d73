/*
 * Builds a GameFieldModel and a GameFieldActionSource over the same holder and model, then
 * forwards every call to them. Init attaches the render object immediately and must happen before
 * shown references can be drawn. Every other method returns an action that does its work only when
 * run, so callers place these actions in their own sequences. Dispose follows the same pattern,
 * deferring model disposal to the returned action.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter
{
    using Features.Dto.Icons;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Events;
    using Monosyne.Scene.V3;
    using Resource;
    
    public class GameFieldPresenter
    {
        private readonly GameFieldModel _gameFieldModel;
        private readonly GameFieldActionSource _gameFieldActionSource;

        public GameFieldPresenter(IByIconLocationPositionProvider byIconLocationPositionProvider, ContainerNode holder, IReferenceResourceProvider resourceProvider)
        {
            // Both collaborators share this one model, so the action source's moves and scales see
            // the sources that Show and ShowReset cache.
            _gameFieldModel = new GameFieldModel(byIconLocationPositionProvider, holder, resourceProvider);
            _gameFieldActionSource = new GameFieldActionSource(_gameFieldModel, holder);
        }

        public void Init()
        {
            _gameFieldModel.Init();
        }

        public AbstractIntervalAction SetDrawOrder(int order)
        {
            return _gameFieldActionSource.SetDrawOrder(order);
        }

        public AbstractIntervalAction Show(string key, IIconLocation iconLocation)
        {
            return _gameFieldActionSource.Show(key, iconLocation);
        }

        public AbstractIntervalAction ShowReset(string key, IIconLocation iconLocation)
        {
            return _gameFieldActionSource.ShowReset(key, iconLocation);
        }

        public AbstractIntervalAction FullReset()
        {
            return _gameFieldActionSource.FullReset();
        }

        public AbstractIntervalAction Hide(IIconLocation iconLocation)
        {
            return _gameFieldActionSource.Hide(iconLocation);
        }

        public AbstractIntervalAction HideAll()
        {
            return _gameFieldActionSource.HideAll();
        }

        public AbstractIntervalAction PlayAll(string key, string stateName)
        {
            return _gameFieldActionSource.PlayAll(key, stateName);
        }

        public AbstractIntervalAction PlayAndWaitAll(string key, string stateName, IIconLocation[] iconLocations = null)
        {
            return _gameFieldActionSource.PlayAndWaitAll(key, stateName, iconLocations);
        }

        public AbstractIntervalAction SetText(string key, IIconLocation iconLocation, string text)
        {
            return _gameFieldActionSource.SetText(key, iconLocation, text);
        }

        public AbstractIntervalAction Dispose()
        {
            // Nothing is released until this action runs. Actions built earlier still point at the
            // same model, which by then has cleared its caches and disposed its render object.
            return new FuncIntervalAction(_gameFieldModel.Dispose);
        }

        public AbstractIntervalAction SizeToPinCenter(string key, IIconLocation iconLocation, ContainerNode targetObject, int duration)
        {
            return _gameFieldActionSource.SizeToPinCenter(key, iconLocation, targetObject, duration);
        }

        public AbstractIntervalAction ScaleToTargetValue(string key, IIconLocation iconLocation, Vector2D targetScale, int duration)
        {
            return _gameFieldActionSource.ScaleToTargetValue(key, iconLocation, targetScale, duration);
        }
        
        public AbstractIntervalAction MoveToPinCenter(string key, IIconLocation iconLocation, ContainerNode destinationObject, float duration)
        {
            return _gameFieldActionSource.MoveToPinCenter(key, iconLocation, destinationObject, duration);
        }

        public AbstractIntervalAction MoveToPosition(string key, IIconLocation iconLocation, Vector2D destinationPosition, float duration)
        {
            return _gameFieldActionSource.MoveToPosition(key, iconLocation, destinationPosition, duration);
        }

        public AbstractIntervalAction BezierMoveAction(string key, IIconLocation iconLocation, AbstractNode destinationObject, int duration, Vector2D firstPointParams)
        {
            // The int duration is widened to float and truncated back to int by the action source,
            // so whole values pass through unchanged. Vector2D.Infinity is passed as the second
            // point parameters, and the Bezier builder decides how to treat it.
            return BezierMoveAction(key, iconLocation, destinationObject, (float) duration, firstPointParams, Vector2D.Infinity);
        }
        public AbstractIntervalAction BezierMoveAction(string key, IIconLocation iconLocation, AbstractNode destinationObject, float duration, Vector2D firstPointParams, Vector2D secondPointParams)
        {
            // Fractional durations from this overload are truncated, so 99.6 becomes 99.
            return _gameFieldActionSource.BezierMoveAction(key, iconLocation, destinationObject, duration, firstPointParams, secondPointParams);
        }
    }
}
