/*
 * Adds optional filters for client, vehicle number, goods, forwarding and receiving unit, and a
 * start and end time, to the base paging and sorting fields.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class WeighbridgeRecordRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
    public string VehicleNo { get; set; }
    public string GoodsName { get; set; }
    public string ForwardingUnit { get; set; }
    public string ReceivingUnit { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
}
