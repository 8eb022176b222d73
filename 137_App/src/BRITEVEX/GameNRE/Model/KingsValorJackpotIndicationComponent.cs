// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotIndicationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotIndicationComponent : global::BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.JackpotIndicationComponent
    {
        /// <summary>The jackpot panel's scene.</summary>
        protected string ResourcePath;
        public void SetResourcePath(string resourcePath) => ResourcePath = resourcePath;
        public global::BRITEVEX.GameNRE.Model.KingsValorJackpotUnlockerComponentConfigurationDto MegaConfiguration { get; set; }
        public global::BRITEVEX.GameNRE.Model.KingsValorJackpotUnlockerComponentConfigurationDto GrandConfiguration { get; set; }
    }
}
