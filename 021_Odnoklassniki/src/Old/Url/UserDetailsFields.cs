/*
 * User detail fields with explicit values 0 to 3, which stay fixed if members are reordered.
 */
namespace Odnoklassniki.Old.Url
{
    public enum UserDetailsFields
    {
        FirstName = 0,
        LastName = 1,
        Uid = 2,
        Age = 3
    }
}
