// The program's own namespace ApiCommunication.Extensions, imported by 099's GameFeatureApi; none of its
// classes is used yet.

namespace ApiCommunication.Extensions
{
}
