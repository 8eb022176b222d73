/*
 * Carries the Authenticated event's payload as public, mutable fields; the second constructor sets
 * only userIdentifier.
 */
namespace AppleId.Model
{
    public class AppleIdUser
    {
        public string identityToken;
        public string authCode;
        public string userIdentifier;

        public string firstName;
        public string lastName;
        public string email;

        public AppleIdUser() { }

        public AppleIdUser(string userIdentifier)
        {
            this.userIdentifier = userIdentifier;
        }

        public override string ToString()
        {
            // Null fields print as empty text, and tokens appear unmasked.
            return $"idToken={identityToken}; authCode={authCode}; userIdentifier={userIdentifier}; firstName={firstName}; lastName={lastName}; email={email}";
        }
    }
}
