using Autofac;
using BRITEVEX.Snakes.Shield.View;

namespace BRITEVEX.Snakes.Shield.Boostrap
{
    /// <summary>
    /// Registers the Snakes shield's pieces in the feature's scope: its activation view and its info popup.
    /// </summary>
    public class SnakeShieldBuilder
    {
        public void Build(ContainerBuilder builder, string scope)
        {
            builder.RegisterType<ShieldActivationView>().ExternallyOwned();
            builder.RegisterType<SnakeShieldInfoPopup>().ExternallyOwned();
        }
    }
}
