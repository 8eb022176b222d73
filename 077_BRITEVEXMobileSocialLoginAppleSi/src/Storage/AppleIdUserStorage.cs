/*
 * Persists one Apple ID user as six string entries in a secure key-value store, with one fixed key
 * per AppleIdUser field. TryGetUser rebuilds the user from those keys, SetUser writes all six, and
 * ClearUser removes all six. Because a single user is kept, saving another account overwrites the
 * same entries; the controller clears them first when the identifier changes.
 */
using AppleId.Model;
using Core.Settings;
using System;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Storage
{
    public class AppleIdUserStorage : IAppleIdUserStorage
    {
        /// <summary>
        /// Each key holds one AppleIdUser field. Renaming a key makes previously saved values
        /// unreachable.
        /// </summary>
        private const string AppleIdUserIdentifier = "AppleIdUserIdentifierKey";
        private const string AppleIdUserFirstName = "AppleIdUserFirstNameKey";
        private const string AppleIdUserLastName = "AppleIdUserLastNameKey";
        private const string AppleIdUserEmail = "AppleIdUserEmailKey";
        private const string AppleIdUserIdentityToken = "AppleIdUserIdentityTokenKey";
        private const string AppleIdUserAuthCode = "AppleIdUserAuthCodeKey";

        private readonly ISecureKeyValueStorage _secureKeyValueStorage;

        public AppleIdUserStorage(ISecureKeyValueStorage secureKeyValueStorage)
        {
            _secureKeyValueStorage = secureKeyValueStorage;
        }

        public bool TryGetUser(out AppleIdUser appleIdUser)
        {
            // Returns true whenever all six reads return without throwing, whatever values they
            // hold.
            try
            {
                appleIdUser = new AppleIdUser
                {
                    userIdentifier = _secureKeyValueStorage.Get<string>(AppleIdUserIdentifier),
                    firstName = _secureKeyValueStorage.Get<string>(AppleIdUserFirstName),
                    lastName = _secureKeyValueStorage.Get<string>(AppleIdUserLastName),
                    email = _secureKeyValueStorage.Get<string>(AppleIdUserEmail),
                    identityToken = _secureKeyValueStorage.Get<string>(AppleIdUserIdentityToken),
                    authCode = _secureKeyValueStorage.Get<string>(AppleIdUserAuthCode)
                };

                return true;
            }
            catch (Exception)
            {
                // Any exception from a read gives a new empty AppleIdUser and false, so the out
                // value is never null.
                appleIdUser = new AppleIdUser();
                return false;
            }
        }

        public void ClearUser()
        {
            _secureKeyValueStorage.Remove(AppleIdUserIdentifier);
            _secureKeyValueStorage.Remove(AppleIdUserFirstName);
            _secureKeyValueStorage.Remove(AppleIdUserLastName);
            _secureKeyValueStorage.Remove(AppleIdUserEmail);
            _secureKeyValueStorage.Remove(AppleIdUserIdentityToken);
            _secureKeyValueStorage.Remove(AppleIdUserAuthCode);
        }

        public void SetUser(AppleIdUser user)
        {
            // Put is called for every field, including ones the argument leaves null, so each
            // entry takes the argument's value.
            _secureKeyValueStorage.Put(AppleIdUserIdentifier, user.userIdentifier);
            _secureKeyValueStorage.Put(AppleIdUserFirstName, user.firstName);
            _secureKeyValueStorage.Put(AppleIdUserLastName, user.lastName);
            _secureKeyValueStorage.Put(AppleIdUserEmail, user.email);
            _secureKeyValueStorage.Put(AppleIdUserIdentityToken, user.identityToken);
            _secureKeyValueStorage.Put(AppleIdUserAuthCode, user.authCode);
        }
    }
}
