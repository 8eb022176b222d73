/*
 * Collects the string keys for the "AlienFarmers" event topic and for its anticipation events:
 * start, UFO with lightning, UFO without lightning, and finish. Senders and listeners must use
 * these same strings to match.
 */
namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersConstants
    {
        public const string FarmInvadersEventTopic = "AlienFarmers";
        
        public const string AnticipationStartedEvent              = "AnticipationStarted";
        public const string UfoAnticipationWithLightningEvent     = "UfoAnticipationWithLightning";
        public const string UfoAnticipationWithoutLightningEvent  = "UfoAnticipationWithoutLightning";
        public const string AnticipationFinishedEvent             = "AnticipationFinished";
    }
}
