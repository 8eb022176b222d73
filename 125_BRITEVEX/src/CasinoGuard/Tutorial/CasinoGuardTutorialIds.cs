/*
 * Holds the string ids of the casino guard tutorials and declares a service that raises
 * ShowTutorial, exposes the current tutorial id and asynchronously reports whether a given id has
 * a tutorial.
 */
using System;
using System.Threading.Tasks;

namespace BRITEVEX.CasinoGuard.Tutorial
{
    public static class CasinoGuardTutorialIds
    {
        public const string Intro = "casino-guard.intro";
        public const string FirstSpin = "casino-guard.first-spin";
        public const string Alert = "casino-guard.alert";
        public const string AlertNoPot = "casino-guard.alert-no-pot";
        public const string FailedRaid = "casino-guard.failed-raid";
        public const string FullRaid = "casino-guard.full-raid";
        public const string CollectPot = "casino-guard.collect-pot";
        
        /// <summary>
        /// The value spells the count as three while the constant name uses the digit.
        /// </summary>
        public const string Collect3Pots = "casino-guard.collect-three-pots";
    }
    
    public interface ICasinoGuardTutorialNotificationService
    {
        event Action ShowTutorial;

        string CurrentTutorialId { get; }
        
        Task<bool> HasTutorial(string tutorialId, System.Threading.CancellationToken token);
    }
}
