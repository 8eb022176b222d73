using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.ReelCarts.Registration
{
    /// <summary>
    /// The reel carts feature's module (named by ModulesRegistratorCommand). The feature's part in the tree is its
    /// contracts only (IReelCartsApi, IReelCartsService, ICartsResourceProvider): no implementation of them and no
    /// handler of the slots' "BRITEVEX.Carts" events is in the tree, so it has nothing to register.
    /// </summary>
    public class CartsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
        }
    }
}
