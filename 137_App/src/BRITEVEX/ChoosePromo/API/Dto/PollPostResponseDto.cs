using System.Collections.Generic;

namespace BRITEVEX.ChoosePromo.API.Dto
{
    /// <summary>
    /// The options the server recorded for the vote (those it chose when the player left the choice to it).
    /// </summary>
    public class PollPostResponseDto : List<PostedChoiceDto>
    {
    }
}
