using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Blend.Clients.Dtos;

namespace Zalvotia.Ics.Blend.Tests;

// Each test runs the service as Program joins it, on a fresh SQLite file.
public class BlendApiTests : WebApplicationFactory<Program>
{
    private HttpClient Client => field ??= CreateClient(new() { BaseAddress = new("http://localhost/api/ics/blend/") });

    protected override void ConfigureWebHost(IWebHostBuilder builder)
        => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Guid.NewGuid()}.db");

    private Task<T> GetAsync<T>(string url) => Client.GetFromJsonAsync<T>(url);

    private async Task<T> PostAsync<T>(string url, object body) => await (await Client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();

    [Fact]
    public async Task Clients_are_created_paged_listed_renamed_and_deleted()
    {
        var mixer = await PostAsync<BlendClientDto>("clients/client", new { name = "Mixer A" });
        await Client.PostAsJsonAsync("clients/client", new { name = "Dosing B" });
        await Client.PostAsJsonAsync("clients/client", new { name = "Blender C" });
        var page = await GetAsync<PagedResultDto<BlendClientDto>>("clients/client?Sorting=name desc&MaxResultCount=2");
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(["Mixer A", "Dosing B"], page.Items.Select(c => c.Name));
        Assert.Equal(3, (await GetAsync<ListResultDto<BlendClientDto>>("clients/client/list")).Items.Count);
        await Client.PutAsJsonAsync($"clients/client/{mixer.Id}", new { name = "Mixer Z" });
        Assert.Equal(mixer with { Name = "Mixer Z" }, await GetAsync<BlendClientDto>($"clients/client/{mixer.Id}"));
        await Client.DeleteAsync($"clients/client/{mixer.Id}");
        Assert.Equal(404, (int)(await Client.GetAsync($"clients/client/{mixer.Id}")).StatusCode);
    }
}
