/*
 * A typed provider keyed by JSON asset config: request a resource, check if it is ready, or await
 * the animation view.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.View;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceProviders
{
    public interface IPrecogResourceProvider
    {
        string ProviderType { get; }
        
        Task<IPrecogAnimationView> GetResource(JObject assetsConfig);
        void RequestResource(JObject assetsConfig);

        bool IsResourceReady(JObject assetsConfig);
    }
}
