// Stands in for the game's PHP server (the php*.php scripts that src/PHPHandler.cs posts to).
// Any path is answered; the posted form field `action` picks the reply. Installs, users and
// scores live in memory only. Replies are plain text in the formats the game's callers parse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

int port = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 5080;
string newsFile = Path.Combine(AppContext.BaseDirectory, "news.txt");
// A blank 1 x 1 white image: the placeholder for every news picture.
byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

var installs = new Dictionary<string, string[]>();   // iphoneuniqueid -> AddInfo1 (times played), AddInfo2 (times left), AddInfo3
var users = new Dictionary<string, User>();          // user key -> user
var scores = new List<Score>();                      // one record per insert; EN_UpdateScore raises its record
int newsTurn = 0;
var gate = new object();

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"listening on http://127.0.0.1:{port}");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    ThreadPool.QueueUserWorkItem(_ => Serve(context));
}

void Serve(HttpListenerContext context)
{
    try
    {
        if (context.Request.Url.AbsolutePath.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
        {
            Send(context, blankPng, "image/png");
            return;
        }
        Dictionary<string, string> form = ReadForm(context.Request);
        string reply;
        lock (gate) reply = Answer(form, context.Request.Url.GetLeftPart(UriPartial.Authority));
        Send(context, Encoding.UTF8.GetBytes(reply), "text/plain; charset=utf-8");
    }
    catch (Exception e)
    {
        Console.Error.WriteLine(e);
        try { context.Response.Abort(); } catch { }
    }
}

string Answer(Dictionary<string, string> f, string baseUrl)
{
    string Field(string name) => f.TryGetValue(name, out string v) ? v : string.Empty;
    string action = Field("action");
    if (action.Length == 0) return "Error - no action";
    DateTime now = DateTime.UtcNow;
    switch (action)
    {
        case "EN_GetNewsInfo":
        {
            // itemId;imageUrl;URL|link|type|hours  (GameController.returnNews reads fields 0-2)
            string[] items = NewsItems();
            if (items.Length == 0) return "Error - no news";
            string[] item = items[newsTurn++ % items.Length].Split(';');
            if (item.Length > 1 && item[1].StartsWith('/')) item[1] = baseUrl + item[1];
            return string.Join(";", item);
        }
        case "EN_GetAdditionalGameInfo":
            // newsCount;messageFlag;requestType  (flag 0: no message asked for; 99 would be a rate request)
            return $"{NewsItems().Length};0;0";
        case "EN_GetInstallInfo":
            // timesPlayed;timesLeft;addInfo3;  or "No Rec" (the game then inserts the install)
            return installs.TryGetValue(Field("iphoneuniqueid"), out string[] install)
                ? string.Join(";", install) + ";" : "No Rec";
        case "EN_InsertInstallInfo":
        case "EN_UpdateInstallInfo":
            installs[Field("iphoneuniqueid")] = new[] { Field("AddInfo1"), Field("AddInfo2"), Field("AddInfo3") };
            return "OK";
        case "EN_GetHighScoreInfo":
        {
            // hsid;bestScore|userScore;imageUrl, each side "No Rec" when there is none
            string key = UserKey(Field("id"), Field("iphoneuniqueid"));
            Score best = scores.Where(s => s.Key == key).OrderByDescending(s => s.Value).FirstOrDefault();
            users.TryGetValue(key, out User user);
            return (best != null ? $"{best.Id};{best.Value}" : "No Rec") + "|"
                 + (user != null ? $"{user.Score};{user.ImageUrl}" : "No Rec");
        }
        case "EN_InsertUser":
        case "EN_UpdateUser":
        case "EN_UpdateUserInfo":
        {
            string key = UserKey(Field("fbid"), Field("iphoneuniqueid"));
            if (!users.TryGetValue(key, out User user)) users[key] = user = new User();
            user.ImageUrl = Clean(Field("imageurl"));
            if (action != "EN_UpdateUserInfo")
            {
                if (!int.TryParse(Field("score"), out int userScore)) return "Error - bad score";
                user.Score = userScore;
            }
            return "OK";
        }
        case "EN_InsertScore":
        case "EN_UpdateScore":
        {
            if (!int.TryParse(Field("score"), out int value)) return "Error - bad score";
            string key = UserKey(Field("fbid"), Field("iphoneuniqueid"));
            Score score = action == "EN_UpdateScore" ? scores.FirstOrDefault(s => s.Id.ToString() == Field("hsid") && s.Key == key) : null;
            if (score == null) scores.Add(score = new Score { Id = scores.Count + 1, Key = key });
            score.Value = value;
            score.Name = DisplayName(Field("gameusername"), Field("fbname"));
            score.Time = now;
            return $"OK;{score.Id}";
        }
        case "EN_GetGlobalHighScoresAllTime":
            return Board(DateTime.MinValue, s => s.Time.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
        case "EN_GetGlobalHighScoresLastWeek":
            return Board(now.AddDays(-7), s => s.Time.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
        case "EN_GetGlobalHighScoresLast24Hours":
            // the third field is whole hours ago; the game adds " hours ago"
            return Board(now.AddHours(-24), s => ((int)(now - s.Time).TotalHours).ToString(CultureInfo.InvariantCulture));
        default:
            return "Error - unknown action " + action;
    }

    // name;score;date-or-hours; per row, best first, one row per player
    string Board(DateTime since, Func<Score, string> when) =>
        string.Concat(scores.Where(s => s.Time >= since)
            .GroupBy(s => s.Key).Select(g => g.OrderByDescending(s => s.Value).First())
            .OrderByDescending(s => s.Value).ThenBy(s => s.Time).Take(100)
            .Select(s => $"{s.Name};{s.Value};{when(s)};"));
}

string[] NewsItems() => File.Exists(newsFile)
    ? File.ReadAllLines(newsFile).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith('#')).ToArray()
    : Array.Empty<string>();

// A player is known by Facebook id when there is one, else by device id (the Android build sends no Facebook id).
static string UserKey(string fbid, string deviceId) => fbid.Length > 0 ? "fb:" + fbid : "device:" + deviceId;

static string DisplayName(string gameUserName, string fbName)
{
    string name = Clean(gameUserName.Length > 0 ? gameUserName : fbName);
    return name.Length > 0 ? name : "Player";
}

// Reply fields are split on ';', '|' and '~', so those cannot appear inside a value.
static string Clean(string value) => new string(value.Where(c => c != ';' && c != '|' && c != '~' && !char.IsControl(c)).ToArray());

static Dictionary<string, string> ReadForm(HttpListenerRequest request)
{
    var form = new Dictionary<string, string>();
    string body = string.Empty;
    if (request.HasEntityBody)
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
    foreach (string text in new[] { request.Url.Query.TrimStart('?'), body })
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string name = WebUtility.UrlDecode(eq < 0 ? pair : pair[..eq]);
            form[name] = WebUtility.UrlDecode(eq < 0 ? string.Empty : pair[(eq + 1)..]);
        }
    return form;
}

static void Send(HttpListenerContext context, byte[] body, string contentType)
{
    context.Response.ContentType = contentType;
    context.Response.ContentLength64 = body.Length;
    context.Response.OutputStream.Write(body);
    context.Response.Close();
}

class User { public string ImageUrl; public int Score; }
class Score { public int Id; public string Key, Name; public int Value; public DateTime Time; }
