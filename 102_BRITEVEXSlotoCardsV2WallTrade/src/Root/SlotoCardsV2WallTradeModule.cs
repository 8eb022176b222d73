/*
 * Registers the wall ask screen command and the wall ask builder in the Autofac container, each
 * against its interface, when this module is bootstrapped.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.SlotoCardsV2.WallTrade.Bootstrap;
using BRITEVEX.SlotoCardsV2.WallTrade.Command;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Root
{
  public class SlotoCardsV2WallTradeModule : IModuleBootstrapper
  {
    public void Register(ContainerBuilder builder)
    {
      builder.RegisterType<OpenSlotoCardsWallAskScreenCommand>().As<IOpenWallFeatureAskScreenCommand>();
      builder.RegisterType<SlotoCardsWallAskBuilder>().As<ISlotoCardsWallAskBuilder>();
    }
  }
}
