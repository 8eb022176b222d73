/*
 * Connects the inner wheel's view, interactor and animator into the common wheel-component flow.
 * InitializeWheel caches the wheel model and asks the interactor for each wedge's image URL,
 * passing the ones it finds to the view. Spin plays the animator's phases only once a model is
 * cached. ScheduleStop tells the animator which wedge to stop on and stores the winning wedge's
 * reward image URL through the interactor.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Animation;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.View;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Component
{
    internal class WOSInnerWheelComponent : IWOSInnerWheelComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WOSInnerWheelComponent));
        
        private readonly IWOSInnerWheelView _wosInnerWheelView;
        private readonly IWOSInnerWheelInteractor _wosInnerWheelInteractor;
        private readonly IWosInnerWheelAnimator _wosInnerWheelAnimator;

        private WheelModel _cachedWheel;

        public WOSInnerWheelComponent(
            IWOSInnerWheelView wosInnerWheelView,
            IWOSInnerWheelInteractor wosInnerWheelInteractor,
            IWosInnerWheelAnimator wosInnerWheelAnimator)
        {
            _wosInnerWheelView = wosInnerWheelView;
            _wosInnerWheelInteractor = wosInnerWheelInteractor;
            _wosInnerWheelAnimator = wosInnerWheelAnimator;
        }

        public Task<Unit> InitializeWheel(WheelModel wheelModel)
        {
            // A null model returns at once and leaves any earlier cached wheel in place.
            if (wheelModel == null)
            {
                return Task.FromResult(Unit.Nothing);
            }

            _cachedWheel = wheelModel;

            foreach (var wedge in wheelModel.Wedges)
            {
                SetupWedge(wedge);
            }

            return Task.FromResult(Unit.Nothing);
        }

        public async Task<Unit> Spin(CancellationToken stopToken)
        {
            // Without an initialized wheel the spin completes at once and no animation runs.
            if (_cachedWheel != null)
            {
                await _wosInnerWheelAnimator.PlaySpinAnimation(stopToken);
            }

            return Unit.Nothing;
        }

        public void ScheduleStop(int position)
        {
            _wosInnerWheelAnimator.SetWinningWadge(position);                     
            // Wedges are matched by ViewIndex, not by list position, and this needs a model cached
            // by InitializeWheel. A position with no matching wedge passes null on to the
            // interactor, whose GetRewardImage reads the wedge's Multiplier.
            var winwedge = _cachedWheel.Wedges.FirstOrDefault(x => x.ViewIndex == position);
            _wosInnerWheelInteractor.CacheRewardAssetKey(winwedge); 
        }

        public async Task<Unit> ShowStartInnerWheelAnim(CancellationToken cancellationToken)
        {
             await _wosInnerWheelView.ShowStartAnimation(cancellationToken);
            
            return Unit.Nothing;
        }

        public void SetInnerWheelEnabled(bool value)
        {
            _wosInnerWheelView.SetInnerWheelActive(value);
        }

        public void SetWinningWedgeImmediate(int position)
        {
           _wosInnerWheelAnimator.SetWinningState(position); 
        }

        public Task<Unit> HideSuperstar()
        {
            // HideMoveNode does its work synchronously, so its task is not awaited.
            _wosInnerWheelAnimator.HideMoveNode();
            
            return Task.FromResult(Unit.Nothing);
        }

        private void SetupWedge(WedgeModel wedge)
        {
            var imageUrl = _wosInnerWheelInteractor.GetRewardImage(wedge);
            var index = wedge.ViewIndex;

            if (imageUrl != null)
            {
                _wosInnerWheelView.SetupInnerReward(index, imageUrl);
            }
            else
            {
                // A wedge without an image URL is logged and gets no reward in the view, and setup
                // carries on with the other wedges.
                Log.Error("Not found image for inner wadge");
            }
        }
    }
}
