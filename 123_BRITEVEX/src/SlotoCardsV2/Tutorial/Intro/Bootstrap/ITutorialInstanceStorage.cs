/*
 * Holds a single presentation root reference for the tutorial that can be read and set.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap
{
    internal interface ITutorialInstanceStorage
    {
        PresentationRoot Instance { get; set; }
    }
}
