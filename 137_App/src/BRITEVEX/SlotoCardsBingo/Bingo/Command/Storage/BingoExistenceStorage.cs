using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Command.Storage
{
    /// <summary>
    /// The board presentation that is open, if any (one for the whole app).
    /// </summary>
    public class BingoExistenceStorage : IBingoExistenceStorage
    {
        public PresentationRoot BingoExistence { get; set; }
    }
}
