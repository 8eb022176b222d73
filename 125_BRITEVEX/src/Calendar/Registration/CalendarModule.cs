/*
 * Registers the calendar types with Autofac. The starter is the single shared
 * IFeatureModuleStartable. Controllers, views and the service are ExternallyOwned, so the
 * container does not dispose them. CalendarApi is created once per lifetime scope tagged
 * "Authenticated".
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Calendar.API.Api;
using BRITEVEX.Calendar.Controller;
using BRITEVEX.Calendar.Service;
using BRITEVEX.Calendar.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.Calendar.Registration
{
    public class CalendarModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CalendarModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<CalendarRootController>().ExternallyOwned();
            builder.RegisterType<CalendarGameController>().ExternallyOwned();
            builder.RegisterType<CalendarController>().ExternallyOwned();
            builder.RegisterType<CalendarPopup>().ExternallyOwned();
            builder.RegisterType<CalendarGirlView>().ExternallyOwned();
            builder.RegisterType<CalendarService>().ExternallyOwned();
            // Autofac can resolve ICalendarApi only inside a scope tagged "Authenticated", and
            // each such scope gets its own instance.
            builder.RegisterType<CalendarApi>().As<ICalendarApi>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
