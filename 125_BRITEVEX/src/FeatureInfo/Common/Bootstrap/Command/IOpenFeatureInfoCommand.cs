/*
 * Opens feature info for an IFeatureInfoContext and returns a Task to await.
 */
using System.Threading.Tasks;
using BRITEVEX.FeatureInfo.API.Context;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap.Command
{
	public interface IOpenFeatureInfoCommand
	{
		Task Execute(IFeatureInfoContext context);
	}
}
