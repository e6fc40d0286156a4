using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Mono.Data.Sqlite;
using Xunit;

namespace UID02804B.Tests
{
    /// <summary>Runs inside the ASP.NET application domain of a temporary copy of the web root.</summary>
    public class PageHost : MarshalByRefObject
    {
        private static string DbPath
        {
            get { return Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "UID02804B.db"); }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>A fresh database from the shipped SQL.</summary>
        public void Reset(string cSql)
        {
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

        public string Exec(string cSql)
        {
            using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + DbPath))
            {
                oConnection.Open();
                SqliteCommand oCommand = oConnection.CreateCommand();
                oCommand.CommandText = cSql;
                return Convert.ToString(oCommand.ExecuteScalar());
            }
        }
    }

    public class SiteFixture
    {
        public PageHost Host;
        private string _Sql;

        public SiteFixture()
        {
            string cRepo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string cRoot = Path.Combine(Path.GetTempPath(), "uid02804b-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cRoot, "bin"));
            Directory.CreateDirectory(Path.Combine(cRoot, "App_Data"));
            File.Copy(Path.Combine(cRepo, "Web.config"), Path.Combine(cRoot, "Web.config"));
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
    }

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

        /// <summary>The value of a posted field (input or textarea) on the page.</summary>
        protected static string Field(string cHtml, string cName)
        {
            Match oMatch = Regex.Match(cHtml, "name=\"" + Regex.Escape(cName) + "\"(?: value=\"([^\"]*)\"|[^>]*>([^<]*)</textarea>)");
            Assert.True(oMatch.Success, cName + " is not on the page");
            return HttpUtility.HtmlDecode(oMatch.Groups[1].Success ? oMatch.Groups[1].Value : oMatch.Groups[2].Value);
        }
    }
}
