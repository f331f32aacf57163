// A small replacement of the e-signing web service, for running and testing the programs here.
// It answers the calls that Norsavo makes and the review link (a sign-in form that leads to the
// review page), keeps documents in memory and reads its accounts from accounts.json; the
// service's web UI is not part of it. stubs/start runs it.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

// Endpoints in the api group run behind a filter that decodes the Basic Authorization header,
// looks up the matching account and stores it in HttpContext.Items for Owner to read, while the
// login form is mapped outside the group and skips that filter. Document calls share one
// lock-guarded list, and creating a document numbers it and each of its invitations from running
// counters.
var app = WebApplication.Create(args);
var accounts = JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(Path.Combine(app.Environment.ContentRootPath, "accounts.json")))!;
var documents = new List<(Account owner, JsonObject document)>();
int lastDocumentId = 0, lastInvitationId = 0;

Account? Find(string? email, string? password) => accounts.FirstOrDefault(a => a.email == email && a.password == password);
IResult Refused(int status, string message) => Results.Json(new { message }, statusCode: status);

app.MapGet("/api/v2/user/login", (string? email, string referrer) => Results.Content("<form method=\"post\">"
    + "<input name=\"email\" value=\"" + WebUtility.HtmlEncode(email) + "\"><input name=\"password\" type=\"password\">"
    + "<input name=\"referrer\" type=\"hidden\" value=\"" + WebUtility.HtmlEncode(referrer) + "\"><button>Sign in</button></form>", "text/html"));
app.MapPost("/api/v2/user/login", async (HttpContext http) =>
{
    var form = await http.Request.ReadFormAsync();
    return Find(form["email"], form["password"]) is null ? Refused(401, "Wrong email or password.") : Results.Redirect(form["referrer"].ToString());
});

var api = app.MapGroup("/api/v2").AddEndpointFilter(async (context, next) =>
{
    string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(context.HttpContext.Request.Headers.Authorization.ToString().Replace("Basic ", ""))).Split(':', 2);
    var account = Find(pair[0], pair.ElementAtOrDefault(1));
    if (account is null)
    {
        return Refused(401, "Wrong email or password.");
    }
    context.HttpContext.Items["account"] = account;
    return await next(context);
});
Account Owner(HttpContext http) => (Account)http.Items["account"]!;

api.MapGet("/user", (HttpContext http) =>
{
    var account = Owner(http);
    return new { account.id, account.email, account.firstname, account.lastname, account.status };
});

api.MapGet("/documents", (HttpContext http, int page, int pageSize) =>
{
    lock (documents)
    {
        var mine = documents.Where(d => d.owner == Owner(http)).Select(d => d.document).Reverse().ToList();
        return Results.Json(new { documentCount = mine.Count, documents = mine.Skip((page - 1) * pageSize).Take(pageSize) });
    }
});

api.MapGet("/documents/{id:int}", (HttpContext http, int id) =>
{
    lock (documents)
    {
        var found = documents.FirstOrDefault(d => d.owner == Owner(http) && (int)d.document["id"]! == id).document;
        return found is null ? Refused(404, "Document " + id + " is not one of this account's documents.") : Results.Json(new { document = found });
    }
});

api.MapPost("/documents", async (HttpContext http) =>
{
    var form = await http.Request.ReadFormAsync();
    var document = JsonNode.Parse(form["document"].ToString())!.AsObject();
    var invitations = document["invitations"] as JsonArray ?? new JsonArray();
    document["invitations"] = invitations;
    document["files"] = new JsonArray(form.Files.GetFiles("files").Select(f => new JsonObject { ["name"] = f.FileName, ["length"] = f.Length }).ToArray());
    lock (documents)
    {
        document["id"] = ++lastDocumentId;
        document["GUID"] = Guid.NewGuid().ToString();
        foreach (var invitation in invitations)
        {
            invitation!["id"] = ++lastInvitationId;
            invitation["GUID"] = Guid.NewGuid().ToString();
        }
        documents.Add((Owner(http), document));
    }
    return Results.Json(new { document });
});

app.Run();

record Account(int id, string email, string password, string firstname, string lastname, int status);
