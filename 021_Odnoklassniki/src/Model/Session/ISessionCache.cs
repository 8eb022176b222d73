/*
 * Holds the current session, replaced by UpdateSession and emptied by Clear; Authenticator treats
 * a null Session as having no login.
 */
namespace Odnoklassniki.Model.Session
{
    internal interface ISessionCache
    {
        OdnoklassnikiSession Session { get; }

        void UpdateSession(OdnoklassnikiSession session);
        void Clear();
    }
}
