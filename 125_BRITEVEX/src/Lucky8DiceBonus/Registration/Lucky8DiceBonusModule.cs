/*
 * Registers two bonus-game configurations with Autofac. Both use the same configuration type and
 * differ only in asset tag, scene resource path and jackpot panel info. Each is exposed as
 * IBonusGameConfiguration with "types" metadata naming the game types it applies to.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.Lucky8DiceBonus.BonusGameContainer;

namespace BRITEVEX.Lucky8DiceBonus.Registration
{
    public class Lucky8DiceBonusModule : IModuleBootstrapper
    {
        public void Register( ContainerBuilder builder )
        {
            builder.RegisterType<Lucky8DiceBonusGameConfiguration>()
                .WithParameter( "assetTag", "dice_bonus_game" )
                .WithParameter( "resourcePath", "DiceModule/Lucky8DiceBonus/game/scene@.object" )
                .WithParameter( "personalJackpotPanelInfo", Lucky8DiceBonusGameConstants.JackpotPanelInfo )
                .As<IBonusGameConfiguration>().WithMetadata("types", new[] { "AmazeMeDice", "AmazeMeDiceSlotoQuest", "AmazeMeDice_mfe" });

            // Both registrations share one service type. Autofac keeps both for collection
            // resolves, while a single resolve gets this later one unless it is filtered by
            // metadata.
            builder.RegisterType<Lucky8DiceBonusGameConfiguration>()
                .WithParameter( "assetTag", "dice_space_bonus_game" )
                .WithParameter( "resourcePath", "DiceModule/Lucky8SpaceDiceBonus/game/scene@.object" )
                .WithParameter( "personalJackpotPanelInfo", Lucky8DiceBonusGameConstants.JackpotPanelOuterSpaceInfo )
                .As<IBonusGameConfiguration>().WithMetadata("types", new[] { "OuterSpaceDice", "OuterSpaceDiceSlotoQuest", "OuterSpaceDice_mfe" });
        }
    }
}
