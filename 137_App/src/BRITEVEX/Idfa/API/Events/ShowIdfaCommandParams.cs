using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.Idfa.API.Events
{
    /// <summary>
    /// "IdfaTopic"/"ShowIdfa": where the tracking-consent prompt is shown and until when, whether the game's own
    /// popup before the system prompt is skipped, and whether the player is signed in again once consent is given.
    /// </summary>
    public class ShowIdfaCommandParams
    {
        public IViewContext ViewContext { get; set; }

        public CancellationToken StopToken { get; set; }

        public bool SkipCustomIdfaPopup { get; set; }

        public bool WithRelogin { get; set; }
    }
}
