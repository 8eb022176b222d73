/*
 * Carries a list of user ids in a lowercase public field, ready for deserialization.
 */
namespace Odnoklassniki.Model.Dto
{
    public class InAppFriendsDto
    {
        public string[] uids;
    }
}
