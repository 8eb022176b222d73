/*
 * Loading view: sets the floor text, exposes a frame pulse, runs awaitable door close and open
 * animations, raises Opened, and offers Root_Counting, Close and disposal.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using Monosyne;

namespace BRITEVEX.SocialLift.Loading.View
{
    public interface ISocialLiftLoadingView : IPresenterView , IDisposable
    {
        void SetFloorValue(string floorNumber);

        IFramePulse FramePulse { get; }

        Task ShowCloseDoorAnimation();

        void Root_Counting();

        Task ShowOpenDoorAnimation();

        event Action Opened;

        void Close();
    }
}
