/*
 * Carries a receiving unit's name out with its Guid id, and in without an id.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients.Dtos;

public class WeighbridgeReceivingUnitDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateUpdateWeighbridgeReceivingUnitDto
{
    public string Name { get; set; }
}
