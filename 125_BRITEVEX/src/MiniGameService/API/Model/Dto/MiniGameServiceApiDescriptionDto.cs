/*
 * Response of a games query: a games array, empty by default, holding each game's id, type and
 * untyped info.
 */
using Core.Utils;

namespace BRITEVEX.MiniGameService.API.Model.Dto
{
    public class MiniGameServiceApiDescriptionDto
    {
        public MiniGamesInfoDto[] games = Array<MiniGamesInfoDto>.Empty;
    }
    
    
    public class MiniGamesInfoDto
    {
        public string gameId;
        public string type;
        public object info;
    }
}
