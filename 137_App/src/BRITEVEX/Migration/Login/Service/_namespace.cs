// The program's own namespace BRITEVEX.Migration.Login.Service, imported by 066's MigrationLoginService; no type of it
// is used in the build.
namespace BRITEVEX.Migration.Login.Service
{
}
