// Stand-in for the maker's login framework (SM.Login.API.Model.LoginScreenMode): how a login controller run starts.
// Normal resumes or shows the login screen; each Choose* value is the network the player picked in an earlier run, which
// this run signs in to silently.
namespace SM.Login.API.Model
{
    public enum LoginScreenMode
    {
        Normal,
        ChooseStandalone,
        ChooseOneConnect,
        ChooseMailru,
        ChooseOdnoklassniki,
        ChooseVkontakte,
    }
}
