/*
 * Maps Mail.Ru's integer sex code to Gender: 0 gives Male, 1 gives Female, and any other value
 * gives Unknown.
 */
using SocialNetwork.Features;

namespace SocialNetwork.MailRu.Utils
{
    static class IntExtensions
    {
        public static Gender ToGender(this int gender)
        {
            switch (gender)
            {
                case 0:
                    return Gender.Male;
                case 1:
                    return Gender.Female;
                default:
                    return Gender.Unknown;
            }
        }
    }
}
