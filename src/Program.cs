/*
 * Starts the web host. It registers BlendDbContext on SQLite using the Default connection string
 * and loads the ABP modules from BlendHttpApiModule. It initializes them, creates the database
 * schema when no database exists, then maps the controllers.
 */
using Volo.Abp;
using Zalvotia.Ics.Blend;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<BlendDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
await builder.Services.AddApplicationAsync<BlendHttpApiModule>();

var app = builder.Build();
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<BlendDbContext>().Database.EnsureCreated();
}
app.MapControllers();
await app.RunAsync();
