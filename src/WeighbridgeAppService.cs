/*
 * Base class for the module's application services, pointing localization at WeighbridgeResource
 * and object mapping at this module's AutoMapper setup.
 */
using Zalvotia.Ics.Weighbridge.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Weighbridge;

/* Inherit your application services from this class.
 */
public abstract class WeighbridgeAppService : ApplicationService
{
    protected WeighbridgeAppService()
    {
        LocalizationResource = typeof(WeighbridgeResource);
        ObjectMapperContext = typeof(WeighbridgeApplicationModule);
    }
}
