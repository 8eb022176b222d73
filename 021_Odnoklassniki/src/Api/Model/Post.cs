/*
 * Configuration passed to the wall-post dialog; it declares no members.
 */
namespace Odnoklassniki.Api.Model
{
    public class Post
    {
    }
}
