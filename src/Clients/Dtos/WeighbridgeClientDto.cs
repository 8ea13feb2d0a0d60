/*
 * Carries a client's name out with its Guid id, and in without one.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients.Dtos;

public class WeighbridgeClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateUpdateWeighbridgeClientDto
{
    public string Name { get; set; }
}
