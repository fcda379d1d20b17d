using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02812A.Tests
{
    /// <summary>
    /// Each test starts on a fresh database built from the shipped SQL files, and drives the page
    /// as a browser would: through the start handler, posting the fields of the last page.
    /// </summary>
    public abstract class Page
    {
        protected Page()
        {
            File.Delete(ZZGeneral.DbName());
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sql"), "*.sql").OrderBy(f => f))
                Sql(File.ReadAllText(file));
        }

        protected static List<string> Sql(string sql)
        {
            List<string> values = new List<string>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + ZZGeneral.DbName() + ";Version=3"))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) values.Add(System.Convert.ToString(reader.GetValue(0)));
            }
            return values;
        }

        /// <summary>Runs one request through the handler with the given fields.</summary>
        protected static string Post(IDictionary<string, string> fields)
        {
            string query = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            StringWriter writer = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("UID02812A.aspx", "http://127.0.0.1/UID02812A.aspx", query), new HttpResponse(writer));
            HttpContext.Current = context;
            new UID02812AHandler().ProcessRequest(context);
            return writer.ToString();
        }

        /// <summary>The first visit of a signed-in session, with more values on the address.</summary>
        protected static string Open(string liveBlock = "LIVE0001", params string[] more)
        {
            Dictionary<string, string> fields = Pairs(more);
            fields["ZZLiveBlock"] = liveBlock;
            return Post(fields);
        }

        private static Dictionary<string, string> Pairs(string[] pairs)
        {
            return pairs.Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
        }

        /// <summary>Submits the page by the button with this caption, after setting the given fields.</summary>
        protected static string Click(string html, string caption, params string[] set)
        {
            Match button = Regex.Match(html, "zz\\('([^']*)','([^']*)','([^']*)',(\\d)\\)\">" + caption + "<");
            Assert.True(button.Success, caption + " is not on the page");
            return Submit(html, button.Groups[1].Value, button.Groups[2].Value, HttpUtility.HtmlDecode(button.Groups[3].Value),
                button.Groups[4].Value == "1", set);
        }

        /// <summary>Opens a header by its row of the grid.</summary>
        protected static string Pick(string html, string miNo)
        {
            return Click(html, "Open</button> </td><td>" + miNo);
        }

        /// <summary>Posts the fields of the page with an event, as a button does.</summary>
        protected static string Submit(string html, string args, string status, string opts = "", bool clear = false, params string[] set)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<(input|textarea)([^>]*)>([^<]*)"))
            {
                string attributes = input.Groups[2].Value, name = Attribute(attributes, "name");
                if (name == null || (attributes.Contains("checkbox") && !attributes.Contains(" checked"))) continue;
                bool blank = clear && attributes.Contains("class=\"zf\"");
                fields[name] = blank ? "" : HttpUtility.HtmlDecode(input.Groups[1].Value == "textarea" ? input.Groups[3].Value : Attribute(attributes, "value"));
            }
            fields["ZZEventArgs"] = args;
            fields["ZZEventStatus"] = status;
            fields["ZZEventOpts"] = opts;
            foreach (KeyValuePair<string, string> pair in Pairs(set)) fields[pair.Key] = pair.Value;
            return Post(fields);
        }

        private static string Attribute(string attributes, string name)
        {
            Match match = Regex.Match(attributes, " " + name + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>The value of a header field, by column name.</summary>
        protected static string Field(string html, string column)
        {
            Match match = Regex.Match(html, "name=\"Txt_MIRHDTM_" + column + "\"[^>]*?(value=\"([^\"]*)\"|>([^<]*)</textarea)");
            Assert.True(match.Success, column + " is not on the page");
            return HttpUtility.HtmlDecode(match.Groups[2].Value + match.Groups[3].Value);
        }

        /// <summary>The text of a security or audit caption, by its name.</summary>
        protected static string Caption(string html, string name)
        {
            Match match = Regex.Match(html, "<span id=\"Txt_MIRHDTM_" + name + "\">([^<]*)</span>");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>The exceptions shown, as "NAME: LOGISTIC REFX".</summary>
        protected static List<string> Errors(string html)
        {
            return Regex.Matches(html, "<li>([^<]*)</li>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value).Trim()).ToList();
        }

        /// <summary>The document numbers in the grid, in order.</summary>
        protected static List<string> Grid(string html)
        {
            return Regex.Matches(html, "PICKUP[^<]*</button> </td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        protected static void Header(string miNo, string status = "Draft", int right = 0)
        {
            Sql("INSERT INTO MIRHDTM (MI_NO, COMP_CODE, ODTP_STATUS, TRANS_CODE, WH_CODE, TRANS_DATE, ODTP_CODE, ZSECURITY_RIGHT) VALUES ('"
                + miNo + "', 'C01', '" + status + "', 'MI01', 'WH01', '2026-01-02 00:00:00', 'MI', " + right + ")");
        }
    }
}
