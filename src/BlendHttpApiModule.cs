/*
 * Sets up the Blend HTTP API module in ABP. Before services are configured, it adds its own
 * assembly to MVC so the controllers in it are discovered. It then makes the Blend localization
 * resource inherit the shared ABP UI strings.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Blend.Localization;
using Localization.Resources.AbpUi;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Blend;

[DependsOn(
    typeof(BlendApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class BlendHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // The IfNotExists form stops the assembly from being added a second time when another
            // module has already registered it.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(BlendHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // With AbpUiResource as a base type, Blend lookups fall back to the shared UI texts
            // for any key that Blend does not define.
            options.Resources
                .Get<BlendResource>()
                .AddBaseTypes(typeof(AbpUiResource));
        });
    }
}
