// Stands in for the framework's shared services (captions, settings, rights, defaults, keys,
// live blocks, custom fields), written from this project's callers. Each reads its own table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>Named values; an absent name reads as "". Written as one string (see ToString).</summary>
    public class VContexts : Dictionary<string, string>
    {
        public new string this[string key]
        {
            get
            {
                string cValue;
                return TryGetValue(key, out cValue) ? cValue : "";
            }
            set { base[key] = value ?? ""; }
        }

        public string getValue(string key)
        {
            return this[key];
        }

        public int getInteger(string key)
        {
            return new XConvert().ToInt(this[key]);
        }

        public bool getBoolean(string key)
        {
            return this[key] == "YES";
        }

        public override string ToString()
        {
            return string.Join("|", this.Select(p => ZZGeneral.Base64Encoder(p.Key + "=" + p.Value)));
        }

        internal static VContexts Parse(string text)
        {
            Spliter oSpliter = new Spliter(text);
            oSpliter.Separator = '|';
            oSpliter.Separatorb = '=';
            oSpliter.DecodeBase64 = true;
            oSpliter.Split();
            return oSpliter.Values;
        }
    }

    /// <summary>Captions of table ZZCAPTION; UID_CODE '' holds the shared ones.</summary>
    public class ZZCaptions
    {
        private List<VContexts> _Rows = new List<VContexts>();
        public string DbName { get; set; }

        public void LoadCaption()
        {
            _Rows = new StreamContext(DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION");
        }

        public string Caption(string cUID_CODE, string cLabel)
        {
            VContexts oRow = _Rows.FirstOrDefault(r => r["UID_CODE"] == cUID_CODE && r["LABEL_ID"] == cLabel);
            return oRow != null ? oRow["CAPTION"] : Caption(cLabel);
        }

        /// <summary>The shared caption; a missing one shows its label id.</summary>
        public string Caption(string cLabel)
        {
            VContexts oRow = _Rows.FirstOrDefault(r => r["UID_CODE"] == "" && r["LABEL_ID"] == cLabel);
            return oRow != null ? oRow["CAPTION"] : cLabel;
        }
    }

    public class ZZSetting
    {
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        /// <summary>"YES" is true; the default applies when the setting is absent.</summary>
        public bool getBoolean(string cCode, string cDefault)
        {
            List<VContexts> oRows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cCode);
            return (oRows.Count > 0 ? oRows[0]["SETTING_VALUE"] : cDefault) == "YES";
        }
    }

    public class ZZDocsPermission
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            return Trans.Query("SELECT RIGHT_CODE FROM ZZRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
        }
    }

    /// <summary>Row-level security: the user's security codes for one table (ZZDATAAUTH).</summary>
    public class ZZDataPermission
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
        public string TABLE_NAME { get; set; }
        public VContexts ACCESS_AUTH = new VContexts();

        private VContexts Load()
        {
            return Trans.Query("SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME)
                .FirstOrDefault() ?? new VContexts();
        }

        public void DataAccessRight()
        {
            ACCESS_AUTH = Load();
        }

        public void AccessCondition(Condition objCondition)
        {
            VContexts oAuth = Load();
            for (int i = 1; i <= 6; i++)
            {
                if (oAuth["SECURITY_CODE" + i] != "") objCondition.Equals("ZSECURITY_CODE" + i, oAuth["SECURITY_CODE" + i]);
            }
        }

        public void UpdateCondition(Condition objCondition)
        {
            AccessCondition(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            AccessCondition(objCondition);
        }
    }

    /// <summary>Defaults of table ZZDEFAULT: a column with a row there takes its value; others keep theirs.</summary>
    public class ZZDefault
    {
        private XConvert _Convert = new XConvert();
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        /// <summary>The column's default, converted, when it has a row in ZZDEFAULT; else the current value.</summary>
        private T Value<T>(string cColumn, T oValue, Func<string, T> oConvert)
        {
            List<VContexts> oRows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
            return oRows.Count > 0 ? oConvert(oRows[0]["DEFAULT_VALUE"]) : oValue;
        }

        public string getDefault(string cColumn, string cValue)
        {
            return Value(cColumn, cValue, c => c);
        }

        public int getDefault(string cColumn, int iValue)
        {
            return Value(cColumn, iValue, _Convert.ToInt);
        }

        public decimal getDefault(string cColumn, decimal dValue)
        {
            return Value(cColumn, dValue, _Convert.ToDecimal);
        }

        public DateTime getDefault(string cColumn, DateTime dValue)
        {
            return Value(cColumn, dValue, _Convert.ToDateTime);
        }
    }

    /// <summary>Next serial number of the rows linked to one value, and the line key made from it.</summary>
    public class ZZHDKeyLib
    {
        private string _LNK_COLUMN = "";
        public StreamContext Trans { get; set; }
        public string LNK_COLUMN_VALUE { get; set; }
        public string PREFIX_CODE { get; set; }
        public Int32 LAST_NO { get; private set; }
        public string DT_NO { get; private set; }

        public void LNK_COLUMN(string cColumn, string cValue)
        {
            _LNK_COLUMN = cColumn;
            LNK_COLUMN_VALUE = cValue;
        }

        public void getSerial(string cTable)
        {
            LAST_NO = 1 + Trans.Query("SELECT COALESCE(MAX(SERIAL_NO), 0) AS LAST_NO FROM " + cTable + " WHERE " + _LNK_COLUMN + " = @p0",
                LNK_COLUMN_VALUE)[0].getInteger("LAST_NO");
            DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Sign-in is not rebuilt: a plain stand-in that reads the live blocks of table ZZLIVEBLOCK.</summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        public string DbName { get; set; }

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string cBlock]
        {
            get
            {
                return Block(new StreamContext(DbName), cBlock);
            }
        }

        internal static VContexts Block(StreamContext oTrans, string cBlock)
        {
            return oTrans.Query("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE BLOCK_ID = @p0", cBlock ?? "")
                .FirstOrDefault() ?? new VContexts();
        }
    }

    /// <summary>Plain stand-in with no data: nothing in src/ reads options back.</summary>
    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    /// <summary>Plain stand-in with no data: no dependencies are defined.</summary>
    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
        }
    }

    /// <summary>The custom fields of one screen, table ZZCDF, by ORDINAL.</summary>
    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    public class XEventArgs
    {
        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public int Top { get; set; }
        public VContexts Data = new VContexts();
    }

    /// <summary>A business error: the field's name, the Logistic code (captioned) and a reference.</summary>
    public class LogisticException : Exception
    {
        public string Name { get; set; }
        public string Logistic { get; set; }
        public string Refx { get; set; }

        public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }
    }
}

