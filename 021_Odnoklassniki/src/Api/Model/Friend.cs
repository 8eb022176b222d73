/*
 * Immutable friend record whose fields are all strings, including Age; it satisfies
 * IIdentifiedUser through Id.
 */
namespace Odnoklassniki.Api.Model
{
    public class Friend : IIdentifiedUser
    {
        /// <summary>
        /// All five parameters are strings in the order age, first, last, name, id, so swapped
        /// arguments still compile.
        /// </summary>
        public Friend(string age, string firstName, string lastName, string name, string id)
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
