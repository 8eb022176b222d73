/*
 * Supplies the fixed host key that standalone registration uses during migration.
 */
using BRITEVEX.Authentication.Standalone.Registration;

namespace BRITEVEX.Migration.Login.HostResolver
{
    public class MigrationStandaloneRegistrationHostResolver : IStandaloneRegistrationHostResolver
    {
        public string RegistrationHost => "migration:source_sa_registration_service";
    }
}
