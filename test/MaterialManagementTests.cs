/*
 * End-to-end tests that run the whole host in memory. Each test starts its own HostFactory, seeds
 * entities or posts Razor page forms, and checks the result through the JSON list endpoints or the
 * rendered home page. Form posts first copy the antiforgery token from the page's HTML. Dashboard
 * tests seed through DashboardHostAsync, so every count maps to a known material and supplier.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.MaterialManagement.Infos;
using Zalvotia.Ics.MaterialManagement.Materials;
using Zalvotia.Ics.MaterialManagement.Records;

namespace Zalvotia.Ics.MaterialManagement.Tests;

public class MaterialManagementTests
{
    /// <summary>
    /// Shared suppliers whose ids stay the same within a test run. Each test seeds them into its
    /// own fresh database.
    /// </summary>
    private static readonly MaterialSupplier Acme = new() { Id = Guid.NewGuid(), Name = "Acme" };
    private static readonly MaterialSupplier Borealis = new() { Id = Guid.NewGuid(), Name = "Borealis" };

    /// <summary>
    /// Model and manufacturer are derived from the name: Solder gives Solder-1 and Solder Works,
    /// which the filter test matches on.
    /// </summary>
    private static CpmMaterial Material(string name, MaterialSupplier supplier) =>
        new() { Id = Guid.NewGuid(), Name = name, Model = name + "-1", Manufacturer = name + " Works", SupplierId = supplier.Id };

    // Posts the fields with the antiforgery token of the page's form, as the modal script does.
    private static async Task<HttpResponseMessage> PostAsync(HttpClient client, string page, string fields)
    {
        // Takes the value of the first hidden field whose name ends in Token, the antiforgery
        // field of the page's form. The GET also sets the antiforgery cookie, which the factory's
        // client keeps for the post.
        var token = Regex.Match(await client.GetStringAsync(page), "Token\" type=\"hidden\" value=\"([^\"]+)").Groups[1].Value;
        return await client.PostAsync(page, new StringContent(fields + "&__RequestVerificationToken=" + token, Encoding.UTF8, "application/x-www-form-urlencoded"));
    }

    /// <summary>
    /// A saved modal form answers 204 No Content. Any other status, such as 400 for invalid input,
    /// fails the test.
    /// </summary>
    private static async Task SaveAsync(HttpClient client, string page, string fields)
        => Assert.Equal(HttpStatusCode.NoContent, (await PostAsync(client, page, fields)).StatusCode);

    /// <summary>
    /// Returns the items array of a list response and ignores totalCount.
    /// </summary>
    private static async Task<JsonElement[]> ListAsync(HttpClient client, string url)
        => (await client.GetFromJsonAsync<JsonElement>(url)).GetProperty("items").EnumerateArray().ToArray();

    /// <summary>
    /// ToString on a JsonElement gives a string's raw text and a number's JSON text, so 7.5 stays
    /// 7.5 and a Guid stays its usual form.
    /// </summary>
    private static string[] Texts(JsonElement row, params string[] names) => names.Select(name => row.GetProperty(name).ToString()).ToArray();

    [Fact]
    public async Task Menu_ShowsTheGrantedEntriesThatOpenTheirPages_AndNoGroupWhenNoneIsGranted()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        // Collects the link targets of dropdown items in page order. Without a Permissions
        // override, the host's own setting decides which entries appear.
        var urls = Regex.Matches(await client.GetStringAsync("/"), "dropdown-item\" href=\"([^\"]+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "/Cpm/Materials/CpmMaterialConsumeRecord", "/MaterialManagement/Infos/MaterialSupplier", "/MaterialManagement/Infos/MaterialManufacturer", "/MaterialManagement/Records/CpmMaterialInventoryDetail" }, urls);
        foreach (var url in urls)
        {
            // Every listed entry must open its page without error.
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url)).StatusCode);
        }

        // Empty permissions grant nothing, so the module's menu group must not be rendered at all.
        using var none = new HostFactory { Permissions = "" };
        Assert.DoesNotContain("menu-MaterialManagement", await none.CreateClient().GetStringAsync("/"));
    }

    [Fact]
    public async Task Supplier_IsFoundByName_AndEdited()
    {
        using var factory = new HostFactory();
        await factory.SeedAsync(new MaterialSupplier { Id = Acme.Id, Name = "Acme" }, new MaterialSupplier { Name = "Borealis" });
        var client = factory.CreateClient();
        // Only the first supplier's name contains cm, so the filtered list must hold exactly that
        // one row.
        Assert.Equal("Acme", Texts((await ListAsync(client, "/api/app/material-supplier?name=cm")).Single(), "name")[0]);

        // The edit post renames the first supplier and sets its remark. name=Ltd then finds it
        // under the new name.
        await SaveAsync(client, "/MaterialManagement/Infos/MaterialSupplier/EditModal?id=" + Acme.Id, "ViewModel.Name=Acme+Ltd&ViewModel.Remark=main");
        Assert.Equal(new[] { "Acme Ltd", "main" }, Texts((await ListAsync(client, "/api/app/material-supplier?name=Ltd")).Single(), "name", "remark"));
    }

    [Fact]
    public async Task Manufacturer_IsCreated_AndEdited()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        // Only Name is posted, so Remark stays empty.
        await SaveAsync(client, "/MaterialManagement/Infos/MaterialManufacturer/CreateModal", "ViewModel.Name=Kester");
        // The create post returns no body, so the new id is read back from the list, which holds
        // exactly one manufacturer.
        var id = Texts((await ListAsync(client, "/api/app/material-manufacturer")).Single(), "id")[0];

        await SaveAsync(client, "/MaterialManagement/Infos/MaterialManufacturer/EditModal?id=" + id, "ViewModel.Name=Kester+GmbH&ViewModel.Remark=solder");
        Assert.Equal(new[] { "Kester GmbH", "solder" }, Texts((await ListAsync(client, "/api/app/material-manufacturer")).Single(), "name", "remark"));
    }

    [Fact]
    public async Task EmptyName_IsRefusedWithItsError_AndNothingIsSaved()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        // An empty Name fails Required.
        var response = await PostAsync(client, "/MaterialManagement/Infos/MaterialManufacturer/CreateModal", "ViewModel.Name=");
        // The page answers 400, its body names the field, and the list stays empty because nothing
        // was saved.
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("ViewModel.Name", await response.Content.ReadAsStringAsync());
        Assert.Empty(await ListAsync(client, "/api/app/material-manufacturer"));
    }

    [Fact]
    public async Task ConsumeRecord_ShowsItsMaterialReadOnly_AndIsEditedKeepingIt()
    {
        using var factory = new HostFactory();
        var solder = Material("Solder", Acme);
        var record = new CpmMaterialConsumeRecord { Id = Guid.NewGuid(), MaterialId = solder.Id, Count = 2, Agent = "Li" };
        await factory.SeedAsync(Acme, solder, record);
        var client = factory.CreateClient();
        var page = "/Cpm/Materials/CpmMaterialConsumeRecord/EditModal?id=" + record.Id;
        // The edit form shows the material's model, Solder-1, in an input marked readonly.
        Assert.Matches("readonly=\"readonly\"[^>]*value=\"Solder-1\"", await client.GetStringAsync(page));

        // MaterialName=X is posted as well, yet the row still reads Solder, so an edit keeps the
        // record's material.
        await SaveAsync(client, page, "ViewModel.MaterialName=X&ViewModel.Count=7.5&ViewModel.RecordTime=2026-12-10&ViewModel.Agent=Zhang&ViewModel.Remark=recount");
        var row = (await ListAsync(client, "/api/app/cpm-material-consume-record")).Single();
        // A date posted without a time binds to midnight, so the record time comes back with
        // T00:00:00.
        Assert.Equal(new[] { "Solder", "7.5", "2026-12-10T00:00:00", "Zhang", "recount" }, Texts(row, "materialName", "count", "recordTime", "agent", "remark"));
    }

    [Fact]
    public async Task InventorySession_IsCreated_ListedByItsDay_AndEdited()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        // Two sessions on consecutive days, both at 09:30. Each remark names its day, so the
        // filter result can be told apart.
        foreach (var day in new[] { "14", "15" })
        {
            await SaveAsync(client, "/MaterialManagement/Records/CpmMaterialInventory/CreateModal", $"ViewModel.RecordTime=2026-12-{day}T09:30&ViewModel.Remark={day}");
        }
        Assert.Equal(2, (await ListAsync(client, "/api/app/cpm-material-inventory")).Length);
        // Filtering by the first day must find only the first session, though both sessions share
        // a time of day.
        var session = (await ListAsync(client, "/api/app/cpm-material-inventory?recordTime=2026-12-14")).Single();
        Assert.Equal("14", Texts(session, "remark")[0]);

        // Moving the time to 11:00 on the same day keeps the session inside that day's filter.
        await SaveAsync(client, "/MaterialManagement/Records/CpmMaterialInventory/EditModal?id=" + Texts(session, "id")[0], "ViewModel.RecordTime=2026-12-14T11:00&ViewModel.Remark=checked");
        session = (await ListAsync(client, "/api/app/cpm-material-inventory?recordTime=2026-12-14")).Single();
        Assert.Equal(new[] { "2026-12-14T11:00:00", "checked" }, Texts(session, "recordTime", "remark"));
    }

    [Fact]
    public async Task InventoryLine_IsCreated_AndEditedInItsSession()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        // Fresh Guids that are never stored, so a line is accepted without a saved session or
        // material.
        var (session, material) = (Guid.NewGuid(), Guid.NewGuid());
        await SaveAsync(client, "/MaterialManagement/Records/CpmMaterialInventoryDetail/CreateModal",
            $"ViewModel.InventoryId={session}&ViewModel.MaterialId={material}&ViewModel.BeforeCount=12&ViewModel.AfterCount=10&ViewModel.Count=-2");
        var line = (await ListAsync(client, "/api/app/cpm-material-inventory-detail")).Single();
        Assert.Equal(new[] { $"{session}", $"{material}", "12", "10", "-2" }, Texts(line, "inventoryId", "materialId", "beforeCount", "afterCount", "count"));

        // The edit post carries no InventoryId. The later filter by session shows the line still
        // belongs to it.
        await SaveAsync(client, "/MaterialManagement/Records/CpmMaterialInventoryDetail/EditModal?id=" + Texts(line, "id")[0],
            $"ViewModel.MaterialId={material}&ViewModel.BeforeCount=12&ViewModel.AfterCount=9&ViewModel.Count=-3");
        line = (await ListAsync(client, "/api/app/cpm-material-inventory-detail?inventoryId=" + session)).Single();
        Assert.Equal(new[] { "9", "-3" }, Texts(line, "afterCount", "count"));
    }

    [Fact]
    public async Task ListFilters_WhenEmptyShowAll_AndEachNarrows()
    {
        using var factory = new HostFactory();
        var (solder, wire, first) = (Material("Solder", Acme), Material("Wire", Acme), Guid.NewGuid());
        // Two consume records for different materials and agents. Three lines: two in session
        // first, one with the empty Guid as its session, and two of the three for Solder.
        await factory.SeedAsync(Acme, solder, wire,
            new CpmMaterialConsumeRecord { MaterialId = solder.Id, Agent = "Li" }, new CpmMaterialConsumeRecord { MaterialId = wire.Id, Agent = "Anna" },
            new CpmMaterialInventoryDetail { InventoryId = first, MaterialId = solder.Id }, new CpmMaterialInventoryDetail { InventoryId = first, MaterialId = wire.Id },
            new CpmMaterialInventoryDetail { MaterialId = solder.Id });
        var client = factory.CreateClient();
        // Empty values filter nothing and give 2. old and Solder- match only Solder's name and
        // model. er W matches only Solder Works, and L matches one agent. Solder with Anna gives
        // 0, since both conditions must hold.
        foreach (var (query, count) in new[] { ("materialName=&agent=", 2), ("materialName=old", 1), ("materialModel=Solder-", 1), ("materialManufacturer=er W", 1), ("agent=L", 1), ("materialName=Solder&agent=Anna", 0) })
        {
            Assert.Equal(count, (await ListAsync(client, "/api/app/cpm-material-consume-record?" + query)).Length);
        }
        // No key gives all three lines. inventoryId gives the first session's two, materialId
        // gives Solder's two, and both keys together give one.
        foreach (var (query, count) in new[] { ("", 3), ("inventoryId=" + first, 2), ("materialId=" + solder.Id, 2), ($"inventoryId={first}&materialId={solder.Id}", 1) })
        {
            Assert.Equal(count, (await ListAsync(client, "/api/app/cpm-material-inventory-detail?" + query)).Length);
        }
    }

    // Two materials of Acme and one of Borealis, with records of the counts given, an hour apart.
    private static async Task<HostFactory> DashboardHostAsync(params double[] counts)
    {
        var factory = new HostFactory();
        var materials = new[] { Material("Solder", Acme), Material("Flux", Acme), Material("Wire", Borealis) };
        // Record i goes to material i % 3 and is stamped i hours later than the one before. With
        // counts 5, 15 and 30, Solder gets 5, Flux 15 and Wire 30, so the first supplier sums to
        // 20 and the second to 30.
        await factory.SeedAsync(new object[] { Acme, Borealis }.Concat(materials).Concat(counts.Select((count, i) =>
            new MaterialRecord { MaterialId = materials[i % 3].Id, Count = count, CreationTime = new DateTime(2026, 12, 1).AddHours(i) })).ToArray());
        return factory;
    }

    [Fact]
    public async Task Dashboard_ShowsTheTenNewestRecords_NewestFirst()
    {
        // Twelve records with counts 1 to 12, each an hour newer than the last. The widget must
        // list the ten newest, counts 12 down to 3.
        using var factory = await DashboardHostAsync(Enumerable.Range(1, 12).Select(i => (double)i).ToArray());
        var html = await factory.CreateClient().GetStringAsync("/");
        // The slice runs from the widget's marker to the first table end after the start of the
        // page.
        var widget = html[html.IndexOf("material-record-widget")..html.IndexOf("</table>")];
        var counts = Regex.Matches(widget, "<tr><td>[^<]*</td><td>([^<]*)").Select(m => m.Groups[1].Value);
        Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => i.ToString()), counts);
    }

    [Fact]
    public async Task Dashboard_DrawsTheMaterialShareChart_AfterLoadingECharts()
    {
        using var factory = await DashboardHostAsync(5, 15, 30);
        var client = factory.CreateClient();
        var html = await client.GetStringAsync("/");
        // The chart data sits HTML-encoded in a data-rows attribute as a JSON array of name and
        // value rows. It is decoded before parsing.
        var rows = JsonSerializer.Deserialize<JsonElement[]>(WebUtility.HtmlDecode(Regex.Match(html, "data-rows=\"([^\"]*)").Groups[1].Value));
        // The values are the rates of 50: 5, 15 and 30 give 0.1, 0.3 and 0.6. Sorting the rows
        // makes the order the widget emits irrelevant.
        Assert.Equal(new[] { "Flux 0.3", "Solder 0.1", "Wire 0.6" }, rows.Select(r => string.Join(" ", Texts(r, "name", "value"))).Order());
        var scripts = Regex.Matches(html, "<script src=\"([^\"]+)").Select(m => m.Groups[1].Value).ToList();
        var chart = scripts.IndexOf("/Components/MaterialManagement/MaterialMaterialRateHomeWidget/Default.cshtml.js");
        // The echarts script must come before the widget's chart script: its index has to lie from
        // 0 to one below the chart's. A missing library gives -1 and fails.
        Assert.InRange(scripts.IndexOf("/libs/echarts/dist/echarts.min.js"), 0, chart - 1);
        Assert.Contains("echarts.init", await client.GetStringAsync(scripts[chart]));
    }

    [Fact]
    public async Task Dashboard_ShowsTheSupplierShares_OfTheTotalRecordedCount()
    {
        using var factory = await DashboardHostAsync(5, 15, 30);
        var html = await factory.CreateClient().GetStringAsync("/");
        // Each supplier row shows the summed count and then the share as a percent with one
        // decimal. The separator may be a point or a comma depending on culture, so 20 of 50 gives
        // 40.0 and 30 gives 60.0.
        Assert.Matches("<td>Acme</td><td>20</td><td>40[.,]0", html);
        Assert.Matches("<td>Borealis</td><td>30</td><td>60[.,]0", html);
    }
}
