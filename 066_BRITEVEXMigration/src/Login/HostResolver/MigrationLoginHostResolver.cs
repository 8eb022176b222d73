/*
 * Points both login endpoint versions at the same migration source login host key.
 */
using BRITEVEX.Authentication.Login.Api;

namespace BRITEVEX.Migration.Login.HostResolver
{
    public class MigrationLoginHostResolver : ILoginHostResolver
    {
        public string LoginV1 => @"migration:source_login_service";
        public string LoginV2 => @"migration:source_login_service";
    }
}
