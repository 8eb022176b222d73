using System.IO;

namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// The poll to show and where it came from; a background stream, when given, is used before the poll's own
    /// background URL. SourceTrigger goes with the player's vote.
    /// </summary>
    public class ChoosePromoParams
    {
        public string PollId { get; set; }
        public long SourceId { get; set; }
        public ChoosePromoSourceType SourceType { get; set; }
        public ChoosePromoSourceTrigger SourceTrigger { get; set; }
        public Stream BackgroundStream { get; set; }
    }
}
