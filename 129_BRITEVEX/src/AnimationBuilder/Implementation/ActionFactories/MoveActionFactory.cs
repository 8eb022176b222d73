using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Vector2D = Monosyne.Vector2D;
using BRITEVEX.AnimationActions.Transform;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для манипуляций по перемещению объектов.
    /// </summary>
    public class MoveActionFactory : IMoveActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public MoveActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }

            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Создает действие, которое перемещает объект на позицию другого
        /// объекта за заданный интервал времени.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить.</param>
        /// <param name="targetObjectId">Идентификатор объекта, позицию которого
        /// нужно использовать для перемещения.</param>
        /// <param name="duration">Продолжительность перемещения (миллисекунды).</param>
        /// <returns>Действие, которое перемещает объект на позицию другого
        /// объекта за заданный интервал времени.</returns>
        public AbstractIntervalAction CreateMoveToObjectWithDurationAction(string objectId, string targetObjectId, int duration)
        {
            // The target is resolved before the moving object, so when both ids are missing the
            // message names the target id.
            var resourceObjectTarget = _resourceProvider.GetObjectById<AbstractNode>(targetObjectId);

            if (resourceObjectTarget == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", targetObjectId));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            // Both nodes are resolved once, when the action is built; the action gets the node
            // references rather than the ids.
            return new MoveToObjectActionV3(resourceObject, resourceObjectTarget, duration);
        }

        /// <summary>
        /// Создает действие, которое перемещает объект с позиции другого
        /// объекта на позицию другого объекта за заданный интервал времени.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить.</param>
        /// <param name="startObjectId">Идентификатор объекта, позицию которого
        /// нужно использовать для начала перемещения.</param>
        /// <param name="targetObjectId">Идентификатор объекта, позицию которого
        /// нужно использовать для перемещения.</param>
        /// <param name="duration">Продолжительность перемещения (миллисекунды).</param>
        /// <returns>Действие, которое перемещает объект с позиции другого
        /// объекта на позицию другого объекта за заданный интервал времени.</returns>
        public AbstractIntervalAction CreateMoveFromObjectToObjectWithDurationAction(string objectId, string startObjectId, string targetObjectId, int duration)
        {
            // Lookup order is target, start, then moved object; the first missing id is the one
            // reported.
            var resourceObjectTarget = _resourceProvider.GetObjectById<AbstractNode>(targetObjectId);

            if (resourceObjectTarget == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", targetObjectId));
            }

            var resourceObjectStart = _resourceProvider.GetObjectById<AbstractNode>(startObjectId);

            if (resourceObjectStart == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", startObjectId));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            // The start node gives the starting point, so the move does not begin from the
            // object's current position.
            return new MoveFromNodeToNodeAction(resourceObject, resourceObjectStart, resourceObjectTarget, duration);
        }

        /// <summary>
        /// Перемещение объекта на позицию другого объекта с заданной скоростью не поддерживается.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить.</param>
        /// <param name="targetObjectId">Идентификатор объекта, позицию которого
        /// нужно использовать для перемещения.</param>
        /// <param name="speed">Скорость перемещения (пиксели в секунду).</param>
        public AbstractIntervalAction CreateMoveToObjectWithSpeedAction(string objectId, string targetObjectId, float speed)
        {
            // Speed-based moves always throw, so callers must use the duration-based variant.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Создает действие, которое перемещает объект к указанным
        /// координатам в мировом пространстве за указанный интервал
        /// времени.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить.</param>
        /// <param name="worldPosition">Мировые координаты, к которым
        /// должен переместиться объект.</param>
        /// <param name="duration">Продолжительность перемещения (миллисекунды).</param>
        /// <returns>Действие, которое перемещает объект к указанным
        /// координатам в мировом пространстве за указанный интервал
        /// времени.</returns>
        public AbstractIntervalAction CreateMoveToWorldPositionWithDurationAction(string objectId, Vector2D worldPosition, int duration)
        {
            // Unlike the object-to-object moves, this method checks its id and duration before any
            // lookup.
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            // Zero is allowed; only negative durations are rejected.
            if (duration < 0)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be less than zero.", "duration"));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            // The target is a world position, not a position local to the parent.
            return new MoveAction(resourceObject, worldPosition, duration);
        }

        /// <summary>
        /// Перемещение объекта к указанным координатам в мировом пространстве
        /// с заданной скоростью не поддерживается.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить.</param>
        /// <param name="worldPosition">Мировые координаты, к которым
        /// должен переместиться объект.</param>
        /// <param name="speed">Скорость перемещения (пиксели в секунду).</param>
        public AbstractIntervalAction CreateMoveToWorldPositionWithSpeedAction(string objectId, Vector2D worldPosition, float speed)
        {
            // Always throws, like the other speed-based move.
            throw new NotSupportedException();
        }
    }
}
