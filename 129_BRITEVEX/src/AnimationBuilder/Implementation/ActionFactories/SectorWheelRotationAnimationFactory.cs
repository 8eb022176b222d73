using System;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Behaviors;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.CommonViews.Rotation;

namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    /// <summary>
    /// Фабрика анимации вращения колеса с секторами.
    /// </summary>
    public class SectorWheelRotationAnimationFactory : ISectorWheelRotationAnimationFactory
    {
        private const string SoundTickerSound = "sound_ticker";
        private const string Ticker = "ticker";

        private readonly string _wheelObjectId;
        private readonly string _soundTickerId;
        private readonly int _sectorCount;
        private readonly bool _isClockwise;
        private readonly bool _useSoundTicker;
        private readonly bool _useTicker;
        private readonly float _minTotalRotationDuration;
        private readonly float _accelerationDuration;
        private readonly float _maxVelocity;
        private readonly float _brakingDurationMultiplier;
        private readonly float _rotationsBeforeStop;
        private readonly float _sectorDelimiterRadius;
        private readonly float _bounceDelta;
        private readonly float _bounceVelocity;

        /// <summary>
        /// Создает экземпляр класса SectorWheelRotationAnimationFactory
        /// </summary>
        /// <param name="wheelObjectId">Идентификатор колеса</param>
        /// <param name="sectorCount">Количество секторов колеса</param>
        /// <param name="isClockwise">Если true - колесо вращается по часовой стрелке, иначе - против</param>
        /// <param name="minTotalRotationDuration">Минимальная продолжительность вращения колеса</param>
        /// <param name="accelerationDuration">Продолжительность ускорения вращения колеса</param>
        /// <param name="maxVelocity">Максимальная скорость вращения колеса</param>
        /// <param name="brakingDurationMultiplier">Множитель продолжительности торможения</param>
        /// <param name="rotationsBeforeStop">Количество полных оборотов после которых начнётся торможение</param>
        /// <param name="sectorDelimiterRadius">Радиус зоны в которой находится разделитель секторов на колесе</param>
        /// <param name="useSoundTicker">Если true - будет использовано тиканье во время вращения. Звук берётся из
        /// объекта soundTickerId, а если он пуст - из объекта 'sound_ticker'.</param>
        /// <param name="bounceDelta">Расстояние на которое сектор 'подъскакает' в момент остановки вращения
        /// колеса.</param>
        /// <param name="bounceVelocity">Скорость прыжка сектора.</param>
        /// <param name="useTicker">Если true - будет использован объект 'ticker' (изображение, которое отклоняется при прохождении сектора).</param>
        /// <param name="soundTickerId">Если непустая строка - для тиканья будет использован объект с указанным id.
        /// Иначе будет использован объект 'sound_ticker'. Этот параметр имеет смысл указывать, когда на экране
        /// несколько колёс, которые звучат по-разному.</param>
        public SectorWheelRotationAnimationFactory(string wheelObjectId, int sectorCount, bool isClockwise, float minTotalRotationDuration = 4000f, float accelerationDuration = 2000f,
            float maxVelocity = 0.36f, float brakingDurationMultiplier = 3f, float rotationsBeforeStop = 2f, float sectorDelimiterRadius = 10f, bool useSoundTicker = false, 
            float bounceDelta = 0f, float bounceVelocity = 0, bool useTicker = false, string soundTickerId = "")
        {
            if (string.IsNullOrEmpty(wheelObjectId))
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null or empty.", "wheelObjectId"));
            }

            _wheelObjectId = wheelObjectId;

            // At least one sector is required, which keeps per-sector behaviors from having to
            // handle zero sectors.
            if(sectorCount < 1)
            {
                throw new ArgumentException(string.Format("sectorCount must be greater than 0 but equals to {0}", sectorCount));
            }

            _sectorCount = sectorCount;
            _isClockwise = isClockwise;
            _useSoundTicker = useSoundTicker;

            // None of the timing, velocity or bounce values are range-checked.
            _minTotalRotationDuration = minTotalRotationDuration;
            _sectorDelimiterRadius = sectorDelimiterRadius;
            _accelerationDuration = accelerationDuration;
            _maxVelocity = maxVelocity;
            _brakingDurationMultiplier = brakingDurationMultiplier;
            _rotationsBeforeStop = rotationsBeforeStop;
            _bounceDelta = bounceDelta;
            _bounceVelocity = bounceVelocity;
            _useTicker = useTicker;
            _soundTickerId = soundTickerId;
        }

        /// <summary>
        /// Создаёт анимацию
        /// </summary>
        /// <param name="provider">Провайдер ресурсов используемый для создания анимации</param>
        /// <param name="startSectorIndex">Индекс начального сектора колеса (по умолчанию равен 0)</param>
        /// <returns>Анимация вращения колеса с секторами</returns>
        public SectorWheelRotationAnimation Create(IResourceProvider provider, int startSectorIndex = 0)
        {
            var wheel = provider.GetObjectById<AbstractNode>(_wheelObjectId);
            if (wheel == null)
            {
                throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", _wheelObjectId));
            }

            // A new builder is made for each call, so every animation gets its own behaviors.
            var wheelAnimationBuilder = SectorWheelRotationAnimationBuilder.CreateBuilder(wheel, _sectorCount);

            wheelAnimationBuilder.SetWheelSpinDirection(_isClockwise);
            wheelAnimationBuilder.SetBrakingDurationMultiplier(_brakingDurationMultiplier);
            wheelAnimationBuilder.SetRotationsBeforeStop(_rotationsBeforeStop);
            wheelAnimationBuilder.SetMinTotalRotationDuration(_minTotalRotationDuration);
            wheelAnimationBuilder.SetAccelerationDuration(_accelerationDuration);
            wheelAnimationBuilder.SetMaxVelocity(_maxVelocity);
            wheelAnimationBuilder.SetBounceDelta(_bounceDelta);
            wheelAnimationBuilder.SetBounceVelocity(_bounceVelocity);
            // startSectorIndex is not checked against the sector count.
            wheelAnimationBuilder.SetStartSectorNumber(startSectorIndex);

            if (_useSoundTicker)
            {
                // Only an empty string falls back to 'sound_ticker'; a null id is kept and used
                // for the lookup.
                var soundId = _soundTickerId != string.Empty ? _soundTickerId : SoundTickerSound;

                var ticker = provider.GetObjectById<AbstractNode>(soundId);

                if (ticker == null)
                {
                    throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", soundId));
                }

                // The cast throws if the sound ticker object is not a ControlNode.
                wheelAnimationBuilder.AddUpdateBehavior(new SoundTickerWheelRotationBehavior((ControlNode)ticker, _sectorCount, _sectorDelimiterRadius));
            }

            if (_useTicker)
            {
                var ticker = provider.GetObjectById<AbstractNode>(Ticker);

                if (ticker == null)
                {
                    throw new InvalidOperationException(string.Format("There is no object with id '{0}'.", Ticker));
                }

                // The ticker is given the same spin direction as the wheel.
                var direction = _isClockwise ? WheelSpinDirection.Clockwise : WheelSpinDirection.Counterclockwise;

                // The ticker always uses the fixed values -28 and 18; they are not configurable.
                wheelAnimationBuilder.AddUpdateBehavior(new TickerWheelRotationBehavior(ticker, _sectorCount, _sectorDelimiterRadius, direction, -28f, 18f));
            }
            
            return wheelAnimationBuilder.Build();
        }
    }
}
