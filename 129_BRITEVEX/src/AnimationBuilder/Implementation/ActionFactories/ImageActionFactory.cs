using System;
using Monosyne.Actions.Interval;
using SF.Common.Network;
using BRITEVEX.AnimationActions.Image;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для манипуляций с изображениями.
    /// </summary>
    public class ImageActionFactory : IImageActionFactory
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IWebImageLoader _webImageLoader;

        /// <summary>
        /// Фабрика-"заглушка".
        /// </summary>
        public static IImageActionFactory Stub = new ImageActionFactory();

        // ReSharper disable once UnusedMember.Local
        private ImageActionFactory()
        {
        }

        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public ImageActionFactory(IResourceProvider resourceProvider, IWebImageLoader webImageLoader)
        {
            _resourceProvider = resourceProvider;
            _webImageLoader = webImageLoader;

            // Only the resource provider is checked; a null web image loader is accepted here and
            // rejected only when CreateLoadAction is called.
            if (_resourceProvider == null)
            {
                throw new ArgumentException("Parameter 'resourceProvider' can't be null.");
            }
        }

        /// <summary>
        /// Создает действие, которое загружает изображение
        /// по указанному URL и устанавливает его для объекта.
        /// </summary>
        /// <param name="target">Объект-контейнер для изображения.</param>
        /// <param name="url">URL для загрузки изображения.</param>
        /// <returns>Действие, которое загружает изображение
        /// по указанному URL и устанавливает его для объект.</returns>
        public AbstractIntervalAction CreateLoadAction(string target, string url)
        {
            // The stub instance has no provider or loader, so this guard is what rejects calls
            // made on Stub instead of letting them fail later with a null reference.
            if (_resourceProvider == null || _webImageLoader == null)
            {
                throw new InvalidOperationException("ImageActionFactory is stub and cannot be used.");
            }

            // The node is looked up now, when the action is built, so a missing id throws here
            // rather than when the action runs.
            var container = _resourceProvider.GetObjectById<Monosyne.Scene.V3.AbstractNode>(target);

            if (container == null)
            {
                throw new ArgumentNullException("container can not be null");
            }

            // The URL is passed through unchecked; loading it is left to the action and the
            // loader.
            return new LoadImageAction(container, url, _webImageLoader);
        }
    }
}
