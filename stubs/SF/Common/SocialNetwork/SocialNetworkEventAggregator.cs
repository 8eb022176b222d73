// Stand-in for SF.Common.SocialNetwork's social-network event aggregator (maker's framework, not in the tree): the contract
// that 133's FacebookModule and 075 take, its implementation, and the framework module that registers it.
using Autofac;

namespace SF.Common.SocialNetwork
{
    public interface ISocialNetworkEventAggregator
    {
    }

    public class SocialNetworkEventAggregator : ISocialNetworkEventAggregator
    {
    }

    public class SocialNetworkEventAggregatorModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SocialNetworkEventAggregator>().As<ISocialNetworkEventAggregator>().SingleInstance();
        }
    }
}
