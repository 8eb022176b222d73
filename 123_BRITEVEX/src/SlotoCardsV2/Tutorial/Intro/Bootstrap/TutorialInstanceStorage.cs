/*
 * Remembers the last tutorial root built, so ShowTutorialCommand can dispose a run that is still
 * in progress.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap
{
    internal class TutorialInstanceStorage : ITutorialInstanceStorage
    {
        public PresentationRoot Instance { get; set; }
    }
}
