/*
 * Serves weighbridge records as read-only paged queries, plus three operations: a tenant's latest
 * record, a cross-tenant queueing update and a per-goods net weight report. List requests go
 * through the base pipeline, which calls CreateFilteredQueryAsync before sorting and paging.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zalvotia.Ics.Weighbridge.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Weighbridge.Records;

public class WeighbridgeRecordAppService :
    ReadOnlyAppService<WeighbridgeRecord, WeighbridgeRecordDto, Guid, WeighbridgeRecordRequestDto>,
    IWeighbridgeRecordAppService
{
    private readonly IWeighbridgeRecordRepository _repository;

    public WeighbridgeRecordAppService(IWeighbridgeRecordRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    /**
     * 列表查询
     */
    protected override async Task<IQueryable<WeighbridgeRecord>> CreateFilteredQueryAsync(WeighbridgeRecordRequestDto input)
    {
        var result = await base.CreateFilteredQueryAsync(input);
        // Each filter applies only when its input is set. The vehicle number matches by substring
        // and the other text fields match exactly. The time range on RecordTime1 includes
        // StartTime and excludes EndTime.
        return result
            .WhereIf(input.ClientId != null, x => x.ClientId == input.ClientId)
            .WhereIf(!input.VehicleNo.IsNullOrWhiteSpace(), x => x.VehicleNo.Contains(input.VehicleNo))
            .WhereIf(!input.GoodsName.IsNullOrWhiteSpace(), x => x.GoodsName == input.GoodsName)
            .WhereIf(!input.ForwardingUnit.IsNullOrWhiteSpace(), x => x.ForwardingUnit == input.ForwardingUnit)
            .WhereIf(!input.ReceivingUnit.IsNullOrWhiteSpace(), x => x.ReceivingUnit == input.ReceivingUnit)
            .WhereIf(input.StartTime != null, x => x.RecordTime1 >= input.StartTime)
            .WhereIf(input.EndTime != null, x => x.RecordTime1 < input.EndTime);
    }

    /**
     * 获取当前地磅
     */
    public virtual async Task<WeighbridgeRecordDto> GetCurrentAsync(Guid tenantId)
    {
        // The tenant switch lasts until the method returns, so the query below is scoped to
        // tenantId rather than to the caller's tenant.
        using var _ = CurrentTenant.Change(tenantId);

        var data = await _repository.GetQueryableAsync();
        // The record with the latest ServerTime2 counts as current; an empty table returns null.
        var info = await _repository.AsyncExecuter.FirstOrDefaultAsync(
            data.OrderByDescending(x => x.ServerTime2)
        );

        if (info == null)
        {
            return null;
        }

        return await MapToGetListOutputDtoAsync(info);
    }

    /**
     * 排队
     */
    public virtual async Task<WeighbridgeRecordDto> UpdateAsync(Guid id, UpdateWeighbridgeRecordDto input)
    {
        // With the multi-tenant filter off, GetAsync finds the record by id whatever its tenant,
        // and throws if none matches.
        using var _ = DataFilter.Disable<IMultiTenant>();

        var result = await _repository.GetAsync(id);
        result.DriverPhone = input.DriverPhone;
        result.GoodsName = input.GoodsName;
        result.ForwardingUnit = input.ForwardingUnit;
        result.ReceivingUnit = input.ReceivingUnit;
        result.State = input.State;
        // ServerTime1 is set to local server time on every update.
        result.ServerTime1 = DateTime.Now;

        result = await _repository.UpdateAsync(result);

        return await MapToGetListOutputDtoAsync(result);
    }

    public virtual async Task<ListResultDto<WeighbridgeGoodsNameWeightReportDto>> GetGoodsNameReportListAsync()
    {
        var dt = DateTime.Today;
        var year = new DateTime(dt.Year, 1, 1);
        // The quarter's first month comes from the current month: for May, (5 - 1) / 3 * 3 + 1 =
        // 4, so the quarter starts on 1 April.
        var quarter = new DateTime(dt.Year, (dt.Month - 1) / 3 * 3 + 1, 1);
        var month = new DateTime(dt.Year, dt.Month, 1);

        // Only records with Weight1 above Weight2 count. Each goods name gets its total of Weight1
        // - Weight2 overall and since the start of the year, quarter and month.
        var query = (await _repository.GetQueryableAsync())
            .Where(_ => _.Weight1 > _.Weight2)
            .GroupBy(_ => _.GoodsName)
            .Select(g => new WeighbridgeGoodsNameWeightReportDto
            {
                GoodsName = g.Key,
                All = g.Sum(_ => _.Weight1 - _.Weight2),
                Year = g.Where(_ => _.RecordTime1 >= year).Sum(_ => _.Weight1 - _.Weight2),
                Quarter = g.Where(_ => _.RecordTime1 >= quarter).Sum(_ => _.Weight1 - _.Weight2),
                Month = g.Where(_ => _.RecordTime1 >= month).Sum(_ => _.Weight1 - _.Weight2)
            });

        return new ListResultDto<WeighbridgeGoodsNameWeightReportDto>(await _repository.AsyncExecuter.ToListAsync(query));
    }

    private double FormatFloat1(double value)
    {
        return Convert.ToInt32(value * 10) / 10.0;
    }
}
