// Stand-in written from the program's callers: Monosyne.Entities.IntegrationHelper is used here but not held by this program.

namespace Monosyne.Entities
{
    public partial class IntegrationHelper
    {
        public virtual float Integrate(dynamic interp, float iNTEGRATION_PRECISION) => default;
    }
}
