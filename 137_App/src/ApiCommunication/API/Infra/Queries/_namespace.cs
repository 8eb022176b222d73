// The program's own namespace ApiCommunication.API.Infra.Queries, which 114's WOSApi import; none of its classes is used in the build.
namespace ApiCommunication.API.Infra.Queries
{
}
