/*
 * Sends a dictionary of named text parts to a moderation API and returns a new dictionary with the
 * same keys, where each part the API names in its response takes the returned replacement text.
 * Parts whose value is null or empty are left out of the request but still come back unchanged in
 * the result. Moderate builds the request, awaits the API, then passes the original content and
 * the response to ConvertResponseDto. ConvertResponseDto first runs VerifyResponse, which logs and
 * throws ApiResponseException when the response, its content or its parts are null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Model.ContentModerate.Dto;
using XLog;

namespace BRITEVEX.Clans.Arena.Service
{
    public class ClanContentModerateService : IClanContentModerateService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanContentModerateService");

        private readonly IClanContentModerateApi _api;

        public ClanContentModerateService(IClanContentModerateApi api)
        {
            _api = api;
        }

        public async Task<Dictionary<string, string>> Moderate(Dictionary<string, string> content)
        {
            var requestDto = ConvertToRequestDto(content);
            var responseDto = await _api.Moderate(requestDto);
            return ConvertResponseDto(content, responseDto);
        }

        private ClanContentPartDto[] ConvertToRequestDto(Dictionary<string, string> content)
        {
            var temporaryList = new List<ClanContentPartDto>(content.Count);
            var keys = content.Keys;
            foreach (var key in keys)
            {
                // Skipped parts are not sent, e.g. {"title":"Hi","motto":""} sends only "title";
                // "motto" still returns as "" from the copy in ConvertResponseDto.
                if ((content[key] == string.Empty || content[key] == null))
                    continue;
                temporaryList.Add(new ClanContentPartDto(key, content[key]));
            }
            return temporaryList.ToArray();
        }

        private Dictionary<string, string> ConvertResponseDto(Dictionary<string, string> originContent,
            ClanModerateResponse responseDto)
        {
            VerifyResponse(responseDto);
            var temporaryDic = new Dictionary<string, string>(originContent.Count);
            var keys = originContent.Keys;
            foreach (var key in keys)
            {
                // Copying every original entry first means keys the API does not mention keep
                // their submitted text.
                temporaryDic[key] = originContent[key];
            }
            var filterDictionary = responseDto.content.parts;
            foreach (var messageResultDto in filterDictionary)
            {
                // The indexer overwrites, so a name that is not an original key is added as a new
                // entry, and when two parts share a name the later one wins.
                temporaryDic[messageResultDto.name] = messageResultDto.replacement;
            }
            return temporaryDic;
        }

        private void VerifyResponse(ClanModerateResponse responseDto)
        {
            if (responseDto == null)
            {
                Log.Error("responseDto is null.");
                throw new ApiResponseException("responseDto is null.");
            }
            if (responseDto.content == null)
            {
                Log.Error("responseDto.content is null.");
                throw new ApiResponseException("responseDto.content is null.");
            }
            if (responseDto.content.parts == null)
            {
                Log.Error("responseDto.content.parts is null.");
                throw new ApiResponseException("responseDto.content.parts is null.");
            }
        }
    }
}
