// Stand-in for the maker's framework services (Ixlelin.Framework, .Business, .Util), which can't
// be had: each service reads its own small table (src/sql/framework.sql) through Dot.StreamObject.
// XLiveManagement is a plain stand-in for sign-in: a session is a row of ZZLIVE, there is no login.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    /// <summary>Named values of an event: "" when absent.</summary>
    public class XEventData : Dictionary<string, string>
    {
        public new string this[string name]
        {
            get { string value; return TryGetValue(name, out value) ? value : ""; }
            set { base[name] = value; }
        }
    }

    public class XEventArgs
    {
        public int Top { get; set; }
        public XEventData Data { get; private set; }
        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public XEventArgs() { Data = new XEventData(); }
    }
}

namespace Ixlelin.Framework.Util
{
    public class XConvert : Ixlelin.Framework.Business.BLogic
    {
        public string ToString(string value) { return value ?? ""; }
        public string ToString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
        /// <summary>An empty or malformed text gives DateTime.MinValue.</summary>
        public DateTime ToDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }
    }

    public static class ZZGeneral
    {
        /// <summary>The database named by the appSetting DbName, from the application's folder; read once.</summary>
        private static readonly string _DbName =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"] ?? "UID02812A.db");
        public static string DbName() { return _DbName; }
        public static string XRequest(string name) { return XRequest(HttpContext.Current, name); }
        internal static string XRequest(HttpContext context, string name)
        {
            if (context == null) return "";
            return context.Request.Form[name] ?? context.Request.QueryString[name] ?? "";
        }
        public static string Base64Encoder(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
        internal static string Encode(IEnumerable<KeyValuePair<string, string>> pairs)
        {
            return string.Join("|", pairs.Select(p => Base64Encoder(p.Key + "=" + p.Value)));
        }
        internal static Dictionary<string, string> Decode(string text)
        {
            Spliter spliter = new Spliter(text) { DecodeBase64 = true };
            spliter.Split();
            return spliter.Pairs;
        }
    }

    /// <summary>Reads pieces joined by Separator, each KEY Separatorb VALUE (Base64 when DecodeBase64).</summary>
    public class Spliter
    {
        private readonly string _Text;
        internal readonly Dictionary<string, string> Pairs = new Dictionary<string, string>();
        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }

        public Spliter(string text) { _Text = text ?? ""; Separator = '|'; Separatorb = '='; }

        public void Split()
        {
            Pairs.Clear();
            foreach (string piece in _Text.Split(Separator).Where(p => p != ""))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(piece)) : piece;
                int inx = pair.IndexOf(Separatorb);
                if (inx >= 0) Pairs[pair.Substring(0, inx)] = pair.Substring(inx + 1);
            }
        }
        public string this[string key] { get { string value; return Pairs.TryGetValue(key, out value) ? value : ""; } }
    }
}

namespace Ixlelin.Framework
{
    using Ixlelin.Framework.Business;

    /// <summary>The signed-in sessions (ZZLIVE): a plain stand-in for sign-in.</summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();
        public static XLiveManagement getInstance() { return _Instance; }
        public string DbName { get; set; }

