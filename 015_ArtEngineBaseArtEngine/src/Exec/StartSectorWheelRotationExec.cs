/*
 * Starts a sector wheel spin and keeps the wheel object in the data builder under the animation
 * object name, where later execs look it up. When the message holds no wheel under that name,
 * OnExec resolves resource, sector count, start sector and an optional ticker sound from the
 * message, builds the wheel and saves it. When a wheel already exists, OnExec starts it straight
 * away and saves the same object again. CreateAction looks the wheel up by that name and returns
 * an action that starts it in the direction fixed at construction.
 */
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Behaviors;
using System;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Implementation;
using Linq.Extras;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Rotation;
using System.Threading.Tasks;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class StartSectorWheelRotationExec : BaseActionExec
    {
        private readonly string _resId;
        private readonly string _condition;
        private readonly string _tickerSound;
        /// <summary>
        /// Sector count and start sector stay strings because they pass through ModifyName against
        /// the message before they are converted to numbers.
        /// </summary>
        private readonly string _sectorCount;
        private readonly string _startSectorNumber;

        private readonly WheelSpinDirection _wheelSpinDirection;

        private readonly string _animationObjectName;
        private readonly IDataBuilder _builder;

        private SectorWheelRotationAnimation _sectorWheelRotationAnimation;

        public StartSectorWheelRotationExec(string resId, string condition, string tickerSound, string sectorCount, bool isClockwise, string startSectorNumber, string animationObjectName, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _resId = resId;
            _condition = condition;
            _tickerSound = tickerSound;
            _sectorCount = sectorCount;
            _startSectorNumber = startSectorNumber;


            //Если isClockwise тру то ставить направление по часовой иначе против часовой
            _wheelSpinDirection = isClockwise ? WheelSpinDirection.Clockwise : WheelSpinDirection.CounterClockwise;
            _animationObjectName = animationObjectName;
            _builder = builder;
        }

        /// <summary>
        /// Because this is async void, control returns to the caller at the first await, before the
        /// wheel is built, and the caller cannot catch exceptions thrown here.
        /// </summary>
        protected override async void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                // A failed condition ends the exec at once, and base.OnExec is never reached.
                context.Ended(context, this);
                return;
            }

            if (!context.Message.TryGetMessage<SectorWheelRotationAnimation>(_animationObjectName, out SectorWheelRotationAnimation animation))
            {
                var resName = ModifyName(_resId, context.Message);
                var sectorCount = ModifyName(_sectorCount, context.Message);
                var curPrizeTransRoot = await GetResource<AbstractNode>(resName, context.Message);
                // The resolved count string is converted here with Int() and again for the ticker
                // with Convert.ToInt32.
                var sectorWheelRotationAnimationBuilder = SectorWheelRotationAnimationBuilder.CreateBuilder(curPrizeTransRoot, sectorCount.Int());

                var startSectorNumberAsString = ModifyName(_startSectorNumber, context.Message);
                // Convert.ToInt32 throws FormatException on text that is not a number and returns
                // 0 for a null string.
                var startSectorNumber = Convert.ToInt32(startSectorNumberAsString);
                sectorWheelRotationAnimationBuilder.SetStartSectorNumber(startSectorNumber);

                var tickerSound = ModifyName(_tickerSound, context.Message);
                if (!tickerSound.IsNullOrEmpty())
                {
                    // A ticker behaviour is added only when the resolved sound name is non-empty.
                    var soundTickerWheelRotationBehavior = new SoundTickerWheelRotationBehavior(await GetResource<ControlNode>(tickerSound, context.Message), Convert.ToInt32(sectorCount), 20f);
                    sectorWheelRotationAnimationBuilder.AddUpdateBehavior(soundTickerWheelRotationBehavior);
                }

                _sectorWheelRotationAnimation = sectorWheelRotationAnimationBuilder.Build();
            }
            else
            {
                // On this branch the field takes the stored wheel, so the save below keeps it.
                _sectorWheelRotationAnimation = animation;
                animation.StartWheel(_wheelSpinDirection);
            }
            
            // Saving on both branches keeps the stored entry and the field on the same wheel, the
            // one CreateAction and WaitStopSectorWheelRotationExec read by name.
            _builder.Save(_animationObjectName, _sectorWheelRotationAnimation);
            base.OnExec(context);
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            // Reads the wheel saved in OnExec under the same name; the returned action starts it
            // with the direction chosen in the constructor.
            var res = context.Message.GetMessage<SectorWheelRotationAnimation>(_animationObjectName);
            var act = new FuncIntervalAction(() => { res.StartWheel(_wheelSpinDirection); }, true);
            return act;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Only this reference is dropped, and the wheel stays in the data builder until
            // another exec deletes it, such as WaitStopSectorWheelRotationExec with disposal
            // enabled.
            _sectorWheelRotationAnimation = null;
        }

        public override string ToString()
        {
            return $"StartSectorWheelRotationExec _resId:{_resId}, _tickerSound:{_tickerSound}, _sectorCount:{_sectorCount}, _startSectorNumber:{_startSectorNumber}, _animationObjectName:{_animationObjectName}";
        }
    }
}
