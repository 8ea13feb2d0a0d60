/*
 * Declares the AutoMapper maps for the application layer: entity-to-DTO maps for reads, and
 * DTO-to-entity maps for creating and updating clients, goods, receiving units and history.
 */
using AutoMapper;
using Zalvotia.Ics.Weighbridge.Records.Dtos;
using Zalvotia.Ics.Weighbridge.Records;
using Zalvotia.Ics.Weighbridge.Clients.Dtos;
using Zalvotia.Ics.Weighbridge.Clients;

namespace Zalvotia.Ics.Weighbridge;

public class WeighbridgeApplicationAutoMapperProfile : Profile
{
    public WeighbridgeApplicationAutoMapperProfile()
    {
        CreateMap<WeighbridgeRecord, WeighbridgeRecordDto>();

        CreateMap<WeighbridgeClient, WeighbridgeClientDto>();
        // MemberList.Source makes validation check that each source DTO member maps onto the
        // entity, instead of requiring every entity member to be filled.
        CreateMap<CreateUpdateWeighbridgeClientDto, WeighbridgeClient>(MemberList.Source);

        CreateMap<WeighbridgeGoods, WeighbridgeGoodsDto>();
        CreateMap<CreateUpdateWeighbridgeGoodsDto, WeighbridgeGoods>(MemberList.Source);

        CreateMap<WeighbridgeReceivingUnit, WeighbridgeReceivingUnitDto>();
        CreateMap<CreateUpdateWeighbridgeReceivingUnitDto, WeighbridgeReceivingUnit>(MemberList.Source);

        CreateMap<WeighbridgeHistory, WeighbridgeHistoryDto>();
        CreateMap<CreateUpdateWeighbridgeHistoryDto, WeighbridgeHistory>(MemberList.Source);
    }
}
