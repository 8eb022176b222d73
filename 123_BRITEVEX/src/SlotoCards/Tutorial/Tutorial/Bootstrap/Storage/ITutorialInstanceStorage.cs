/*
 * Internal read-write slot for one PresentationRoot instance.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Bootstrap.Storage
{
    interface ITutorialInstanceStorage
    {
        PresentationRoot Instance { get; set; }
    }
}
