/*
 * Wraps a character result as a room user choice. Two shared instances cover the Unknown and
 * CloseSocialLift results, but the public constructor allows others, so compare Result rather than
 * references.
 */
namespace BRITEVEX.SocialLift.Model
{
    public class SocialLiftRoomUserChoice
    {
        public SocialLiftRoomUserChoice(SocialLiftCharacterResult result)
        {
            Result = result;
        }
        
        public SocialLiftCharacterResult Result { get; }
        
        public static readonly SocialLiftRoomUserChoice Unknown = new SocialLiftRoomUserChoice(SocialLiftCharacterResult.Unknown);
        public static readonly SocialLiftRoomUserChoice CloseSocialLift = new SocialLiftRoomUserChoice(SocialLiftCharacterResult.CloseSocialLift);
    }
}
