// Stand-in for the ApiCommunication.JsonBased.Json namespace, which 125/SlotoStore imports; no type of it is used there.
namespace ApiCommunication.JsonBased.Json
{
}
