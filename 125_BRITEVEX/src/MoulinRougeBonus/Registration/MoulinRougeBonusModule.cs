/*
 * Registers MoulinRougeBonusConfiguration as an IBonusGameConfiguration twice, with the "type"
 * metadata values "LaRouge" and "LaRouge_mfe", so a lookup filtered by either value resolves the
 * same configuration type.
 */
using Autofac;

using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MoulinRougeBonus.BonusGameContainer;


namespace BRITEVEX.MoulinRougeBonus.Registration
{
    public class MoulinRougeBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MoulinRougeBonusConfiguration>()
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "LaRouge");

            builder.RegisterType<MoulinRougeBonusConfiguration>()
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "LaRouge_mfe");
        }
    }
}
