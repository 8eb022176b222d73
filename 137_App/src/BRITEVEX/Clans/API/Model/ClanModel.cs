namespace BRITEVEX.Clans.API.Model
{
    /// <summary>
    /// A clan as the clans service gives it; WithError (the server failed or sent a clan that does not validate) is not correct.
    /// </summary>
    public class ClanModel
    {
        public static readonly ClanModel WithError = new ClanModel(null, ClanLogo.Empty, false);

        public ClanModel(string id, ClanLogo logo, bool isCorrect = true)
        {
            Id = id;
            Logo = logo;
            IsCorrect = isCorrect;
        }

        public string Id { get; }

        public ClanLogo Logo { get; }

        public bool IsCorrect { get; }
    }
}
