/*
 * Manifest shape: an ordered list of page resource names, each resolved to one page URL by the
 * loading interactor.
 */
using System.Collections.Generic;

namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Service
{
    public class FeatureInfoDto
    {
        public List<string> pageResources;
    }
}
