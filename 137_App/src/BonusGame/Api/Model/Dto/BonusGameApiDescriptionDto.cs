using Core.Utils;

namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// The player's open bonus games of one type, as the bonus game service lists them.
    /// </summary>
    public class BonusGameApiDescriptionDto
    {
        public BonusGameInfoDto[] games = Array<BonusGameInfoDto>.Empty;
    }
}
