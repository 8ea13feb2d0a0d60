/*
 * Holds a goods name with weight totals for all time, the year, the quarter and the month.
 */
namespace Zalvotia.Ics.Weighbridge.Records.Dtos;

public class WeighbridgeGoodsNameWeightReportDto
{
    public string GoodsName { get; set; }
    public double All { get; set; }
    public double Year { get; set; }
    public double Quarter { get; set; }
    public double Month { get; set; }
}
