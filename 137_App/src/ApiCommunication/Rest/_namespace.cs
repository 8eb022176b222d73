// The ApiCommunication.Rest namespace, which 071's register and connect calls import; no type of it is used in the build.
namespace ApiCommunication.Rest
{
}
