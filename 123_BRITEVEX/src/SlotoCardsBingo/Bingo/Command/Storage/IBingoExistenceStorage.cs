/*
 * Read-write slot holding one PresentationRoot for the bingo board.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Command.Storage
{
    public interface IBingoExistenceStorage
    {
        PresentationRoot BingoExistence { get; set; }
    }
}
