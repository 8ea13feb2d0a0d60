/*
 * Hosts the API in-process on a fresh SQLite file, seeded once with weighing records for the host
 * and two tenants, and calls the services over HTTP. Factory, clients and seed rows are static and
 * shared by every test, so writes persist between tests.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.Weighbridge.Records;

namespace Zalvotia.Ics.Weighbridge.Tests;

public class WeighbridgeApiTests
{
    private static readonly Guid TenantA = Guid.NewGuid(), TenantB = Guid.NewGuid();
    /// <summary>
    /// Declared before Factory because static fields initialize in textual order. Start adds this
    /// record, and the queue test posts the Id EF Core gives it.
    /// </summary>
    private static readonly WeighbridgeRecord Queued = Record(TenantB, "Q1", "Coal", 30, "2026-01-05");
    private static readonly WebApplicationFactory<Program> Factory = Start();
    private static readonly HttpClient Anonymous = Factory.CreateClient();

    private static WebApplicationFactory<Program> Start()
    {
        var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));
        // Reading Services starts the host, so EnsureCreated has built the tables before seeding.
        using var scope = factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<DbContext>();
        db.AddRange(Queued,
            Record(null, "H1", "Coal", 30, "2026-01-10"), Record(null, "H2", "Coal", 30, "2026-02-01"),
            Record(TenantA, "A1", "Coal", 30, "2026-01-10"), Record(TenantA, "A2", "Coal", 30, "2026-01-20"),
            Record(TenantA, "A3", "Coal", 30, "2026-01-15"),
            Record(null, "G1", "Gravel", 28, $"{DateTime.Now:s}"), Record(null, "G2", "Gravel", 20, $"{DateTime.Today.AddYears(-2):s}"),
            Record(null, "G3", "Gravel", 5, $"{DateTime.Now:s}"), Record(null, "I1", "Iron", 20, "2020-01-01"),
            Record(null, "S1", "Salt", 60, "2020-01-02"), Record(null, "I2", "Iron", 110, "2020-02-01"),
            new WeighbridgeHistory { VehicleNo = "V9", Weight = 30 });
        db.SaveChanges();
        return factory;
    }

    /// <summary>
    /// Weight2 is always 10, so net weight is Weight1 minus 10: 28 gives 18, and 5 gives -5.
    /// </summary>
    private static WeighbridgeRecord Record(Guid? tenantId, string vehicleNo, string goodsName, double weight1, string time) => new()
    {
        TenantId = tenantId, VehicleNo = vehicleNo, GoodsName = goodsName, Weight1 = weight1, Weight2 = 10,
        RecordTime1 = DateTime.Parse(time), ServerTime2 = DateTime.Parse(time)
    };

    /// <summary>
    /// Every call is a POST. An empty JSON object is sent when no body is given, so DTO parameters
    /// still bind.
    /// </summary>
    private static Task<HttpResponseMessage> Post(string path, object body = null, HttpClient client = null) =>
        (client ?? Anonymous).PostAsJsonAsync("/api/app/" + path, body ?? new { });

    private static async Task<JsonNode> Call(string path, object body = null, HttpClient client = null) =>
        await (await Post(path, body, client)).EnsureSuccessStatusCode().Content.ReadFromJsonAsync<JsonNode>();

    private static IEnumerable<string> Column(JsonNode result, string name) =>
        result["items"].AsArray().Select(item => (string)item[name]);

    [Theory]
    [InlineData("WeighbridgeClientAppService")]
    [InlineData("WeighbridgeGoodsAppService")]
    [InlineData("WeighbridgeReceivingUnitAppService")]
    public async Task Crud_needs_the_admin_role_and_round_trips(string service)
    {
        Assert.Equal(HttpStatusCode.Forbidden, (await Post($"{service}/Create", new { name = "A" })).StatusCode);
        var admin = Factory.CreateClient();
        admin.DefaultRequestHeaders.Add("X-Role", "admin");
        var id = (string)(await Call($"{service}/Create", new { name = "A" }, admin))["id"];
        // Ten more rows make 11, which is above the default page size.
        for (var i = 0; i < 10; i++)
        {
            await Call($"{service}/Create", new { name = "B" }, admin);
        }
        await Call($"{service}/Update?id={id}", new { name = "Z" }, admin);
        Assert.Equal("Z", (string)(await Call($"{service}/Get?id={id}", null, admin))["name"]);
        // Sorting by name descending puts the renamed Z ahead of every B. totalCount is taken
        // before paging, so it stays 11.
        var page = await Call($"{service}/GetList", new { sorting = "Name desc", maxResultCount = 1 }, admin);
        Assert.Equal(11, (int)page["totalCount"]);
        Assert.Equal(["Z"], Column(page, "name"));
        // This is checked only for goods and receiving units; getting all 11 rows means no paging
        // applies.
        if (service != "WeighbridgeClientAppService")
        {
            Assert.Equal(11, Column(await Call($"{service}/GetAllList", null, admin), "name").Count());
        }
        (await Post($"{service}/Delete?id={id}", null, admin)).EnsureSuccessStatusCode();
        Assert.Equal(HttpStatusCode.NotFound, (await Post($"{service}/Get?id={id}", null, admin)).StatusCode);
    }

    [Fact]
    public async Task Record_list_filters_by_goods_and_exclusive_end_within_the_host()
    {
        // H2 is dated exactly at the end time, so only H1 remains; tenant rows stay hidden from
        // the host caller.
        var page = await Call("WeighbridgeRecordAppService/GetList", new { goodsName = "Coal", endTime = "2026-02-01" });
        Assert.Equal(["H1"], Column(page, "vehicleNo"));
    }

    [Fact]
    public async Task Current_record_is_the_tenants_latest_and_none_is_empty()
    {
        // A2 is dated latest even though A3 was inserted after it; a tenant with no records gets
        // 204.
        Assert.Equal("A2", (string)(await Call($"WeighbridgeRecordAppService/GetCurrent?tenantId={TenantA}"))["vehicleNo"]);
        Assert.Equal(HttpStatusCode.NoContent, (await Post($"WeighbridgeRecordAppService/GetCurrent?tenantId={Guid.NewGuid()}")).StatusCode);
    }

    [Fact]
    public async Task Queue_updates_a_record_of_another_tenant()
    {
        // The host caller is expected to update TenantB's row. As that tenant's only record, it is
        // then its current one.
        await Call($"WeighbridgeRecordAppService/Update?id={Queued.Id}", new { state = 2 });
        Assert.Equal(2, (int)(await Call($"WeighbridgeRecordAppService/GetCurrent?tenantId={TenantB}"))["state"]);
    }

    [Fact]
    public async Task Goods_summary_sums_positive_net_weight_by_period()
    {
        // Gravel nets are 18 and -5 now and 10 two years back. All sums the positives to 28, and
        // month keeps 18.
        var result = await Call("WeighbridgeRecordAppService/GetGoodsNameReportList");
        var gravel = result["items"].AsArray().Single(item => (string)item["goodsName"] == "Gravel");
        Assert.Equal(28, (double)gravel["all"]);
        Assert.Equal(18, (double)gravel["month"]);
    }

    [Fact]
    public async Task Goods_weight_report_keeps_the_end_exclusive_and_sorts()
    {
        // Nets are Iron 10, Salt 50 and, exactly at the end time, Iron 100. Excluding that last
        // row, Salt outranks Iron; including it would put Iron first at 110.
        var result = await Call("WeighbridgeReportAppService/GetGoodsNameWeight",
            new { startTime = "2020-01-01", endTime = "2020-02-01", sorting = "Weight desc" });
        Assert.Equal(["Salt", "Iron"], Column(result, "goodsName"));
    }

    [Fact]
    public async Task History_lists_its_rows()
    {
        Assert.Equal(["V9"], Column(await Call("WeighbridgeHistoryAppService/GetList"), "vehicleNo"));
    }
}
