/*
 * String-backed set of leave reasons. The private constructor limits it to the two shared
 * instances, which can be compared by reference, with Value holding their text.
 */
namespace BRITEVEX.SocialLift.Model
{
    public class SocialLiftLeaveReasons
    {
        private SocialLiftLeaveReasons(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static readonly SocialLiftLeaveReasons ChangeFloor = new SocialLiftLeaveReasons("change_floor");
        public static readonly SocialLiftLeaveReasons Leave = new SocialLiftLeaveReasons("leave");
    }
}
