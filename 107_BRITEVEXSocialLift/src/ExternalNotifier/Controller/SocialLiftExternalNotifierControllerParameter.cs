/*
 * Bundles the six game services used by the notifier controller into one constructor argument, so
 * the controller takes the event bus plus this single object. Each field is readonly and set once
 * in the constructor.
 */
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.ExternalNotifier.Controller
{
    public class SocialLiftExternalNotifierControllerParameter
    {
        public readonly ISocialLiftOnFireService OnFireService;
        public readonly ISocialLiftEmojiService EmojiService;
        public readonly ISocialLiftRoomService RoomService;
        public readonly ISocialLiftBonusGameService SocialBonusService;
        public readonly ISocialLiftBigMegaWinService BigMegaWinService;
        public readonly ISocialLiftBoardService BoardService;

        /// <summary>
        /// No argument is checked here, so a null service only shows up when the controller first
        /// uses it.
        /// </summary>
        public SocialLiftExternalNotifierControllerParameter(
            ISocialLiftOnFireService onFireService,
            ISocialLiftEmojiService emojiService,
            ISocialLiftRoomService roomService,
            ISocialLiftBonusGameService socialBonusService,
            ISocialLiftBigMegaWinService bigMegaWinService,
            ISocialLiftBoardService boardService)
        {
            OnFireService = onFireService;
            EmojiService = emojiService;
            RoomService = roomService;
            SocialBonusService = socialBonusService;
            BigMegaWinService = bigMegaWinService;
            BoardService = boardService;
        }
    }
}
