/*
 * Declares six empty application-service interfaces. Each only extends IApplicationService, so
 * these contracts add no members beyond that marker.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Weighbridge;

public interface IWeighbridgeClientAppService : IApplicationService;
public interface IWeighbridgeGoodsAppService : IApplicationService;
public interface IWeighbridgeReceivingUnitAppService : IApplicationService;
public interface IWeighbridgeHistoryAppService : IApplicationService;
public interface IWeighbridgeRecordAppService : IApplicationService;
public interface IWeighbridgeReportAppService : IApplicationService;
