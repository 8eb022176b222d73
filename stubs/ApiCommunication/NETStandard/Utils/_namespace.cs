// Stand-in: the namespace ApiCommunication.NETStandard.Utils, which a file of 123 imports; its types stand beside this file.
namespace ApiCommunication.NETStandard.Utils
{
}
