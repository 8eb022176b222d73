// Stand-in for the framework's marker of a server data object (SF.Common.Dto.IDto).
namespace SF.Common.Dto
{
    public interface IDto
    {
    }
}
