// The ApiCommunication.API.Infra.Builders namespace, which 026's age consent service imports; no type of it is used in the build.
namespace ApiCommunication.API.Infra.Builders
{
}
