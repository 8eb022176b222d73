using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Calendar.API.Api;

namespace BRITEVEX.Calendar.API.Registration
{
    /// <summary>
    /// 037's server call as the calendar's callers take it: one ICalendarApi per signed-in session (the
    /// "Authenticated" scope, where the game session is). 125's CalendarModule registers the same once it is
    /// in the build; this module goes then.
    /// </summary>
    public class CalendarApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CalendarApi>().As<ICalendarApi>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
