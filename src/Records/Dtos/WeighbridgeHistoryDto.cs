/*
 * Carries one vehicle weighing (number, weight and time) out with its Guid id, and in without an
 * id for creating or updating.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class WeighbridgeHistoryDto : EntityDto<Guid>
{
    public string VehicleNo { get; set; }
    public double Weight { get; set; }
    public DateTime RecordTime { get; set; }
}

public class CreateUpdateWeighbridgeHistoryDto
{
    public string VehicleNo { get; set; }
    public double Weight { get; set; }
    public DateTime RecordTime { get; set; }
}
