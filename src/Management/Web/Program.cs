/*
 * Registers the module tree rooted at ManagementWebHostModule before Build, initializes it after
 * Build, then runs the host.
 */
using Melteria.Management.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
await builder.AddApplicationAsync<ManagementWebHostModule>();
var app = builder.Build();
await app.InitializeApplicationAsync();
await app.RunAsync();
