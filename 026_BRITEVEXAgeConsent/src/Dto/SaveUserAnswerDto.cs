/*
 * Request body for saving the age answer; Newtonsoft serializes the public fields under these
 * names.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.AgeConsent.Dto
{
    public class SaveUserAnswerDto : IDto
    {
        public string loginToken;
        public Dictionary<string, string> parameters;
    }
}
