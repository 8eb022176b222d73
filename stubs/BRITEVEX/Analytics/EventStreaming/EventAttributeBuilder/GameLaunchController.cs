// Stand-in written from the program's callers: BRITEVEX.Analytics.EventStreaming.EventAttributeBuilder.GameLaunchController is used here but not held by this program.

namespace BRITEVEX.Analytics.EventStreaming.EventAttributeBuilder
{
    public partial class GameLaunchController
    {
        public virtual global::BRITEVEX.Games.API.GameIcon.GameIconViewModel Game { get; set; }
        public virtual dynamic LaunchSource { get; set; }
        public virtual string LaunchSourceAdditionalId { get; set; }
    }
}
