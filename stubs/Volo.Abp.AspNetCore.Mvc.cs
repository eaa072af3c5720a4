// Stand-in for ABP's Volo.Abp.AspNetCore.Mvc, which no registry here serves.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpController : Controller
{
    protected Type LocalizationResource { get; set; }
}

// POST and PUT bodies bind from JSON; a missing entity answers 404.
public class AbpAspNetCoreMvcModule : AbpModule, IActionModelConvention, IExceptionFilter
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.ExecutePreConfiguredActions(context.Services.AddControllers(options =>
        {
            options.Conventions.Add(this);
            options.Filters.Add(this);
        }));
    }

    public void Apply(ActionModel action)
    {
        if (action.Attributes.Any(a => a is HttpPostAttribute or HttpPutAttribute))
        {
            foreach (var parameter in action.Parameters.Where(p => p.ParameterType.IsClass && p.ParameterType != typeof(string)))
            {
                parameter.BindingInfo = new() { BindingSource = BindingSource.Body };
            }
        }
    }

    public void OnException(ExceptionContext context)
    {
        // Only EntityNotFoundException gets a response here; other exceptions go on unhandled,
        // whereas ABP's own filter turns every exception into an error response.
        if (context.Exception is Domain.Entities.EntityNotFoundException)
        {
            context.Result = new NotFoundObjectResult(new { error = new { message = context.Exception.Message } });
        }
    }
}

public static class AbpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, System.Reflection.Assembly assembly)
    {
        if (builder.PartManager.ApplicationParts.OfType<AssemblyPart>().All(p => p.Assembly != assembly))
        {
            builder.AddApplicationPart(assembly);
        }
    }
}
