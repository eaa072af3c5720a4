// Stand-in for ABP's Volo.Abp.Localization and AbpUiResource, which no registry here serves.
namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public Dictionary<Type, List<Type>> Resources { get; } = new();
    }

    public static class AbpLocalizationOptionsExtensions
    {
        public static List<Type> Get<TResource>(this Dictionary<Type, List<Type>> resources)
        {
            // A missing resource is added; ABP throws.
            resources.TryAdd(typeof(TResource), new());
            return resources[typeof(TResource)];
        }

        public static void AddBaseTypes(this List<Type> baseTypes, params Type[] types) => baseTypes.AddRange(types);
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource
    {
    }
}
