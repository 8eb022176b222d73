// A clan's members as the clans service gives them (123's ClansService.GetClanUserList), with their avatars. Empty (no
// members read yet) and WithError (the server failed or a member did not validate) are shared instances callers
// compare with.
namespace BRITEVEX.Clans.API.Model
{
    public class ClanUserListModel
    {
        public static readonly ClanUserListModel Empty = new ClanUserListModel(new ClanUserModel[0]);

        public static readonly ClanUserListModel WithError = new ClanUserListModel(new ClanUserModel[0]);

        public ClanUserListModel(ClanUserModel[] users)
        {
            Users = users;
        }

        public ClanUserModel[] Users { get; }
    }
}
