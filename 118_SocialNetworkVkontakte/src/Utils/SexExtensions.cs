/*
 * Maps the VK sex enum onto the shared Gender type; NotSpecified and any value outside the listed
 * cases both become Gender.Unknown.
 */
using SocialNetwork.Features;

namespace SocialNetwork.Vkontakte.Utils
{
    public static class SexExtensions
    {
        public static Gender ToGender(this global::Vkontakte.DTOs.Output.Sex sex)
        {
            switch (sex)
            {
                case global::Vkontakte.DTOs.Output.Sex.Female:
                    return Gender.Female;
                case global::Vkontakte.DTOs.Output.Sex.Male:
                    return Gender.Male;
                case global::Vkontakte.DTOs.Output.Sex.NotSpecified:
                    return Gender.Unknown;
                // Reached by enum values not named above, such as an unlisted numeric cast.
                default:
                    return Gender.Unknown;
            }
        }
    }
}
