/*
 * Points every controller that derives from it at the BlendResource localization resource.
 */
using Zalvotia.Ics.Blend.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Blend;

public abstract class BlendController : AbpController
{
    protected BlendController()
    {
        LocalizationResource = typeof(BlendResource);
    }
}
