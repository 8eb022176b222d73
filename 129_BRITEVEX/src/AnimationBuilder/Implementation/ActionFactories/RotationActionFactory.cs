using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Ext.Actions;
using Vector2D = Monosyne.Vector2D;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using Monosyne.Utils;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для манипуляций по изменению угла/вращению объектов.
    /// </summary>
    public class RotationActionFactory : IRotationActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public RotationActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }

            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// Создает действие, которое поворачивает объект на заданный угол
        /// за указанный интервал времени.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно повернуть.</param>
        /// <param name="angle">Угол (в градусах), на который нужно
        /// повернуть объект.</param>
        /// <param name="duration">Продолжительность поворота (миллисекунды).</param>
        /// <returns>Действие, которое поворачивает объект на указанный угол
        /// за заданный интервал времени.</returns>
        public AbstractIntervalAction CreateRotateByAngleWithDurationAction(string objectId, float angle, int duration)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            if (duration < 0)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be less than zero.", "duration"));
            }

            // Zero duration passes the check above; only negative values are rejected.
            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            return new RotateObjectByAngleAction(resourceObject, angle, duration);
        }

        /// <summary>
        /// Создает действие, которое устанавливает угол объекту на заданный
        /// угол (в градусах).
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, для которого нужно
        /// установить угол поворота.</param>
        /// <param name="angle">Угол (в градусах) поворота объекта.</param>
        /// <returns>Действие, которое устанавливает угол объекту на
        /// заданный угол (в градусах).</returns>
        public AbstractIntervalAction CreateSetAngleAction(string objectId, float angle)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            // This sets an absolute angle rather than adding to the current one.
            return new Monosyne.Actions.FuncIntervalAction(() => { resourceObject.TransformModel.Angle = angle; }, true);
        }

        /// <summary>
        /// Создает действие, которое устанавливает угол объекту на
        /// основании его позиции и позиции другого объекта.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, для которого нужно
        /// установить угол поворота.</param>
        /// <param name="sourceObjectId">Идентификатор объекта, относительно позиции
        /// которого нужно перемещаться.</param>
        /// <param name="angleOffset">Значение, которое нужно добавить к углу
        /// направления взгляда объекта (в градусах).</param>
        /// <returns>Действие, которое устанавливает угол объекту на
        /// основании его позиции и позиции другого объекта.</returns>
        public AbstractIntervalAction CreateSetAngleByObjectPositionAction(string objectId, string sourceObjectId,
            float angleOffset)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            if (string.IsNullOrEmpty(sourceObjectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "sourceObjectId"));
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", objectId));
            }

            var resourceSourceObjectId = _resourceProvider.GetObjectById<AbstractNode>(sourceObjectId);

            if (resourceSourceObjectId == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", sourceObjectId));
            }

            // The angle is worked out when the action runs, so it uses the positions at that
            // moment, not at build time.
            return new Monosyne.Actions.FuncIntervalAction(() =>
                {
                    resourceObject.TransformModel.Angle = CalculateAngle(resourceObject, resourceSourceObjectId,
                        angleOffset);
                }, true);
        }

        private static float CalculateAngle(AbstractNode resourceObject, AbstractNode sourceObject, float angleOffset)
        {
            // World params are refreshed first so the positions read below are current.
            resourceObject.TransformModel.CalculateWorldParams();
            sourceObject.TransformModel.CalculateWorldParams();

            Vector2D resourceObjectPosition = resourceObject.TransformModel.WorldTransform.Position;
            Vector2D resourceSourceObjectIdPosition = sourceObject.TransformModel.WorldTransform.Position;
            // The angle between the two world positions is converted to degrees before the offset
            // is added. For example, a 90-degree angle with an offset of 10 gives 100.
            return angleOffset + (Vector2D.Angle(ref resourceObjectPosition, ref resourceSourceObjectIdPosition))
                .ToDegrees();
        }
    }
}
