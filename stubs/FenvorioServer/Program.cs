// Replacement server for the FENVORIO app: stands in for the public offender registry API, the geoapify address
// autocomplete, Google's findplacefromtext geocoder and the content host. Made-up data from data.json.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

// Every endpoint answers from data.json, read once at start, and reads only the query fields named
// in its handler. The key parameters that the public geocoding services require are never checked
// here, so requests without them still succeed.
var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
var app = builder.Build();

var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
var offenders = data["offenders"].AsArray().ToList();
var places = data["places"].AsArray().ToList();
var views = new ConcurrentDictionary<int, int>();
byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1, 0, 0, 0, 1, 8, 4, 0, 0, 0, 181, 28,
    12, 2, 0, 0, 0, 11, 73, 68, 65, 84, 120, 218, 99, 100, 96, 0, 0, 0, 6, 0, 2, 48, 129, 208, 47, 0, 0, 0, 0, 73, 69, 78, 68,
    174, 66, 96, 130 };

string Q(HttpRequest r, string key) => r.Query[key].ToString().Trim();
bool Eq(JsonNode n, string v) => string.Equals((string)n, v, StringComparison.OrdinalIgnoreCase);
bool Has(JsonNode n, string v) => v != "" && ((string)n).Contains(v, StringComparison.OrdinalIgnoreCase);
IEnumerable<JsonNode> Locs(JsonNode o) => o["locations"].AsArray();
IResult Json(JsonNode n) => Results.Text(n.ToJsonString(), "application/json");
string Formatted(JsonNode p) => $"{p["city"]}, {p["state"]} {p["zip"]}, United States of America";

double Miles(double lat1, double lon1, double lat2, double lon2)
{
    double rad(double d) => d * Math.PI / 180;
    var a = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2)
        + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lon2 - lon1) / 2), 2);
    return 2 * 3958.8 * Math.Asin(Math.Min(1, Math.Sqrt(a)));
}

bool Num(string s, out double d) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);

IResult Answer(HttpRequest r, IEnumerable<JsonNode> found)
{
    var host = $"{r.Scheme}://{r.Host}";
    var list = new JsonArray();
    foreach (var o in found)
    {
        var c = o.DeepClone();
        c["offenderUri"] = host + (string)o["offenderUri"];
        if (o["imageUri"] != null) c["imageUri"] = host + (string)o["imageUri"];
        list.Add(c);
    }
    return Json(new JsonObject { ["status"] = "200", ["statusMessage"] = "OK", ["count"] = list.Count, ["offenders"] = list });
}

JsonObject Counts(IEnumerable<int> ids) => new JsonObject(ids.Distinct().Select(i => KeyValuePair.Create(i.ToString(), (JsonNode)views[i])));

app.MapGet("/token", () => Json(new JsonObject { ["token"] = Guid.NewGuid().ToString() }));

app.MapGet("/states", () => Json(new JsonObject
{
    ["State"] = new JsonArray(offenders.SelectMany(Locs).Select(l => (string)l["state"]).Distinct().Order()
        .Select(s => (JsonNode)s).ToArray())
}));

app.MapGet("/search", (HttpRequest r) =>
{
    string first = Q(r, "firstName"), last = Q(r, "lastName"), state = Q(r, "state"), city = Q(r, "city");
    if (first == "" && last == "" && state == "" && city == "") return Answer(r, new JsonNode[0]);
    return Answer(r, offenders.Where(o =>
        (first == "" || Eq(o["name"]["givenName"], first) || o["aliases"].AsArray().Any(a => Eq(a["givenName"], first)))
        && (last == "" || Eq(o["name"]["surName"], last) || o["aliases"].AsArray().Any(a => Eq(a["surName"], last)))
        && (state == "" || Locs(o).Any(l => Eq(l["state"], state)))
        && (city == "" || Locs(o).Any(l => Eq(l["city"], city)))));
});

