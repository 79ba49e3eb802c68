// Stand-in for the two lottery RSS feeds the widget polls, which can't be reached from here.
// It is not either feed: it reads drawings.txt again on every request and serves the latest
// drawing in the two forms MainWindow's parsers read.
//   /results    for megaResultsURL (ObtainLastDrawingResults, ParseMegaRequest)
//   /narrative  for narrativeURL (ObtainPostDrawingNarrative, ParseNarrativeResponse)
// Start: dotnet run --project stubs/FeedServer -- --urls http://127.0.0.1:5080
// Another drawings file: add -- --drawings <path>.
using System.Globalization;
using System.Text;
using System.Xml.Linq;

var app = WebApplication.CreateBuilder(args).Build();
string drawingsFile = app.Configuration["drawings"]
    ?? Path.Combine(app.Environment.ContentRootPath, "drawings.txt");
CultureInfo invariant = CultureInfo.InvariantCulture;
XNamespace content = "http://purl.org/rss/1.0/modules/content/";

app.MapGet("/results", () =>
{
    Drawing d = LatestDrawing();
    // The title ends in the date as m/d/yyyy. content:encoded holds the six numbers as two-digit
    // groups, each followed by a space, in <strong>, with more text after them.
    string numbers = string.Concat(d.Numbers.Append(d.MegaBall).Select(n => n.ToString("00") + " "));
    return Rss(new XElement("item",
        new XElement("title", "Mega Millions " + d.Date.ToString("dddd M/d/yyyy", invariant)),
        new XElement(content + "encoded", "<strong>" + numbers + "</strong>Megaplier: " + d.Megaplier + "x")));
});

app.MapGet("/narrative", () =>
{
    Drawing d = LatestDrawing();
    // The title holds "Draw Date: Day, m/d/yy" with more text after it. The description's parts,
    // split at <br />, stand at the indexes ParseNarrativeResponse reads once the title is put
    // in front: 1 numbers, 2 Mega Ball, 3 Megaplier, 4 jackpot winners, 5 next jackpot.
    return Rss(new XElement("item",
        new XElement("title", "Draw Date: " + d.Date.ToString("dddd, M/d/yy", invariant) + " Mega Millions"),
        new XElement("description", string.Join("<br />",
            "Winning Numbers: " + string.Join(", ", d.Numbers),
            "Mega Ball: " + d.MegaBall,
            "Megaplier: " + d.Megaplier,
            "Jackpot Winners: " + d.JackpotWinners,
            "Next Jackpot: $" + d.NextJackpotMillions + " Million"))));
});

app.Run();

Drawing LatestDrawing()
{
    return File.ReadAllLines(drawingsFile)
        .Where(line => line.Trim().Length > 0 && !line.TrimStart().StartsWith('#'))
        .Select(line =>
        {
            string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int[] v = f.Skip(1).Select(int.Parse).ToArray();
            return new Drawing(DateTime.ParseExact(f[0], "yyyy-MM-dd", invariant),
                v.Take(5).ToArray(), v[5], v[6], v[7], v[8]);
        })
        .MaxBy(d => d.Date)!;
}

IResult Rss(XElement item)
{
    var rss = new XElement("rss", new XAttribute("version", "2.0"),
        new XAttribute(XNamespace.Xmlns + "content", content.NamespaceName),
        new XElement("channel", new XElement("title", "Mega Millions (stand-in)"), item));
    return Results.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + rss, "application/rss+xml", Encoding.UTF8);
}

record Drawing(DateTime Date, int[] Numbers, int MegaBall, int Megaplier, int JackpotWinners, int NextJackpotMillions);
