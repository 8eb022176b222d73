/*
 * Immutable user record with the same string fields as Friend, including Age, and an Id for
 * IIdentifiedUser.
 */
namespace Odnoklassniki.Api.Model
{
    public class User : IIdentifiedUser
    {
        /// <summary>
        /// The parameter order is age, first, last, name, id; all are strings, so swapped arguments
        /// compile.
        /// </summary>
        public User(string age, string firstName, string lastName, string name, string id)
        {
            Age = age;
            FirstName = firstName;
            LastName = lastName;
            Name = name;
            Id = id;
        }

        public string Age { get; }
        public string FirstName { get; }
        public string LastName { get; }
        public string Name { get; }
        public string Id { get; }
    }
}
