/*
 * Holds an optional time range and a sort string, which defaults to goods name.
 */
namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class GoodsNameWeightRequestDto
{
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    public string Sorting { get; set; } = "GoodsName";
}
