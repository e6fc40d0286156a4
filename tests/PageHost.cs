/*
 * Runs the screen inside a real ASP.NET application domain and lets tests drive it like a browser.
 * SiteFixture builds one temporary web root and creates PageHost there, and all test classes share
 * it through the collection. Each PageTests constructor rebuilds the SQLite file. Get renders a
 * request, while Post, Click and Field scrape the HTML with regular expressions, so every
 * submission travels as a GET query string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

namespace UID02804B.Tests
{
    /// <summary>Runs inside the ASP.NET application domain of a temporary copy of the web root.</summary>
    public class PageHost : MarshalByRefObject
    {
        /// <summary>
        /// Resolves only inside the hosted domain, where HttpRuntime knows the copied web root.
        /// </summary>
        private static string DbPath
        {
            get { return Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "UID02804B.db"); }
        }

        /// <summary>
        /// Returning null gives the remoting proxy an unlimited lease, so the host is not
        /// disconnected between tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>A fresh database from the shipped SQL.</summary>
        public void Reset(string cSql)
        {
            // Pooled connections are cleared first so that none keeps the old file open while it
            // is deleted. Exec then creates a new file from the script.
            SqliteConnection.ClearAllPools();
            File.Delete(DbPath);
            Exec(cSql);
        }

        public string Get(string cQuery)
        {
            StringWriter oWriter = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("UID02804B.ashx", cQuery, oWriter));
            return oWriter.ToString();
        }

        /// <summary>The model's Search for a block's user on column/value pair T1/V1: the exceptions, then each row's DO_DT, ITEM_NO and PK_DATA.</summary>
        public string[] Search(string cBlock, string cLogon, string cColumn, string cValue, int iTop)
        {
            // Builds the model itself instead of going through a page, with its own StreamContext
            // that is closed after the call.
            UID02804BM oModel = new UID02804BM();
            oModel.Trans = new StreamContext(ZZGeneral.DbName());
            oModel.ZZLiveBlock = cBlock;
            oModel.ZZLOGON_ID = cLogon;
            oModel.Initialize();
            XEventArgs oArgs = new XEventArgs();
            oArgs.Top = iTop;
            oArgs.Data["T1"] = cColumn;
            oArgs.Data["V1"] = cValue;
            UID02804BE oEntity = oModel.Search(oArgs, new UID02804BE());
            oModel.Trans.Close();
            // Exception texts come first and rows after, which lets a test tell a refusal from
            // results.
            return oEntity.Exceptions.Select(e => e.Logistic)
                .Concat(oEntity.Wxf.Rows.Select(r => r["DO_DT"] + " " + r["ITEM_NO"] + " " + r["PK_DATA"])).ToArray();
        }

        public string Exec(string cSql)
        {
            using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + DbPath))
            {
                oConnection.Open();
                SqliteCommand oCommand = oConnection.CreateCommand();
                oCommand.CommandText = cSql;
                // ExecuteScalar yields the first column of the first row; Convert.ToString turns
                // no row or NULL into an empty string.
                return Convert.ToString(oCommand.ExecuteScalar());
            }
        }
    }

    public class SiteFixture : IDisposable
    {
        public PageHost Host;
        private string _Sql;
        private string _Root;

        public SiteFixture()
        {
            // The repository root is taken as four levels above the test output folder.
            string cRepo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string cRoot = _Root = Path.Combine(Path.GetTempPath(), "uid02804b-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cRoot, "bin"));
            Directory.CreateDirectory(Path.Combine(cRoot, "App_Data"));
            File.Copy(Path.Combine(cRepo, "Web.config"), Path.Combine(cRoot, "Web.config"));
            // The hosted domain loads assemblies from bin, so every DLL beside the tests is copied
            // there, including the one defining PageHost.
            foreach (string cDll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(cDll, Path.Combine(cRoot, "bin", Path.GetFileName(cDll)));
            }
            _Sql = File.ReadAllText(Path.Combine(cRepo, "db/schema.sql")) + File.ReadAllText(Path.Combine(cRepo, "db/seed.sql"));
            Host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", cRoot);
        }

        public void Reset()
        {
            Host.Reset(_Sql);
        }

        public void Dispose()
        {
            Directory.Delete(_Root, true);
        }
    }

    /// <summary>
    /// xUnit gives every class in this collection the same SiteFixture and runs them one after
    /// another, so no two tests touch the database at once.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>Each test starts on a fresh database and reads the page that the screen renders.</summary>
    [Collection("site")]
    public abstract class PageTests
    {
        protected SiteFixture Site;

        protected PageTests(SiteFixture site)
        {
            Site = site;
            Site.Reset();
        }

        protected string Get(string cQuery)
        {
            return Site.Host.Get(cQuery);
        }

        /// <summary>Posts every field of the page as a browser would, with the given "name=value" changes.</summary>
        protected string Post(string cHtml, params string[] cChanges)
        {
            List<string> oFields = new List<string>();
            // Groups 1-2, 3-4 and 5-6 hold name and value for inputs, textareas and selects. A
            // select with no selected option posts an empty value.
            foreach (Match oMatch in Regex.Matches(cHtml, "<input type=\"(?:hidden|text|date)\" name=\"([^\"]*)\" value=\"([^\"]*)\"|<textarea name=\"([^\"]*)\"[^>]*>([^<]*)<|<select name=\"([^\"]*)\">(?:(?!</select>).)*?(?:value=\"([^\"]*)\" selected|</select>)"))
            {
                int iGroup = oMatch.Groups[1].Success ? 1 : oMatch.Groups[3].Success ? 3 : 5;
                oFields.Add(oMatch.Groups[iGroup].Value + "=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(oMatch.Groups[iGroup + 1].Value)));
            }
            List<string> oNames = cChanges.Select(c => c.Split('=')[0]).ToList();
            // Page fields named among the changes are dropped and the changes appended, so
            // Txt_Quick_Lookup= overrides the page value with an empty one.
            return Get(string.Join("&", oFields.Where(f => !oNames.Contains(f.Split('=')[0]))
                .Concat(cChanges.Select(c => c.Split('=')[0] + "=" + HttpUtility.UrlEncode(c.Substring(c.IndexOf('=') + 1))))));
        }

        /// <summary>Clicks the first enabled button whose tag contains the selector.</summary>
        protected string Click(string cHtml, string cSelector, params string[] cChanges)
        {
            // First throws when no button tag contains the selector. Group 4 catches a disabled
            // attribute.
            Match oButton = Regex.Matches(cHtml, "<button type=\"submit\" name=\"([^\"]*)\" value=\"([^\"]*)\"(?: formaction=\"\\?([^\"]*)\")?( disabled)?").Cast<Match>()
                .First(m => m.Value.Contains(cSelector));
            Assert.False(oButton.Groups[4].Success, cSelector + " is disabled");
            // The formaction query is HTML-decoded, split into pairs and URL-decoded; Post encodes
            // them again. The button's own name=value pair is added, and all these pairs replace
            // page fields of the same name.
            List<string> oPosted = HttpUtility.HtmlDecode(oButton.Groups[3].Value).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(HttpUtility.UrlDecode).ToList();
            oPosted.Add(oButton.Groups[1].Value + "=" + oButton.Groups[2].Value);
            return Post(cHtml, oPosted.Concat(cChanges).ToArray());
        }

        /// <summary>The value of a posted field (input or textarea) on the page.</summary>
        protected static string Field(string cHtml, string cName)
        {
            // Matches only a value attribute right after the name, or textarea content; the test
            // fails when the field is absent.
            Match oMatch = Regex.Match(cHtml, "name=\"" + Regex.Escape(cName) + "\"(?: value=\"([^\"]*)\"|[^>]*>([^<]*)</textarea>)");
            Assert.True(oMatch.Success, cName + " is not on the page");
            return HttpUtility.HtmlDecode(oMatch.Groups[1].Success ? oMatch.Groups[1].Value : oMatch.Groups[2].Value);
        }
    }
}