app.MapGet("/search/location", (HttpRequest r) =>
{
    if (Num(Q(r, "latitude"), out var lat) && Num(Q(r, "longitude"), out var lon))
    {
        var dist = Num(Q(r, "distance"), out var d) ? d : 1;
        return Answer(r, offenders.Where(o => Locs(o).Any(l =>
            Miles(lat, lon, (double)l["latitude"], (double)l["longitude"]) <= dist)));
    }
    string zip = Q(r, "zip"), city = Q(r, "city"), state = Q(r, "state");
    if (zip == "" && city == "" && state == "") return Answer(r, new JsonNode[0]);
    return Answer(r, offenders.Where(o => Locs(o).Any(l => (zip == "" || Eq(l["zipCode"], zip))
        && (city == "" || Eq(l["city"], city)) && (state == "" || Eq(l["state"], state)))));
});

// The posted offenders (a JSON array) are matched by the path of their offenderUri.
app.MapPost("/viewcount", async (HttpRequest r) =>
{
    var ids = new List<int>();
    foreach (var item in (await JsonNode.ParseAsync(r.Body)).AsArray())
    {
        var path = Uri.TryCreate((string)item?["offenderUri"], UriKind.Absolute, out var u) ? u.AbsolutePath : null;
        var o = offenders.FirstOrDefault(x => (string)x["offenderUri"] == path);
        if (o == null) continue;
        ids.Add((int)o["id"]);
        views.AddOrUpdate(ids[^1], 1, (_, n) => n + 1);
    }
    return Json(Counts(ids));
});

app.MapGet("/viewcount", () => Json(Counts(views.Keys)));

app.MapGet("/offenders/{id:int}", (HttpRequest r) => offenders.FirstOrDefault(x => (string)x["offenderUri"] == r.Path) is JsonNode o
    ? Results.Content($"<h1>{o["name"]["givenName"]} {o["name"]["surName"]}</h1>{string.Join("<br>", Locs(o).Select(l => l["streetAddress"] + ", " + l["city"]))}", "text/html")
    : Results.NotFound());

app.MapGet("/pictures/{id:int}.png", () => Results.Bytes(png, "image/png"));

app.MapGet("/autocomplete", (HttpRequest r) =>
{
    var text = Q(r, "text");
    // Geoapify searches full addresses, but here only city and zip substrings of the listed places
    // match, at most five. An empty text matches nothing because Has rejects an empty string.
    var features = places.Where(p => Has(p["city"], text) || Has(p["zip"], text)).Take(5)
        .Select(p => (JsonNode)new JsonObject
        {
            ["type"] = "Feature",
            ["properties"] = new JsonObject { ["formatted"] = Formatted(p), ["lat"] = (double)p["latitude"], ["lon"] = (double)p["longitude"] }
        });
    return Json(new JsonObject { ["type"] = "FeatureCollection", ["features"] = new JsonArray(features.ToArray()) });
});

// Google's endpoint returns only the fields named in its fields parameter. This one ignores that
// parameter and always sends the formatted address and geometry of the first matching place, with
// a viewport fixed at 0.05 degrees on each side.
app.MapGet("/findplacefromtext/json", (HttpRequest r) =>
{
    var input = Q(r, "input");
    var p = places.FirstOrDefault(x => Has(x["city"], input) || Has(x["zip"], input)
        || (input != "" && input.Contains(Formatted(x), StringComparison.OrdinalIgnoreCase)));
    if (p == null) return Json(new JsonObject { ["candidates"] = new JsonArray(), ["status"] = "ZERO_RESULTS" });
    double lat = (double)p["latitude"], lng = (double)p["longitude"];
    JsonObject Pt(double a, double b) => new JsonObject { ["lat"] = Math.Round(a, 6), ["lng"] = Math.Round(b, 6) };
    var candidate = new JsonObject
    {
        ["formatted_address"] = Formatted(p),
        ["geometry"] = new JsonObject
        {
            ["location"] = Pt(lat, lng),
            ["viewport"] = new JsonObject { ["northeast"] = Pt(lat + 0.05, lng + 0.05), ["southwest"] = Pt(lat - 0.05, lng - 0.05) }
        }
    };
    return Json(new JsonObject { ["candidates"] = new JsonArray(candidate), ["status"] = "OK" });
});

app.MapGet("/FENVORIO/conditions.html", () => Results.Content((string)data["conditions"], "text/html"));

app.MapGet("/FENVORIO/getZipOnlyJurisdictions.json", () => Json(new JsonArray(data["zipOnlyJurisdictions"].AsArray()
    .Select(z => (JsonNode)new JsonObject { ["name"] = (string)z }).ToArray())));

app.Run();
