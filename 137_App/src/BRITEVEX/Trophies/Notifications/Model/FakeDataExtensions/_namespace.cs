// The namespace BRITEVEX.Trophies.Notifications.Model.FakeDataExtensions, which 109's files import; no type of it is used there.
namespace BRITEVEX.Trophies.Notifications.Model.FakeDataExtensions
{
}
