// Stand-in for the conference web services (programme, events and back-office hosts): serves the
// files of a data folder by request path and answers the profile, profileInfo and bookmark POSTs.
// Usage: ConferenceService <dataDir> <port>; listens on 127.0.0.1 and is reached as an HTTP proxy
// (http_proxy, and https_proxy: a CONNECT is answered and the tunnel is served over TLS).
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipelines;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;

// A relative data folder is taken from the current folder (the csproj makes `dotnet run` keep it).
string dir = Path.GetFullPath(args[0]);
if (!File.Exists(Path.Combine(dir, "delegates.json"))) { Console.Error.WriteLine("no delegates.json in " + dir); return 1; }
const string Svc = "/programme/JaldaniaMobile.svc/";
var files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
{
    [Svc + "sessions"] = "sessions.xml",
    [Svc + "sessiontypes"] = "sessiontypes.xml",
    [Svc + "presentations"] = "presentations.xml",
    [Svc + "committees"] = "committees.xml",
    [Svc + "roadmaps"] = "roadmaps.xml",
    [Svc + "roadmapsession"] = "roadmapsession.xml",
    [Svc + "timeslot"] = "timeslots.xml",
    [Svc + "votingadress"] = "votingadress.json",
    [Svc + "abstracteds"] = "abstracts.json",
    [Svc + "peoples"] = "peoples.json",
    [Svc + "linkedpeoples"] = "linkedpeoples.json",
    ["/Event/Events.svc/events"] = "events.xml",
    ["/api/Room"] = "rooms.json",
    ["/api/Room/GetMap"] = "map-room.json",
    ["/api/Exhibitor"] = "exhibitors.json",
    ["/api/Exhibitor/GetMap"] = "map-exhibitor.json",
    ["/api/GVExhibitor"] = "gvexhibitors.json",
    ["/api/GVExhibitor/GetMap"] = "map-gvexhibitor.json",
    ["/api/GeneralInformation"] = "generalinfo.json",
    ["/api/Notification"] = "news.json",
    ["/api/Satellite"] = "satellites.json",
};
var types = new Dictionary<string, string> { [".xml"] = "application/xml; charset=utf-8", [".json"] = "application/json; charset=utf-8", [".png"] = "image/png" };
var jsonOpts = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

// The stand-in's own test certificate for webservices.conference.example (self-signed, to 2126),
// copied next to the program; the app trusts it through SSL_CERT_FILE.
var cert = X509Certificate2.CreateFromPemFile(Path.Combine(AppContext.BaseDirectory, "cert.pem"), Path.Combine(AppContext.BaseDirectory, "key.pem"));

var builder = WebApplication.CreateBuilder();
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, int.Parse(args[1]), l =>
{
    // A CONNECT is answered, then its tunnel goes through Kestrel's TLS; other connections skip TLS
    // and go straight to http, what follows UseHttps (the HTTP/1.1 pipeline).
    ConnectionDelegate http = null;
    l.Protocols = HttpProtocols.Http1;
    l.Use(next => async c => { if (await Connect(c.Transport)) await next(c); else await http(c); });
    l.UseHttps(cert);
    l.Use(next => http = next);
}));
var app = builder.Build();
app.Run(async ctx =>
{
    string path = ctx.Request.Path.Value.TrimEnd('/');
    if (HttpMethods.IsPost(ctx.Request.Method))
    {
        string body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
        var delegates = JsonSerializer.Deserialize<List<Attendee>>(File.ReadAllText(Path.Combine(dir, "delegates.json")), jsonOpts);
        Attendee Find(string email) => delegates.FirstOrDefault(d => string.Equals(d.Email, email, StringComparison.OrdinalIgnoreCase));
        string op = path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant();
        if (op == "bookmark")
        {
            // body: <string xmlns="http://schemas.microsoft.com/2003/10/Serialization/">user</string>
            var d = Find(XElement.Parse(body).Value);
            ctx.Response.ContentType = types[".xml"];
            await ctx.Response.WriteAsync("<ArrayOfint xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">"
                + string.Concat((d?.Bookmarks ?? new int[0]).Select(i => "<int>" + i + "</int>")) + "</ArrayOfint>");
            return;
        }
        if (op != "profile" && op != "profileinfo") { ctx.Response.StatusCode = 404; return; }
        // Credentials are taken only over TLS.
        if (!ctx.Request.IsHttps) { ctx.Response.StatusCode = 403; return; }
        var login = JsonSerializer.Deserialize<Login>(body, jsonOpts);
        var user = Find(login.DelegateEmail);
        if (user != null && user.Password != login.Password) user = null;
        ctx.Response.ContentType = types[".json"];
        await ctx.Response.WriteAsync(op == "profile" ? (user?.ProfileId ?? 0).ToString()
            : user == null ? "null" : JsonSerializer.Serialize(new { user.Email, user.FirstName, user.LastName, user.Country, user.City, user.ProfileId }));
        return;
    }
    // Floor-plan and other pictures: http://<any host>/images/<name> is the file <name> of the folder.
    string file = files.TryGetValue(path, out var f) ? f
        : path.StartsWith("/images/", StringComparison.OrdinalIgnoreCase) ? Path.GetFileName(path) : null;
    if (file == null || !File.Exists(Path.Combine(dir, file))) { ctx.Response.StatusCode = 404; return; }
    ctx.Response.ContentType = types.GetValueOrDefault(Path.GetExtension(file).ToLowerInvariant(), "application/octet-stream");
    ctx.Response.ContentLength = new FileInfo(Path.Combine(dir, file)).Length;
    await ctx.Response.SendFileAsync(Path.Combine(dir, file));
});
app.Run();
return 0;

// Reads a CONNECT request up to its blank line and answers 200; false, with nothing consumed, for anything else.
static async Task<bool> Connect(IDuplexPipe t)
{
    while (true)
    {
        var read = await t.Input.ReadAsync();
        var buf = read.Buffer;
        var reader = new SequenceReader<byte>(buf);
        if (reader.IsNext("CONNECT "u8) && reader.TryReadTo(out ReadOnlySequence<byte> _, "\r\n\r\n"u8))
        {
            t.Input.AdvanceTo(reader.Position);
            await t.Output.WriteAsync("HTTP/1.1 200 Connection established\r\n\r\n"u8.ToArray());
            return true;
        }
        if (read.IsCompleted || !"CONNECT "u8.StartsWith(buf.Slice(0, Math.Min(buf.Length, 8)).ToArray()))
        {
            t.Input.AdvanceTo(buf.Start);
            return false;
        }
        t.Input.AdvanceTo(buf.Start, buf.End);
    }
}

record Login(string DelegateEmail, string Password);
record Attendee(string Email, string Password, int ProfileId, string FirstName, string LastName, string Country, string City, int[] Bookmarks);
