// Stands in for the framework's data layer (Dot.StreamObject), written from this project's
// callers: one SQLite connection per context, entities mapped by [AttributeMapping].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Mono.Data.Sqlite;
using Ixlelin.Framework;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string Name { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }

    /// <summary>Base of every entity: Verified means the values were read from the database.</summary>
    public class EntityObject
    {
        public bool Verified;

        internal IEnumerable<KeyValuePair<PropertyInfo, AttributeMapping>> Columns()
        {
            var mapped = GetType().GetProperties()
                .Select(p => new KeyValuePair<PropertyInfo, AttributeMapping>(p, (AttributeMapping)p.GetCustomAttribute(typeof(AttributeMapping))))
                .Where(m => m.Value != null).ToList();
            return mapped.Where(m => m.Value.TableName == mapped[0].Value.TableName);
        }

        internal string TableName
        {
            get { return Columns().First().Value.TableName; }
        }
    }

    /// <summary>A group of terms AND-ed together; its child groups are OR-ed and AND-ed with the terms.</summary>
    public class Condition
    {
        private List<string> _terms = new List<string>();
        private List<Condition> _children = new List<Condition>();
        private List<object> _values;

        internal Condition(List<object> values)
        {
            _values = values;
        }

        private void Term(string column, string op, object value)
        {
            _values.Add(value);
            _terms.Add(column + op + "@p" + (_values.Count - 1));
        }

        public void Equals(string column, object value) { Term(column, " = ", value); }
        public void GreaterThan(string column, object value) { Term(column, " > ", value); }
        public void LessThan(string column, object value) { Term(column, " < ", value); }

        /// <summary>A contains match; an empty column name adds nothing.</summary>
        public void Expression(string column, string text)
        {
            if (column == "") return;
            _values.Add(text);
            _terms.Add(column + " LIKE '%' || @p" + (_values.Count - 1) + " || '%'");
        }

        public Condition NewCondition()
        {
            Condition oChild = new Condition(_values);
            _children.Add(oChild);
            return oChild;
        }

        internal string Sql()
        {
            List<string> parts = new List<string>(_terms);
            List<string> ors = _children.Select(c => c.Sql()).Where(s => s != "").ToList();
            if (ors.Count > 0) parts.Add("(" + string.Join(" OR ", ors) + ")");
            return string.Join(" AND ", parts.Select(p => "(" + p + ")"));
        }
    }

    public class CriteriaRetrieve
    {
        internal Type EntityType;
        internal List<object> Values = new List<object>();
        private Condition _where;
        private List<string> _order = new List<string>();

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
        }

        /// <summary>The most rows to read; 0 reads all.</summary>
        public int Top { get; set; }

        public Condition NewCondition()
        {
            _where = new Condition(Values);
            return _where;
        }

        public void OrderBy(string column, bool asc)
        {
            _order.Add(column + (asc ? " ASC" : " DESC"));
        }

        internal string Sql(EntityObject prototype)
        {
            string where = _where == null ? "" : _where.Sql();
            return "SELECT " + string.Join(", ", prototype.Columns().Select(c => c.Value.ColumnName))
                + " FROM " + prototype.TableName
                + (where == "" ? "" : " WHERE " + where)
                + (_order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _order))
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    /// <summary>One SQLite connection; Writeable = true opens a transaction.</summary>
    public class StreamContext
    {
        private string _path;
        private SqliteConnection _connection;
        private SqliteTransaction _transaction;
        private bool _writeable;
        internal Dictionary<string, object[]> Bound = new Dictionary<string, object[]>();

        public StreamContext(string cDbName)
        {
            _path = Path.Combine(HttpRuntime.AppDomainAppPath ?? Directory.GetCurrentDirectory(), cDbName);
        }

        public bool Writeable
        {
            get { return _writeable; }
            set
            {
                _writeable = value;
                if (value && _transaction == null)
                {
                    Connection().Open();
                    _transaction = _connection.BeginTransaction();
                }
            }
        }

        private SqliteConnection Connection()
        {
            if (_connection == null)
            {
                _connection = new SqliteConnection("Data Source=" + _path);
            }
            return _connection;
        }

        public void Commit()
        {
            if (_transaction != null) _transaction.Commit();
            _transaction = null;
        }

        public void RollBack()
        {
            if (_transaction != null) _transaction.Rollback();
            _transaction = null;
        }

        public void Close()
        {
            RollBack();
            if (_connection != null) _connection.Close();
            _connection = null;
        }

        /// <summary>Runs one statement with its values as parameters @p0, @p1, ...; reads every row.</summary>
        internal List<object[]> Select(string sql, IList<object> values, out string[] names)
        {
            bool bOwn = _connection == null || _connection.State != System.Data.ConnectionState.Open;
            if (bOwn) Connection().Open();
            try
            {
                using (SqliteCommand oCommand = _connection.CreateCommand())
                {
                    oCommand.CommandText = sql;
                    oCommand.Transaction = _transaction;
                    for (int i = 0; i < values.Count; i++)
                    {
                        oCommand.Parameters.AddWithValue("@p" + i, ToDb(values[i]));
                    }
                    List<object[]> oRows = new List<object[]>();
                    using (SqliteDataReader oReader = oCommand.ExecuteReader())
                    {
                        names = Enumerable.Range(0, oReader.FieldCount).Select(oReader.GetName).ToArray();
                        while (oReader.Read())
                        {
                            object[] oRow = new object[oReader.FieldCount];
                            oReader.GetValues(oRow);
                            oRows.Add(oRow);
                        }
                    }
                    return oRows;
                }
            }
            finally
            {
                if (bOwn) Close();
            }
        }

        /// <summary>Rows of the framework's own tables, each value as invariant text.</summary>
        internal List<VContexts> Query(string sql, params object[] values)
        {
            string[] names;
            return Select(sql, values, out names).Select(r =>
            {
                VContexts oRow = new VContexts();
                for (int i = 0; i < names.Length; i++) oRow[names[i]] = Convert.ToString(r[i], CultureInfo.InvariantCulture);
                return oRow;
            }).ToList();
        }

        private void Execute(string sql, IList<object> values)
        {
            string[] names;
            Select(sql, values, out names);
        }

        private static object ToDb(object value)
        {
            if (value is DateTime)
            {
                DateTime dValue = (DateTime)value;
                return dValue == DateTime.MinValue ? (object)DBNull.Value : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is decimal) return Convert.ToDouble(value);
            return value;
        }

        private static void Load(EntityObject entity, string[] names, object[] row)
        {
            foreach (var oColumn in entity.Columns())
            {
                object oValue = row[Array.IndexOf(names, oColumn.Value.ColumnName)];
                Type oType = oColumn.Key.PropertyType;
                if (oValue == DBNull.Value || oValue == null)
                {
                    oValue = oType == typeof(string) ? "" : Activator.CreateInstance(oType);
                }
                else if (oType == typeof(DateTime))
                {
                    oValue = DateTime.Parse(Convert.ToString(oValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                }
                else
                {
                    oValue = Convert.ChangeType(oValue, oType, CultureInfo.InvariantCulture);
                }
                oColumn.Key.SetValue(entity, oValue);
            }
            entity.Verified = true;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            EntityObject oPrototype = (EntityObject)Activator.CreateInstance(criteria.EntityType);
            string[] names;
            return Select(criteria.Sql(oPrototype), criteria.Values, out names).Select(r =>
            {
                EntityObject oEntity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                Load(oEntity, names, r);
                return oEntity;
            }).ToList();
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).Cast<T>().ToList();
        }

        /// <summary>The first entity that the criteria find, or null.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        private List<string> PrimaryKey(string table)
        {
            return Query("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", table)
                .Select(r => r.getValue("name")).ToList();
        }

        private string KeyWhere(EntityObject entity, List<object> values)
        {
            return string.Join(" AND ", PrimaryKey(entity.TableName).Select(k =>
            {
                values.Add(entity.Columns().First(c => c.Value.ColumnName == k).Key.GetValue(entity));
                return k + " = @p" + (values.Count - 1);
            }));
        }

        /// <summary>Reads the entity by its table's primary key; sets Verified when found.</summary>
        public void RetrieveEntity(EntityObject entity)
        {
            List<object> oValues = new List<object>();
            string where = KeyWhere(entity, oValues);
            string[] names;
            List<object[]> oRows = Select("SELECT " + string.Join(", ", entity.Columns().Select(c => c.Value.ColumnName))
                + " FROM " + entity.TableName + " WHERE " + where, oValues, out names);
            if (oRows.Count > 0) Load(entity, names, oRows[0]);
        }

        /// <summary>UPDATE by primary key when the entity was read from the database, else INSERT.</summary>
        public void SaveChanges(EntityObject entity)
        {
            var oColumns = entity.Columns().ToList();
            List<object> oValues = oColumns.Select(c => c.Key.GetValue(entity)).ToList();
            if (entity.Verified)
            {
                string set = string.Join(", ", oColumns.Select((c, i) => c.Value.ColumnName + " = @p" + i));
                Execute("UPDATE " + entity.TableName + " SET " + set + " WHERE " + KeyWhere(entity, oValues), oValues);
            }
            else
            {
                Execute("INSERT INTO " + entity.TableName + " (" + string.Join(", ", oColumns.Select(c => c.Value.ColumnName))
                    + ") VALUES (" + string.Join(", ", oColumns.Select((c, i) => "@p" + i)) + ")", oValues);
                entity.Verified = true;
            }
        }

        public void DeleteEntity(EntityObject entity)
        {
            List<object> oValues = new List<object>();
            Execute("DELETE FROM " + entity.TableName + " WHERE " + KeyWhere(entity, oValues), oValues);
            entity.Verified = false;
        }
    }
}
