// Stand-in: the namespace ApiCommunication.API.Common, which a file of 123 imports; its types stand beside this file.
namespace ApiCommunication.API.Common
{
}
