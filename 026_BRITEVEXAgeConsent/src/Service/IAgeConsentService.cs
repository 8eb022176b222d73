/*
 * Saves the user's age answer and returns the API response asynchronously.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace BRITEVEX.AgeConsent.Service
{    
    public interface IAgeConsentService
    {
        Task<ApiResponse<object>> SaveUserAnswer(string age);

    }
}
