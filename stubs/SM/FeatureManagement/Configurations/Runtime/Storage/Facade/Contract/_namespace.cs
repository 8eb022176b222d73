// Stand-in written from the program's callers: namespace SM.FeatureManagement.Configurations.Runtime.Storage.Facade.Contract is used here but not held by this program.

namespace SM.FeatureManagement.Configurations.Runtime.Storage.Facade.Contract
{
}
