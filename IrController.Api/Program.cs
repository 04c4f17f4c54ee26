/*
 * Configures and starts the web host. It registers repositories by reflection, makes sure the
 * database exists, then runs each request through a middleware that resolves a bearer token to a
 * user and turns unhandled exceptions into a logged 500.
 */
using IrController.Repository;
using IrController.Repository.Attributes;
using IrController.Repository.Factories;
using Microsoft.AspNetCore.Mvc.Formatters;
using System.Security.Principal;

var builder = WebApplication.CreateBuilder(args);
// Strings are answered as JSON too, as the client reads every body as JSON
builder.Services.AddControllers(options => options.OutputFormatters.RemoveType<StringOutputFormatter>());
// Only types in the attribute's own assembly that declare LoadRepositoryAttribute directly
// (inherit is false) are picked up, each registered as transient under every interface it
// implements.
foreach (var repository in typeof(LoadRepositoryAttribute).Assembly.GetTypes().Where(x => x.IsDefined(typeof(LoadRepositoryAttribute), false)))
{
    foreach (var contract in repository.GetInterfaces())
    {
        builder.Services.AddTransient(contract, repository);
    }
}

var app = builder.Build();
// EnsureCreated builds the schema only when the database is absent, before any request is served.
using (var context = app.Services.GetRequiredService<IIrControllerContextFactory>().CreateDbContext())
{
    context.Database.EnsureCreated();
}

app.Use(async (http, next) =>
{
    // The user whose token the client sends is the one UserRepository sees
    var authorization = http.Request.Headers.Authorization.ToString();
    // The length check skips a bare "Bearer " header, so an empty token is never looked up; an
    // unknown token leaves the principal unchanged.
    if (authorization.StartsWith("Bearer ") && authorization.Length > "Bearer ".Length)
    {
        var token = authorization.Substring("Bearer ".Length);
        using (var context = http.RequestServices.GetRequiredService<IIrControllerContextFactory>().CreateDbContext())
        {
            var user = context.Users.FirstOrDefault(x => x.Token == token);
            if (user != null)
            {
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(user.Username), null);
            }
        }
    }
    try
    {
        await next();
    }
    catch (Exception ex)
    {
        // The exception is logged and swallowed; the client gets only the 500 status.
        http.RequestServices.GetRequiredService<ILogRepository>().AddLog(ex.ToString());
        http.Response.StatusCode = StatusCodes.Status500InternalServerError;
    }
});
app.MapControllers();
app.Run();

public partial class Program { }
