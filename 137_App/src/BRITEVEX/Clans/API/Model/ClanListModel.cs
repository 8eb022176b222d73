// A list of clans as the clans service gives it (123's ClansService: found by a search or read by their ids). Empty
// (the server's clans did not validate) and WithError (the server failed) are shared instances callers compare with.
namespace BRITEVEX.Clans.API.Model
{
    public class ClanListModel
    {
        public static readonly ClanListModel Empty = new ClanListModel(new ClanModel[0]);

        public static readonly ClanListModel WithError = new ClanListModel(new ClanModel[0]);

        public ClanListModel(ClanModel[] models)
        {
            Clans = models;
        }

        public ClanModel[] Clans { get; }
    }
}
