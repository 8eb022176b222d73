using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Eligibility.Registration
{
    /// <summary>
    /// The eligibility feature's module, named by ModulesRegistratorCommand. The tree holds none of the feature's own
    /// classes (only its API's model, which the machines' segmentation total bet component reads from
    /// "BRITEVEX.Eligibility"/"EligibilityTotalBetsUpdated"; nothing answers its "RequestEligibilityTotalBets"), so it
    /// registers nothing.
    /// </summary>
    public class EligibilityModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
        }
    }
}