        /// <summary>LOGON_ID and LOGON_LANG of the session; an unknown block gives an empty user.</summary>
        public VContexts this[string liveBlock]
        {
            get
            {
                return new StreamContext(DbName).Query("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", liveBlock)
                    .FirstOrDefault() ?? new VContexts();
            }
        }
    }

    /// <summary>A row of ZZDOCSPERM grants a right on a screen to a user.</summary>
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string uidCode, string logonId, string rightCode)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSPERM WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                uidCode, logonId, rightCode).Count > 0;
        }
    }

    /// <summary>The user's rule for a table (ZZDATAPERM) hides rows whose ZSECURITY_RIGHT is above it.</summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME { get; set; }
        public VContexts ACCESS_AUTH { get; private set; }

        public ZZDataPermission() { ACCESS_AUTH = new VContexts(); }

        private VContexts Rule()
        {
            return Trans.Query("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT"
                + " FROM ZZDATAPERM WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault() ?? new VContexts();
        }
        private static void Limit(Condition condition, VContexts rule)
        {
            if (rule.getValue("SECURITY_RIGHT") != "")
                condition.Term("ZSECURITY_RIGHT", "<=", rule.getInteger("SECURITY_RIGHT"));
        }

        public void DataAccessRight() { ACCESS_AUTH = Rule(); }
        public void AccessCondition(Condition condition) { Limit(condition, Rule()); }
        public void UpdateCondition(Condition condition) { Limit(condition, Rule()); }
        public void DeleteCondition(Condition condition) { Limit(condition, Rule()); }
    }

    /// <summary>Settings (ZZSETTING): the user's row, else the row for all users (LOGON_ID ''), else the default.</summary>
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string settingCode, string defaultValue)
        {
            VContexts row = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '')"
                + " ORDER BY LOGON_ID DESC LIMIT 1", settingCode, ZZLOGON_ID ?? "").FirstOrDefault();
            return (row == null ? defaultValue : row.getValue("SETTING_VALUE")) == "YES";
        }
    }

    /// <summary>The screen's defaults (ZZDEFAULT), used when the current value is empty.</summary>
    public class ZZDefault : BLogic
    {
        public string UID_CODE { get; set; }

        private string Stored(string field)
        {
            VContexts row = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND FIELD_NAME = @p1",
                UID_CODE, field).FirstOrDefault();
            return row == null ? "" : row.getValue("DEFAULT_VALUE");
        }
        public string getDefault(string field, string current)
        {
            return Dot.StreamObject.Util.IsNullOrEmpty(current) ? Stored(field) : current;
        }
        public DateTime getDefault(string field, DateTime current)
        {
            return Dot.StreamObject.Util.IsNullOrEmpty(current) ? new XConvert().ToDateTime(Stored(field)) : current;
        }
    }

    /// <summary>Captions (ZZCAPTION): the stored text, else the label itself.</summary>
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();
        public string DbName { get; set; }

        public void LoadCaption()
        {
            _Captions = new StreamContext(DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION")
                .ToDictionary(r => r.getValue("UID_CODE") + "." + r.getValue("LABEL_ID"), r => r.getValue("CAPTION"));
        }
        public string Caption(string uidCode, string label)
        {
            string caption;
            return _Captions.TryGetValue(uidCode + "." + label, out caption) ? caption : label;
        }
        public string Caption(string label) { return Caption("", label); }
    }

    /// <summary>
    /// Document numbers: company + order type + a running number (ZZHDKEY) kept per company, order
    /// class and order type, moved on inside the caller's transaction.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
        public string COMP_CODE { get; set; }
        public string ODTP_CODE { get; set; }
        public string ODTP_CLASS_CODE { get; set; }
        public string ORD_NO { get; private set; }

        public void Process()
        {
            VContexts row = Trans.Query("SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CLASS_CODE = @p1 AND ODTP_CODE = @p2",
                COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE).FirstOrDefault();
            int next = (row == null ? 0 : row.getInteger("LAST_NO")) + 1;
            Trans.Execute("INSERT OR REPLACE INTO ZZHDKEY (COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE, LAST_NO) VALUES (@p0, @p1, @p2, @p3)",
                COMP_CODE, ODTP_CLASS_CODE, ODTP_CODE, next);
            ORD_NO = COMP_CODE + ODTP_CODE + next.ToString("000000");
        }
    }

    /// <summary>Column facts read from the database: is the column a key of its table (each table read once).</summary>
    public class ZZCOLUMN : BLogic
    {
        private readonly Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string tableName, string columnName)
        {
            List<string> keys;
            if (!_Keys.TryGetValue(tableName, out keys)) _Keys[tableName] = keys = Trans.Keys(tableName);
            PK_COLUMN_BIT = keys.Contains(columnName);
        }
    }

    /// <summary>A stored query (ZZUSQL): its columns as TABLE.COLUMN, its FROM and its ORDER BY.</summary>
    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE { get; set; }
        /// <summary>Most rows; 0 means no limit.</summary>
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string usqlCode)
        {
            VContexts row = Trans.Query("SELECT COLUMNS_TEXT, FROM_TEXT, ORDER_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", usqlCode).FirstOrDefault();
            if (row == null) throw new LogisticException("USQL_CODE", "DataNotFd", usqlCode);
            oZZQLite = new ZZQLite(row.getValue("COLUMNS_TEXT"), row.getValue("FROM_TEXT"), row.getValue("ORDER_TEXT"), Restrict);
        }
    }

    public class ZZQLite
    {
        private readonly string _From, _OrderBy;
        private readonly int _Restrict;
        private readonly Condition _Where = new Condition();
        public List<AttributeMapping> AttributeMappings { get; private set; }
        public SQLText SQLStatement { get; private set; }

        internal ZZQLite(string columns, string from, string orderBy, int restrict)
        {
            AttributeMappings = columns.Split(';').Where(c => c != "").Select(c => StreamContext.Column(c).Split('.'))
                .Select(p => new AttributeMapping { Name = p[1], TableName = p[0], ColumnName = p[1] }).ToList();
            _From = from; _OrderBy = orderBy; _Restrict = restrict;
        }

        /// <summary>
        /// The column contains the text; with "ZZLOOKUP_ANY_COLUMN", any column of the ';' list does.
        /// An empty column or text adds nothing.
        /// </summary>
        public void AddXWhereClause(string kind, string column, string text)
        {
            if (string.IsNullOrEmpty(column) || string.IsNullOrEmpty(text)) return;
            if (kind != "ZZLOOKUP_ANY_COLUMN") { _Where.Expression(column, text); return; }
            foreach (string one in column.Split(';').Where(c => c != ""))
                _Where.NewCondition().Expression(one, text);
        }

        public void Make()
        {
            List<object> args = new List<object>();
            string sql = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)) + " FROM " + _From;
            string where = _Where.ToSql(args);
            if (where != "") sql += " WHERE " + where;
            if (_OrderBy != "") sql += " ORDER BY " + _OrderBy;
            if (_Restrict > 0) sql += " LIMIT " + _Restrict;
            SQLStatement = new SQLText(sql, args);
        }
    }

    /// <summary>The screen's user-defined fields (ZZCDF) in ORDINAL order.</summary>
    public class ZZCDF : BLogic
    {
        public string UID_CODE { get; set; }
        public List<VContexts> ZZCDFS { get; private set; }

        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT CDF_CODE, CDF_TP_CODE, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, LABEL_ID, CDF_NAME01, ORDINAL"
                + " FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
