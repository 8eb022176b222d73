/*
 * Error body: a code held as text, and a message.
 */
namespace BRITEVEX.Trophies.Services.Api
{
    public class TrophiesErrorResponseDto {
        public string code; 
        public string message;
    }
}
