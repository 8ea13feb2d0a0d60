/*
 * Builds and runs the web host. The SQLite context is registered as DbContext, which
 * EfCoreRepository asks for, and one open generic registration serves IRepository for every
 * entity. The ABP module is added, then initialized once the app is built, and after that the
 * schema is created and the controllers are mapped.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Weighbridge;
using Zalvotia.Ics.Weighbridge.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<DbContext, WeighbridgeDbContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
builder.Services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
builder.Services.AddControllers();
builder.Services.AddHttpContextAccessor();
var abpApplication = await builder.Services.AddApplicationAsync<WeighbridgeApplicationModule>();

var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<DbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();
