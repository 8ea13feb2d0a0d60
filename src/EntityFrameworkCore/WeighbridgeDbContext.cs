/*
 * Maps the three name lists, the weighing records and the vehicle history to EF Core sets. Program
 * registers it as the DbContext that EfCoreRepository resolves, and its sets define the tables
 * created at startup.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Weighbridge.Clients;
using Zalvotia.Ics.Weighbridge.Records;

namespace Zalvotia.Ics.Weighbridge.EntityFrameworkCore;

public class WeighbridgeDbContext(DbContextOptions<WeighbridgeDbContext> options) : DbContext(options)
{
    public DbSet<WeighbridgeClient> WeighbridgeClients { get; set; }
    public DbSet<WeighbridgeGoods> WeighbridgeGoods { get; set; }
    public DbSet<WeighbridgeReceivingUnit> WeighbridgeReceivingUnits { get; set; }
    public DbSet<WeighbridgeRecord> WeighbridgeRecords { get; set; }
    public DbSet<WeighbridgeHistory> WeighbridgeHistories { get; set; }
}
