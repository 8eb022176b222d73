// Stand-in for the framework's UnauthorizedSessionHandler (BRITEVEX.Mobile.Relogin.Controller): the network layer hands
// it a social network's refusal of the player's session (the network session died), and it tells its listeners (the
// session monitor) which source asked.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Mobile.Relogin.Controller
{
    public class UnauthorizedSessionHandler
    {
        public event Action<string> SessionUnauthorized;

        public void Handle(string source) => SessionUnauthorized?.Invoke(source);
    }

    public class UnauthorizedSessionHandlerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UnauthorizedSessionHandler>().AsSelf().SingleInstance();
        }
    }
}
