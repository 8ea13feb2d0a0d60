/*
 * Returns a weighing record with its client, vehicle, driver phone, goods, both units, two
 * weights, first record time, two server times and state. The entity's TenantId has no counterpart
 * here.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class WeighbridgeRecordDto : EntityDto<Guid>
{
    public Guid? ClientId { get; set; }
    public string VehicleNo { get; set; }
    public string DriverPhone { get; set; }
    public string GoodsName { get; set; }
    public string ForwardingUnit { get; set; }
    public string ReceivingUnit { get; set; }
    public double Weight1 { get; set; }
    public double Weight2 { get; set; }
    public DateTime RecordTime1 { get; set; }
    public DateTime? ServerTime1 { get; set; }
    public DateTime? ServerTime2 { get; set; }
    public int State { get; set; }
}
