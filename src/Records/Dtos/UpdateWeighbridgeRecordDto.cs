/*
 * Lists the record fields an update can set; vehicle number, weights and times are not among them.
 */
namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class UpdateWeighbridgeRecordDto
{
    public string DriverPhone { get; set; }
    public string GoodsName { get; set; }
    public string ForwardingUnit { get; set; }
    public string ReceivingUnit { get; set; }
    public int State { get; set; }
}
