/*
 * Wraps the static SwitchContext.To call behind IBaccaratContext so it can be injected.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Threading;

namespace BRITEVEX.Baccarat.Context
{
    public class BaccaratContext : IBaccaratContext
    {
        public async Task SwitchContextTo(ActionCollectionPass pass) => await SwitchContext.To(pass);
    }
}
