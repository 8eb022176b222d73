using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Vector2D = Monosyne.Vector2D;
using Matrix2D = Monosyne.Matrix2D;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика действий для управления игровым полем.
    /// </summary>
    public class ReelEngineActionFactory : IReelEngineActionFactory
    {
        private readonly IResourceProvider _resourceProvider;
        private readonly IReelEngine _reelEngine;
        private readonly IPositionOnReelsProvider _positionOnReelsProvider;

        /// <summary>
        /// Конструктор фабрики.
        /// </summary>
        /// <param name="resourceProvider">Поставщик ресурсов.</param>
        public ReelEngineActionFactory(IResourceProvider resourceProvider, IReelEngine reelEngine, IPositionOnReelsProvider positionOnReelsProvider)
        {
            if (resourceProvider == null)
            {
                throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }
            if (reelEngine == null)
            {
                throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "reelEngine"));
            }
            if (positionOnReelsProvider == null)
            {
                throw  new ArgumentException(String.Format("Parameter '{0}' can't be null.", "positionOnReelsProvider"));
            }

            _resourceProvider = resourceProvider;
            _reelEngine = reelEngine;
            _positionOnReelsProvider = positionOnReelsProvider;
        }

        /// <summary>
        /// Создает действие, которое меняет 'id' рисования
        /// для указанной иконки на заданный.
        /// </summary>
        /// <param name="gameFieldIndex">Индекс игрового поля, на котором
        /// находится иконка.
        /// </param>
        /// <param name="reelIndex">Индекс барабана/выбора, на котором
        /// находится иконка.</param>
        /// <param name="lineIndex">Индекс линии/позиции, на которой
        /// находится иконка.</param>
        /// <param name="newIconDrawId">Новый 'id' рисования иконки.</param>
        /// <param name="changeOnEnd">Установить указанный id рисования иконки
        /// в момент окончания анимации, иначе сделать это в момент начала
        /// анимации.</param>
        /// <returns>Действие, которое меняет 'id' рисования
        /// для указанной иконки на заданный.</returns>
        public AbstractIntervalAction CreateChangeIconDrawIdAction(int gameFieldIndex, int reelIndex, int lineIndex, int newIconDrawId, bool changeOnEnd = true)
        {
            // changeOnEnd defaults to true, so by default the draw id changes when the action
            // ends.
            return new Monosyne.Actions.FuncIntervalAction(() => _reelEngine.SetIconDrawId(gameFieldIndex, reelIndex, lineIndex, newIconDrawId), changeOnEnd);
        }

        /// <summary>
        /// Создает действие, которое показывает/скрывает
        /// указанную иконку.
        /// </summary>
        /// <param name="gameFieldIndex">Индекс игрового поля, на котором
        /// находится иконка.
        /// </param>
        /// <param name="reelIndex">Индекс барабана/выбора, на котором
        /// находится иконка.</param>
        /// <param name="lineIndex">Индекс линии/позиции, на которой
        /// находится иконка.</param>
        /// <param name="isVisible">Режим видимости иконки (true - иконка получает
        /// видимость, false - иконка её "теряет").</param>
        /// <param name="changeOnEnd">Режим применения видимости иконки
        /// (true -  после изменения режима видимости,
        /// false - до окончания изменения режима видимости).</param>
        /// <returns>Действие, которое показывает/скрывает
        /// указанную иконку.</returns>
        public AbstractIntervalAction CreateChangeIconVisibilityAction(int gameFieldIndex, int reelIndex, int lineIndex,
            bool isVisible, bool changeOnEnd = true)
        {
            // No index checks are made here; the indices go to the reel engine unchanged when the
            // action runs.
            return new Monosyne.Actions.FuncIntervalAction(() => _reelEngine.SetIconVisibility(gameFieldIndex, reelIndex, lineIndex, isVisible), changeOnEnd);
        }

        /// <summary>
        /// Создает действие, которое останавливает анимацию указанной иконки.
        /// </summary>
        /// <param name="gameFieldIndex">Индекс игрового поля, на котором
        /// находится иконка.
        /// </param>
        /// <param name="reelIndex">Индекс барабана/выбора, на котором
        /// находится иконка.</param>
        /// <param name="lineIndex">Индекс линии/позиции, на которой
        /// находится иконка.</param>
        /// <param name="playOnEnd">Не используется.</param>
        /// <param name="animationName">Имя анимации иконки, которую нужно остановить.</param>
        /// <returns>Действие, которое останавливает анимацию указанной иконки.</returns>
        public AbstractIntervalAction CreateStopIconAnimationAction(int gameFieldIndex, int reelIndex, int lineIndex,
            bool playOnEnd = true, string animationName = "")
        {
            // playOnEnd is ignored; the stop is always applied with the flag true.
            return new Monosyne.Actions.FuncIntervalAction(() => _reelEngine.StopIconAnimation(gameFieldIndex, reelIndex, lineIndex, animationName), true);
        }

        /// <summary>
        /// Создает действие, которое запускает анимацию указанной иконки
        /// до её завершения.
        /// </summary>
        /// <param name="gameFieldIndex">Индекс игрового поля, на котором
        /// находится иконка.
        /// </param>
        /// <param name="reelIndex">Индекс барабана/выбора, на котором
        /// находится иконка.</param>
        /// <param name="lineIndex">Индекс линии/позиции, на которой
        /// находится иконка.</param>
        /// <param name="playOnEnd">Не используется.</param>
        /// <param name="animationName">Имя проигрываемой анимации иконки.</param>
        /// <returns>Действие, которое запускает анимацию указанной иконки
        /// до её завершения.</returns>
        public AbstractIntervalAction CreatePlayIconAnimationAction(int gameFieldIndex, int reelIndex, int lineIndex,
            bool playOnEnd = true, string animationName = "")
        {
            // Null is rejected, but an empty string, which is the default, is passed on as is.
            if (animationName == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "animationName"));
            }

            // The animation starts only when the lazy action runs, not when it is built, and the
            // action then waits until the returned token is ready.
            return new GCFriendlyLazyAction(() => 
            {
                var token = _reelEngine.PlayIconAnimation(gameFieldIndex, reelIndex, lineIndex, animationName);

                // The condition is checked on each update until token.IsReady is true; the two
                // arguments are ignored.
                return new ConditionalFuncAction((f, f1) => token.IsReady);
            });
        }

        /// <summary>
        /// Создает действие, которое перемещает объект в указанную ячейку.
        /// </summary>
        /// <param name="objectId">Идентификатор объекта, который нужно переместить в указанную ячейку.</param>
        /// <param name="gamefieldIndex">Индекс игрового поля.</param>
        /// <param name="reelIndex">Индекс барабана/выбора/рулитки.</param>
        /// <param name="lineIndex">Индекс линии/позиции.</param>
        /// <param name="changeOnEnd">Установить позицию объекта в момент окончания действия, иначе
        /// сделать это в момент начала действия.</param>
        /// <returns>Действие, которое перемещает объект в указанную ячейку.</returns>
        public AbstractIntervalAction CreateChangePositionOnReelsAction(string objectId, int gamefieldIndex, int reelIndex, int lineIndex, bool changeOnEnd = true)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "objectId"));
            }

            // Negative indices are rejected here, but upper bounds are left to the position
            // provider.
            if (gamefieldIndex < 0)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be less zero.", "gamefieldIndex"));
            }

            if (reelIndex < 0)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be less zero.", "reelIndex"));
            }
            if (lineIndex < 0)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be less zero.", "lineIndex"));
            }
            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            
            if (resourceObject == null)
            {
                throw new InvalidOperationException(String.Format("There is no object with id '{0}'.", objectId));
            }

            // The world position is computed once, when the action is built, so later moves of the
            // parent or the reels do not change where the object lands.
            var pos = Matrix2D.Multiply(resourceObject.Parent.TransformModel.WorldTransform.Transform, _positionOnReelsProvider.GetWorldPosition(gamefieldIndex, reelIndex, lineIndex));
            // The parent's world parameters are recalculated from the grandparent before its world
            // position is read, so this needs a parent and a grandparent.
            resourceObject.Parent.TransformModel.CalculateWorldParams(resourceObject.Parent.Parent.TransformModel);
            var worldPosition = pos + resourceObject.Parent.TransformModel.WorldTransform.Position;

            return new Monosyne.Actions.FuncIntervalAction(() => {
                // The world point is turned back into the parent's local space, because Position
                // is set relative to the parent.
                resourceObject.TransformModel.Position = resourceObject.Parent.TransformModel.InvertTransformVector(ref worldPosition);
            }, changeOnEnd);
        }
    }
}
