/*
 * Pairs a goods name with a weight for one report row.
 */
namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class GoodsNameWeightReportDto
{
    public string GoodsName { get; set; }
    public double Weight { get; set; }
}
