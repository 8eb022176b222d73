/*
 * Bundles the room service and progress presenter that SocialRoomProgressController reads in its
 * constructor; both are exposed as get-only properties set once here.
 */
using JetBrains.Annotations;
using BRITEVEX.SocialLift.Room.Progress.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Room.Progress.Controller
{
    public class SocialRoomProgressControllerParameters
    {
        public ISocialLiftRoomService RoomService { get; }
        public SocialRoomProgressPresenter ProgressPresenter { get; }

        public SocialRoomProgressControllerParameters([NotNull] ISocialLiftRoomService roomService,
            [NotNull] SocialRoomProgressPresenter progressPresenter)
        {
            RoomService = roomService;
            ProgressPresenter = progressPresenter;
        }
    }
}
