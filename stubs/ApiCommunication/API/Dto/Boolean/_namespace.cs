// Stand-in for the namespace ApiCommunication.API.Dto.Boolean, which 042 (the tournaments APIs) imports; no type of it is used there.
namespace ApiCommunication.API.Dto.Boolean
{
}
