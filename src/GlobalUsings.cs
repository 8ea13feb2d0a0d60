global using IWeighbridgeClientRepository = Volo.Abp.Domain.Repositories.IRepository<Zalvotia.Ics.Weighbridge.Clients.WeighbridgeClient, System.Guid>;
global using IWeighbridgeGoodsRepository = Volo.Abp.Domain.Repositories.IRepository<Zalvotia.Ics.Weighbridge.Clients.WeighbridgeGoods, System.Guid>;
global using IWeighbridgeReceivingUnitRepository = Volo.Abp.Domain.Repositories.IRepository<Zalvotia.Ics.Weighbridge.Clients.WeighbridgeReceivingUnit, System.Guid>;
global using IWeighbridgeHistoryRepository = Volo.Abp.Domain.Repositories.IRepository<Zalvotia.Ics.Weighbridge.Records.WeighbridgeHistory, System.Guid>;
global using IWeighbridgeRecordRepository = Volo.Abp.Domain.Repositories.IRepository<Zalvotia.Ics.Weighbridge.Records.WeighbridgeRecord, System.Guid>;
