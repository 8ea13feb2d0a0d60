/*
 * Carries a goods name out with its Guid id, and in without one.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients.Dtos;

public class WeighbridgeGoodsDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateUpdateWeighbridgeGoodsDto
{
    public string Name { get; set; }
}
