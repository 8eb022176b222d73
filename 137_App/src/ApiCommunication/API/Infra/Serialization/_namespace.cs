// The ApiCommunication.API.Infra.Serialization namespace, which 072's register and connect calls import; no type of it
// is used in the build.
namespace ApiCommunication.API.Infra.Serialization
{
}
