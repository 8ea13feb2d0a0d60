/*
 * Stores one vehicle weight reading with its time. It is not IMultiTenant, so it is never
 * tenant-filtered.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Weighbridge.Records;

public class WeighbridgeHistory : Entity<Guid>
{
    public string VehicleNo { get; set; }
    public double Weight { get; set; }
    public DateTime RecordTime { get; set; }
}
