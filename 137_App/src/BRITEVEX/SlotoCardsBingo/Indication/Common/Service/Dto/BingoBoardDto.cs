using System;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto
{
    /// <summary>
    /// A board as the indications show it: its id and when it runs.
    /// </summary>
    public class BingoBoardDto
    {
        public string boardId;
        public DateTime startAt;
        public DateTime endAt;
    }
}
