using Autofac;
using BRITEVEX.AutofacExtensions;

namespace IXTALOR.Serialization.NewtonsoftJson
{
    /// <summary>
    /// The real-time layer's JSON serialization: the message coder for transport messages and the DTO formatter.
    /// </summary>
    public class NewtonsoftJsonSerializationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<JsonMessageCoder>().As<IMessageCoder<string>>().SingleInstance();
            builder.RegisterType<JsonDtoFormatter>().As<IDtoFormatter>().SingleInstance();
        }
    }
}
