/*
 * Drives the lift loading animation on an ISocialLiftLoadingView. On construction it shows floor 1
 * and waits for the view's first Opened event. It then plays the door closing if enabled, raises
 * ViewFullCovered, steps through generated fake floors over about two seconds, lands on the target
 * floor, plays the door opening and closes the view. Each await is followed by a stop-token check,
 * so cancellation ends the sequence without touching the view any further.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Loading.View;
using BRITEVEX.SocialLift.Util;

namespace BRITEVEX.SocialLift.Loading.Presenter
{
    public class SocialLiftLoadingPresenter : PresenterBase<ISocialLiftLoadingView>
    {
        private const int FakeCounts = 5;        
        /// <summary>
        /// Total time spread across all fake floors, not the time per floor.
        /// </summary>
        private const int IncreaseFloorsDurationInMilliseconds = 2000;
        private const string FirstFloor = "1";
        
        public event Action ViewFullCovered = () => { };
        
        private string _floorNumber;
        private readonly Random _random;
        private CancellationToken _stopToken;
        private bool withCloseAnimation;

        public SocialLiftLoadingPresenter(PresenterParameters parameters, SocialLiftLoadingPresenterParameters additionalParams) 
            : base(parameters)
        {
            _stopToken = additionalParams.StopToken;
            _floorNumber = additionalParams.FloorNumber;
            withCloseAnimation = additionalParams.WithCloseAnimation;
            // Seeded from the current millisecond, a value from 0 to 999.
            _random = new Random(DateTime.Now.Millisecond);
            
            View.SetFloorValue(SocialLiftFloorUtil.GetViewFloor(FirstFloor));
            View.Opened += OnViewOpened;
        }

        /// <summary>
        /// Unsubscribes first so the sequence starts only once even if the view opens again; Play
        /// is started without being awaited.
        /// </summary>
        private void OnViewOpened()
        {
            View.Opened -= OnViewOpened;
            Play();
        }

        private async Task Play()
        {
            if (withCloseAnimation)
            {
                await View.ShowCloseDoorAnimation();
            }

            if (_stopToken.IsCancellationRequested)
            {
                return;
            }

            // Raised even when the close animation is off, right after the view opens.
            ViewFullCovered();
            View.Root_Counting();
            
            // FloorNumber must be integer text here, because Convert.ToInt32 parses it.
            var floors = SocialLiftFloorUtil.GenerateFakeFloors(Convert.ToInt32(_floorNumber), FakeCounts, _random);
            // Integer division: with five floors each one shows for 2000 / 5 = 400 ms; with three,
            // for 666 ms.
            var timeOut = IncreaseFloorsDurationInMilliseconds / floors.Count;
            foreach (var floor in floors)
            {
                View.SetFloorValue(SocialLiftFloorUtil.GetViewFloor(floor.ToString()));
                // The wait receives the stop token, and the check after it leaves the loop once
                // cancellation is requested.
                await GameTimer.Wait(timeOut, View.FramePulse, _stopToken);

                if (_stopToken.IsCancellationRequested)
                {
                    return;
                }
            }
            
            // The real floor replaces the last fake one before the doors open.
            View.SetFloorValue(SocialLiftFloorUtil.GetViewFloor(_floorNumber));

            await View.ShowOpenDoorAnimation();

            if (_stopToken.IsCancellationRequested)
            {
                return;
            }

            View.Close();
        }
    }
}
