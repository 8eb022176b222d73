using System.Collections.Generic;
using BRITEVEX.Arena.Bootstrap;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The Android flavour of the bootstrapper: the platform's modules come from the activity.
    /// </summary>
    public abstract class AndroidBootstrapperBase : BootstrapperBase
    {
        protected AndroidBootstrapperBase(IEnumerable<IModuleBootstrapper> additionalModules) : base(additionalModules)
        {
        }
    }
}
