// Loads a page of the clan wall's posts (its channels) as post models.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Service
{
    public interface IGettingWallMessageService
    {
        Task<GettingWallMessagesResponseModel> GetWallMessage(string wallId, string[] channels);
    }
}
