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
    /// Фабрика действий для масштабирования объектов.
    /// </summary>
    public class ScaleActionFactory : IScaleActionFactory
    {
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Фабрика-"заглушка".
        /// </summary>
        public static IScaleActionFactory Stub = new ScaleActionFactory();
        
        // ReSharper disable once UnusedMember.Local
        private ScaleActionFactory()
        {
        }

        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public ScaleActionFactory(IResourceProvider resourceProvider)
        {
            // The field is assigned before the check, but the throw still stops construction when
            // the provider is null.
            _resourceProvider = resourceProvider;
            if (_resourceProvider == null)
            {
                throw new ArgumentException("Parameter 'resourceProvider' can't be null.");
            }
        }

        /// <summary>
        /// Создает действие, которое масштабирует объект до указанных значений за указанный
        /// интервал времени.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно масштабировать.
        /// </param>
        /// <param name="scale">Относительное значение масштабирования.</param>
        /// <param name="duration">Продолжительность масштабирования (миллисекунды).</param>
        /// <returns>Действие, которое масштабирует объект до указанного относительного
        /// значения за указанный интервал времени.</returns>
        public AbstractIntervalAction CreateScaleAction(string objectId, float scale, int duration)
        {
            // The stub has no provider, so this guard is what rejects calls made on Stub.
            if (_resourceProvider == null)
            {
                throw new InvalidOperationException("ScaleActionFactory is stub and cannot be used.");
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);

            if (resourceObject == null)
            {
                throw new ArgumentNullException("source can not be null");
            }

            // The scale is uniform: the same value is used for both X and Y.
            return new ScaleToTargetValueAction(resourceObject, new Monosyne.Vector2D(scale, scale), duration);
        }
    }
}
