/*
 * Lists the IDFA tracking consent states; only Confirmed permits advertising identifiers.
 */
namespace BRITEVEX.Idfa.Model
{
    public enum IdfaStatus
    {
        None,
        Confirmed,
        Declined,
        Restricted
    }
}
