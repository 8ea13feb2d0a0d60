/*
 * Declares an ABP module that adds no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Weighbridge;

public class WeighbridgeApplicationContractsModule : AbpModule;
