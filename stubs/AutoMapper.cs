// Stand-in for ABP's Volo.Abp.AutoMapper, not served here: one AutoMapper IMapper built from the modules' maps.
using AutoMapper;
using Microsoft.Extensions.Options;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule;

    public class AbpAutoMapperOptions
    {
        public MapperConfigurationExpression Configuration { get; } = new();
        public bool Validate { get; private set; }

        public void AddMaps<TModule>(bool validate = false)
        {
            Configuration.AddMaps(typeof(TModule).Assembly);
            // ABP validates only the profiles of the assembly added with validate true; here a
            // single true validates the whole configuration.
            Validate |= validate;
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddSingleton(provider =>
            {
                var options = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                var configuration = new MapperConfiguration(options.Configuration);
                if (options.Validate)
                {
                    configuration.AssertConfigurationIsValid();
                }
                return configuration.CreateMapper();
            });
    }
}
