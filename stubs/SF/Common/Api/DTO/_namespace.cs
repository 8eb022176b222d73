// Stand-in for the namespace SF.Common.Api.DTO, which 042 (the tournaments APIs) imports; no type of it is used there.
namespace SF.Common.Api.DTO
{
}
