// Stand-in for the maker's data-access layer (Dot.StreamObject), which can't be had: a small
// working replacement over SQLite (Mono.Data.Sqlite), with the members that the screen calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string Name { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }

    public class EntityObject
    {
        /// <summary>True once the entity was loaded from (or saved to) its table.</summary>
        public bool Verified { get; internal set; }
    }

    public class LogisticException : Exception
    {
        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }

        public LogisticException(string name, string logistic, string refx)
            : base(name + " " + logistic + " " + refx)
        {
            Name = name; Logistic = logistic; Refx = refx;
        }
    }

    /// <summary>One row of named values.</summary>
    public class VContexts
    {
        internal readonly string[] Names;
        internal readonly object[] Values;

        public VContexts() : this(new string[0], new object[0]) { }
        internal VContexts(string[] names, object[] values) { Names = names; Values = values; }

        public string getValue(string name)
        {
            int inx = Array.IndexOf(Names, name);
            return inx < 0 ? "" : Convert.ToString(Values[inx], CultureInfo.InvariantCulture);
        }
        public int getInteger(string name)
        {
            int value;
            int.TryParse(getValue(name), out value);
            return value;
        }
        public bool getBoolean(string name) { return getValue(name) == "YES"; }
    }

    /// <summary>SQL text with the values that travel with it as parameters @p0, @p1, ...</summary>
    public class SQLText
    {
        public readonly string Text;
        public readonly IList<object> Values;
        public SQLText(string text, IList<object> values) { Text = text; Values = values; }
    }

    public class Condition
    {
        private readonly List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
        private readonly List<Condition> _Children = new List<Condition>();

        /// <summary>Adds "column op value"; the value goes in as a parameter.</summary>
        internal void Term(string column, string op, object value)
        {
            _Terms.Add(new KeyValuePair<string, object>(StreamContext.Column(column) + " " + op + " {0}", value));
        }
        public void Equals(string column, string value) { Term(column, "=", value); }
        public void GreaterThan(string column, string value) { Term(column, ">", value); }
        public void LessThan(string column, string value) { Term(column, "<", value); }
        /// <summary>The column contains the text; an empty column name adds nothing.</summary>
        public void Expression(string column, string text)
        {
            if (string.IsNullOrEmpty(column)) return;
            _Terms.Add(new KeyValuePair<string, object>("instr(" + StreamContext.Column(column) + ", {0}) > 0", text ?? ""));
        }
        /// <summary>A child: the children of one condition are ORed, the group ANDed with the terms.</summary>
        public Condition NewCondition()
        {
            Condition child = new Condition();
            _Children.Add(child);
            return child;
        }

        internal string ToSql(List<object> args)
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, object> term in _Terms)
            {
                args.Add(term.Value);
                parts.Add(string.Format(term.Key, "@p" + (args.Count - 1)));
            }
            List<string> ors = _Children.Select(c => c.ToSql(args)).Where(s => s != "").ToList();
            if (ors.Count > 0) parts.Add(string.Join(" OR ", ors));
            return string.Join(" AND ", parts.Select(p => "(" + p + ")"));
        }
    }

    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        internal readonly List<string> Orders = new List<string>();
        internal Condition Where = new Condition();
        /// <summary>Most rows read; 0 means no limit.</summary>
        public int Top { get; set; }

        public CriteriaRetrieve(Type entityType) { EntityType = entityType; }
        public Condition NewCondition() { return Where; }
        public void OrderBy(string column, bool ascending)
        {
            Orders.Add(StreamContext.Column(column) + (ascending ? " ASC" : " DESC"));
        }
    }

    /// <summary>
    /// A connection to one SQLite database. A writeable context holds one transaction until Commit,
    /// RollBack or Close and goes on after a Commit; one that is not writeable opens a connection
    /// for each read, holds no transaction and refuses writes.
    /// </summary>
    public class StreamContext
    {
        private readonly string _DbName;
        private SqliteConnection _Connection;

        public bool Writeable { get; set; }

        public StreamContext(string dbName) { _DbName = dbName; }

        internal static string Column(string name)
        {
            if (name == null || !Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
                throw new LogisticException("COLUMN_NAME", "NotColumn", name);
            return name;
        }

        private SqliteConnection Connect()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + _DbName + ";Version=3;FailIfMissing=True;Default Timeout=30");
            connection.Open();
            return connection;
        }

        private T Run<T>(string sql, IList<object> args, Func<SqliteCommand, T> work)
        {
            if (Writeable && _Connection == null)
            {
                _Connection = Connect();
                Run("BEGIN IMMEDIATE", null, c => c.ExecuteNonQuery());
            }
            SqliteConnection connection = Writeable ? _Connection : Connect();
            try
            {
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int inx = 0; args != null && inx < args.Count; inx++)
                        command.Parameters.Add(new SqliteParameter("@p" + inx, ToDb(args[inx])));
                    return work(command);
                }
            }
            finally
            {
                if (!Writeable) connection.Dispose();
            }
        }

        internal List<VContexts> Query(string sql, params object[] args)
        {
            return Run(sql, args, command =>
            {
                List<VContexts> rows = new List<VContexts>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    string[] names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int inx = 0; inx < values.Length; inx++)
                            values[inx] = reader.IsDBNull(inx) ? "" : reader.GetValue(inx);
                        rows.Add(new VContexts(names, values));
                    }
                }
                return rows;
            });
        }

        internal int Execute(string sql, params object[] args)
        {
            if (!Writeable) throw new LogisticException("StreamContext", "NotWriteable", sql);
            return Run(sql, args, command => command.ExecuteNonQuery());
        }

        public void Commit()
        {
            if (_Connection == null) return;
            Run("COMMIT", null, c => c.ExecuteNonQuery());
            Run("BEGIN IMMEDIATE", null, c => c.ExecuteNonQuery());
        }

        public void RollBack()
        {
            if (_Connection == null) return;
            Run("ROLLBACK", null, c => c.ExecuteNonQuery());
            Run("BEGIN IMMEDIATE", null, c => c.ExecuteNonQuery());
        }

        /// <summary>Drops what was not committed.</summary>
        public void Close()
        {
            if (_Connection == null) return;
            _Connection.Dispose();
            _Connection = null;
        }

        #region Entities

        private static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type type)
        {
            return type.GetProperties()
                .Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, (AttributeMapping) Attribute.GetCustomAttribute(p, typeof(AttributeMapping))))
                .Where(m => m.Value != null).ToList();
        }

        private static object ToDb(object value)
        {
            if (value is DateTime)
                return (DateTime) value == DateTime.MinValue ? (object) DBNull.Value : ((DateTime) value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return value ?? DBNull.Value;
        }

        private static object ToProperty(object value, Type type)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime))
                return text == "" ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(int)) return text == "" ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
            return text;
        }

        /// <summary>The table's key columns, from SQLite's table_info.</summary>
        internal List<string> Keys(string table)
        {
            return Query("PRAGMA table_info(" + Column(table) + ")")
                .Where(r => r.getInteger("pk") > 0).OrderBy(r => r.getInteger("pk"))
                .Select(r => r.getValue("name")).ToList();
        }

        private List<EntityObject> Select(Type type, Condition where, IEnumerable<string> orders, int top)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> maps = Mappings(type);
            List<object> args = new List<object>();
            string sql = "SELECT " + string.Join(", ", maps.Select(m => Column(m.Value.ColumnName)))
                + " FROM " + Column(maps[0].Value.TableName);
            string filter = where.ToSql(args);
            if (filter != "") sql += " WHERE " + filter;
            if (orders.Any()) sql += " ORDER BY " + string.Join(", ", orders);
            if (top > 0) sql += " LIMIT " + top;
            List<EntityObject> entitys = new List<EntityObject>();
            foreach (VContexts row in Query(sql, args.ToArray()))
            {
                EntityObject entity = (EntityObject) Activator.CreateInstance(type);
                for (int inx = 0; inx < maps.Count; inx++)
                    maps[inx].Key.SetValue(entity, ToProperty(row.Values[inx], maps[inx].Key.PropertyType));
                entity.Verified = true;
                entitys.Add(entity);
            }
            return entitys;
        }

        /// <summary>The condition that names the entity's row by its table's key.</summary>
        private Condition KeyCondition(EntityObject entity, out List<KeyValuePair<PropertyInfo, AttributeMapping>> maps)
        {
            maps = Mappings(entity.GetType());
            Condition where = new Condition();
            foreach (string key in Keys(maps[0].Value.TableName))
            {
                PropertyInfo property = maps.First(m => m.Value.ColumnName == key).Key;
                where.Term(key, "=", property.GetValue(entity));
            }
            return where;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            return Select(criteria.EntityType, criteria.Where, criteria.Orders, criteria.Top);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).Cast<T>().ToList();
        }

        /// <summary>The first match, or null.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return Select(criteria.EntityType, criteria.Where, criteria.Orders, 1).FirstOrDefault();
        }

        /// <summary>Fills the entity from the row its key names; Verified tells whether it was found.</summary>
        public void RetrieveEntity(EntityObject entity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> maps;
            EntityObject found = Select(entity.GetType(), KeyCondition(entity, out maps), new string[0], 1).FirstOrDefault();
            if (found == null) return;
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> map in maps)
                map.Key.SetValue(entity, map.Key.GetValue(found));
            entity.Verified = true;
        }

        /// <summary>Inserts an entity that was not loaded and updates one that was.</summary>
        public void SaveChanges(EntityObject entity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> maps = Mappings(entity.GetType());
            string table = Column(maps[0].Value.TableName);
            List<object> args = maps.Select(m => m.Key.GetValue(entity)).ToList();
            List<string> columns = maps.Select(m => Column(m.Value.ColumnName)).ToList();
            if (entity.Verified)
            {
                string sets = string.Join(", ", columns.Select((c, inx) => c + " = @p" + inx));
                string where = KeyCondition(entity, out maps).ToSql(args);
                Execute("UPDATE " + table + " SET " + sets + " WHERE " + where, args.ToArray());
            }
            else
            {
                Execute("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
                    + string.Join(", ", columns.Select((c, inx) => "@p" + inx)) + ")", args.ToArray());
                entity.Verified = true;
            }
        }

        public void DeleteEntity(EntityObject entity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> maps;
            List<object> args = new List<object>();
            string where = KeyCondition(entity, out maps).ToSql(args);
            Execute("DELETE FROM " + Column(maps[0].Value.TableName) + " WHERE " + where, args.ToArray());
        }

        #endregion
    }

    /// <summary>Reads the rows of an SQL statement, its values as parameters.</summary>
    public class QueryRows
    {
        private readonly StreamContext _Trans;
        private List<VContexts> _Rows = new List<VContexts>();
        private int _Inx;

        public SQLText CommandText { get; set; }
        /// <summary>Most rows read; 0 means no limit.</summary>
        public int Top { get; set; }

        public QueryRows(StreamContext trans) { _Trans = trans; }

        public void Open()
        {
            _Rows = _Trans.Query(CommandText.Text, CommandText.Values.ToArray());
            if (Top > 0 && _Rows.Count > Top) _Rows = _Rows.Take(Top).ToList();
            _Inx = 0;
        }
        public bool EOF { get { return _Inx >= _Rows.Count; } }
        public object this[int inx] { get { return _Rows[_Inx].Values[inx]; } }
        public void MoveNext() { _Inx++; }
        public void Close() { _Rows = new List<VContexts>(); }
    }

    /// <summary>A small row set: declared columns, rows of named values, each with its PK_DATA.</summary>
    public class Wxf
    {
        public readonly List<AttributeMapping> Columns = new List<AttributeMapping>();
        public readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        private Dictionary<string, object> _Row;

        public void XDeclareStart() { Columns.Clear(); Rows.Clear(); }
        public void XDeclare(AttributeMapping mapping) { Columns.Add(mapping); }
        public void XDeclareFinal() { }
        public void AddNew() { _Row = new Dictionary<string, object>(); }
        public object this[string name]
        {
            get { object value; return _Row != null && _Row.TryGetValue(name, out value) ? value : ""; }
            set { _Row[name] = value; }
        }
        public string PK_DATA
        {
            get { return Convert.ToString(this["PK_DATA"]); }
            set { _Row["PK_DATA"] = value; }
        }
        /// <summary>Keeps the current row.</summary>
        public void Update() { Rows.Add(_Row); }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        public static bool IsNullOrEmpty(DateTime value) { return value == DateTime.MinValue; }
    }

    /// <summary>Plain lines on standard error; Debug only while IXLELIN_DEBUG_LOG is true.</summary>
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string file, string text)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine("DEBUG " + file + ": " + text);
        }
        public static void Error(string file, string text) { Console.Error.WriteLine("ERROR " + file + ": " + text); }
        public static void Error(string file, Exception ex) { Error(file, ex.ToString()); }
    }
}