namespace Ixlelin.Framework.Util
{
    public class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return string.IsNullOrEmpty(cValue);
        }

        public static bool IsNullOrEmpty(decimal dValue)
        {
            return dValue == 0;
        }

        public static bool IsNullOrEmpty(DateTime dValue)
        {
            return dValue == DateTime.MinValue;
        }
    }

    /// <summary>Conversions between page text and values, in the invariant culture.</summary>
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(string cValue)
        {
            return cValue ?? "";
        }

        public string ToString(int iValue)
        {
            return iValue.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(decimal dValue)
        {
            return dValue.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public int ToInt(string cValue)
        {
            int iValue;
            int.TryParse(cValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
            return iValue;
        }

        public decimal ToDecimal(string cValue)
        {
            decimal dValue;
            decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue);
            return dValue;
        }

        public DateTime ToDateTime(string cValue)
        {
            DateTime dValue;
            DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue);
            return dValue;
        }
    }

    public class ZZGeneral
    {
        public static string Base64Encoder(string cValue)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cValue));
        }

        /// <summary>The configured database: appSettings "DbName", relative to the application root.</summary>
        public static string DbName()
        {
            return System.Web.Configuration.WebConfigurationManager.AppSettings["DbName"];
        }

        /// <summary>A request field (query string first, then the posted form); "" when absent.</summary>
        public static string XRequest(string cName)
        {
            return System.Web.HttpContext.Current == null ? "" : System.Web.HttpContext.Current.Request[cName] ?? "";
        }
    }

    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cMessage)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine("DEBUG " + cFile + ": " + cMessage);
        }

        public static void Error(string cFile, object oMessage)
        {
            Console.Error.WriteLine("ERROR " + cFile + ": " + oMessage);
        }
    }

    /// <summary>Splits "a|b" pieces (each Base64 when DecodeBase64) into name=value pairs.</summary>
    public class Spliter
    {
        private string _Text;
        internal VContexts Values = new VContexts();
        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public void Split()
        {
            foreach (string cPiece in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cPair = DecodeBase64 ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
                int iAt = cPair.IndexOf(Separatorb);
                if (iAt >= 0) Values[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
            }
        }

        public string this[string cName]
        {
            get { return Values[cName]; }
        }
    }
}
