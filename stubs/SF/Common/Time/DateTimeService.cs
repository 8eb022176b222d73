// Stand-in for the framework's clock (SF.Common.Time.DateTimeService): the device's current time.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Time
{
    public class DateTimeService : IDateTimeService
    {
        public DateTime UtcNow() => DateTime.UtcNow;
    }

    public class DateTimeServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DateTimeService>().As<IDateTimeService>().SingleInstance();
        }
    }
}
