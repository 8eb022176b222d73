// Stand-in for the framework's lifetime scope tags (BRITEVEX.AutofacExtensions.LifetimeScopeHandler.LifetimeScopeTags):
// the names of the scopes a registration is meant for, as 042's bootstrapper tags its registrations.
namespace BRITEVEX.AutofacExtensions.LifetimeScopeHandler
{
    public static class LifetimeScopeTags
    {
        public const string RootTag = "Root";
        public const string AuthenticatedTag = "Authenticated";
        public const string ModuleScopeTag = "ModuleScope";
        public const string ModuleEntryTag = "ModuleEntry";
    }
}
