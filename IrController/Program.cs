/*
 * Starts the Blazor Server UI with Razor Pages, local storage, AdminLte layout, modals,
 * authorization and a per-scope API client. Requests then pass static files and routing to the
 * Blazor hub, and other paths fall back to the _Host page.
 */
using Blazor.AdminLte.Configuration;
using Blazored.LocalStorage;
using Blazored.Modal;
using IrController.ApiProvider.Controllers;
using IrController.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using System;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorPages();
builder.Services.AddServerSideBlazor();
// ApiUrl is read when the client is first resolved in a scope; a missing setting makes the Uri
// constructor throw then.
builder.Services.AddScoped<IIrControllerApi>(_ => new IrControllerApi(new Uri(builder.Configuration["ApiUrl"])));
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddAdminLte();
builder.Services.AddBlazoredModal();
builder.Services.AddAuthorizationCore();
// Resolved in the same scope as the pages, so it receives the same client instance and the
// credentials it sets reach their calls.
builder.Services.AddScoped<AuthenticationStateProvider, ApiAuthenticationStateProvider>();

var app = builder.Build();
app.UseStaticFiles();
app.UseRouting();
app.MapBlazorHub();
app.MapFallbackToPage("/_Host");
app.Run();
