/*
 * Registers the application layer as an ABP module on top of the domain, contracts, DDD
 * application and AutoMapper modules.
 */
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Weighbridge;

[DependsOn(
    typeof(WeighbridgeDomainModule),
    typeof(WeighbridgeApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
)]
public class WeighbridgeApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<WeighbridgeApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // validate: true checks every map in this assembly's profiles at startup, so an
            // unmapped member fails early.
            options.AddMaps<WeighbridgeApplicationModule>(validate: true);
        });
    }
}
