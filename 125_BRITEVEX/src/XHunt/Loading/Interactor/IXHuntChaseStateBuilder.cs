/*
 * Contract for combining a chase DTO and its config into one XHuntChaseState model.
 */
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Loading.Interactor
{
public interface IXHuntChaseStateBuilder
{
XHuntChaseState Build(XHuntChaseDto dto, XHuntChaseConfig config);
}
}
