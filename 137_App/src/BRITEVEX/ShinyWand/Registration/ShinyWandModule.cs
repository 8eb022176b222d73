using Autofac;

namespace BRITEVEX.ShinyWand.Registration
{
    /// <summary>
    /// The shiny wand's module, named by ModulesRegistratorCommand. The tree holds none of the wand's own services:
    /// only its callers (the album's shiny wand indication, registered by SlotoCardsV2's album, which asks
    /// "BRITEVEX.ShinyWand"/"GetUserState" and sends "OpenShinyWand", and the wand's sku customizer, registered by the
    /// sku handler), so there is nothing here to register.
    /// </summary>
    public class ShinyWandModule : Module
    {
    }
}
