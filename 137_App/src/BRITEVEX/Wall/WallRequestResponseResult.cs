// The wall server's refusals of a sent trade item, by its error codes (the posts' error texts are named "Error_<code>").
namespace BRITEVEX.Wall
{
    public enum WallRequestResponseResult
    {
        UserNotInWall = 3070001,
        Expired = 3070004,
        AlreadyHelped = 3070005,
        NotFound = 3070006
    }
}
