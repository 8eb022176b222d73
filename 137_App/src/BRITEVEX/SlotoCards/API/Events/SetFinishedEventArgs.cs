using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCards.API.Events
{
    /// <summary>
    /// A set of the legacy album completed: the set and the server's completion info with its coin bonus.
    /// </summary>
    public class SetFinishedEventArgs
    {
        public SetFinishedEventArgs(SetModel setModel, SetCompleteInfo info)
        {
            SetModel = setModel;
            Info = info;
        }

        public SetModel SetModel { get; }
        public SetCompleteInfo Info { get; }
    }
}
