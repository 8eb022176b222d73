/*
 * Grammatical cases for names, numbered explicitly from 0 to 5.
 */
namespace Vkontakte.DTOs.Input
{
    internal enum FriendsNameCase
    {
        Nominative = 0,
        Genitive = 1,
        Dative = 2,
        /// <summary>
        /// The first letter of this name is Cyrillic, so typing "Accusative" with a Latin A will
        /// not find it.
        /// </summary>
        Аccusative = 3,
        Instrumental = 4,
        Prepositional = 5
    }
}
