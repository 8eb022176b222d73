/*
 * Bundles a room service, the launch source and four other feature services into one object whose
 * readonly fields are set only in the constructor.
 */
using BRITEVEX.SocialLift.Service;
using BRITEVEX.SocialLift.Model;

namespace BRITEVEX.SocialLift.Room.Controller
{
    public class SocialLiftRoomControllerParameter
    {
        public readonly ISocialLiftRoomService RoomService;

        public readonly SocialLiftLaunchSource LaunchSource;
		public readonly ISocialLiftInactiveStateService InactiveStateService;

		public readonly ISocialLiftBigMegaWinService BigMegaWinService;
		public readonly ISocialLiftEmojiService EmojiService;

        public readonly ISocialLiftOnFireService OnFireService;

		/// <summary>
		/// Arguments are stored as passed, with no null checks, so a null service stays null until
		/// it is first used.
		/// </summary>
		public SocialLiftRoomControllerParameter
            (
                ISocialLiftRoomService roomService,
                SocialLiftLaunchSource launchSource,
                ISocialLiftInactiveStateService inactiveStateService,
				ISocialLiftBigMegaWinService bigMegaWinService,
				ISocialLiftEmojiService emojiService,
                ISocialLiftOnFireService onFireService
            )
        {
            RoomService = roomService;
            LaunchSource = launchSource;
            InactiveStateService = inactiveStateService;
            BigMegaWinService = bigMegaWinService;
            EmojiService = emojiService;
            OnFireService = onFireService;
        }
    }
}
