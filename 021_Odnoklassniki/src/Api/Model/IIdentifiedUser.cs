/*
 * Minimal user shape holding only Id, implemented by both Friend and User.
 */
namespace Odnoklassniki.Api.Model
{
    public interface IIdentifiedUser
    {
        string Id { get; }
    }
}
