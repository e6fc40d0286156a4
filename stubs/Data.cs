// Stands in for the framework's query pieces (Ixlelin.Framework.Data), written from this
// project's callers: query definitions of table ZZUSQL, their where clauses, rows and grids.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dot.StreamObject;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UID02804B.Tests")]

namespace Ixlelin.Framework.Data
{
    /// <summary>Reads a query definition (ZZUSQL: USQL_CODE, SQL_TEXT) into a ZZQLite.</summary>
    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string cUSQL_CODE)
        {
            string cSql = Trans.Query("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE)[0]["SQL_TEXT"];
            oZZQLite = new ZZQLite(Trans, cSql, Restrict);
            // Keeps to the block's user: no rows without ACCESS on UID_CODE, else only the rows of
            // the user's security codes for the query's table.
            string cLogon = XLiveManagement.Block(Trans, ZZLiveBlock).getValue("LOGON_ID");
            if (!new ZZDocsPermission { Trans = Trans }.AccessRight(UID_CODE, cLogon, "ACCESS"))
            {
                oZZQLite.AddWhere("1 = 0");
                return;
            }
            string cTable = oZZQLite.AttributeMappings[0].TableName;
            ZZDataPermission oData = new ZZDataPermission { Trans = Trans, ZZLOGON_ID = cLogon, TABLE_NAME = cTable };
            oData.DataAccessRight();
            for (int i = 1; i <= 6; i++)
            {
                oZZQLite.AddSimpleWhereClause(cTable + ".ZSECURITY_CODE" + i, oData.ACCESS_AUTH["SECURITY_CODE" + i]);
            }
        }
    }

    /// <summary>A SELECT over qualified columns with added where clauses; Make() builds SQLStatement.</summary>
    public class ZZQLite
    {
        private StreamContext _Trans;
        private string _Sql;
        private int _Restrict;
        private List<string> _Where = new List<string>();
        private List<object> _Values = new List<object>();
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public string SQLStatement { get; private set; }

        internal ZZQLite(StreamContext trans, string cSql, int iRestrict)
        {
            _Trans = trans;
            _Sql = cSql;
            _Restrict = iRestrict;
            int iFrom = cSql.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            foreach (string cColumn in cSql.Substring(7, iFrom - 7).Split(','))
            {
                string[] cParts = cColumn.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { Name = cParts[1], TableName = cParts[0], ColumnName = cParts[1] });
            }
        }

        private string Value(object oValue)
        {
            _Values.Add(oValue);
            return "@p" + (_Values.Count - 1);
        }

        /// <summary>A contains match on one column, or on any ';'-separated column with ZZLOOKUP_ANY_COLUMN.</summary>
        public void AddXWhereClause(string cMarker, string cColumns, string cText)
        {
            if (cColumns == "" || cText == "") return;
            string[] cNames = cMarker == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new[] { cColumns };
            _Where.Add(string.Join(" OR ", cNames.Select(c => c + " LIKE '%' || " + Value(cText) + " || '%'")));
        }

        internal void AddSimpleWhereClause(string cColumn, string cValue)
        {
            if (cValue != "") _Where.Add(cColumn + " = " + Value(cValue));
        }

        internal void AddWhere(string cClause)
        {
            _Where.Add(cClause);
        }

        public void Make()
        {
            string cSql = _Sql;
            int iOrder = cSql.IndexOf(" ORDER BY ", StringComparison.OrdinalIgnoreCase);
            string cOrder = iOrder >= 0 ? cSql.Substring(iOrder) : "";
            if (iOrder >= 0) cSql = cSql.Substring(0, iOrder);
            if (_Where.Count > 0) cSql += " WHERE " + string.Join(" AND ", _Where.Select(w => "(" + w + ")"));
            SQLStatement = cSql + cOrder + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
            _Trans.Bound[SQLStatement] = _Values.ToArray();
        }
    }

    /// <summary>Reads the rows of a statement that a ZZQLite made (its values stay parameters).</summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Index;
        public string CommandText { get; set; }
        public int Top { get; set; }

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public void Open()
        {
            object[] oValues;
            string[] names;
            _Trans.Bound.TryGetValue(CommandText, out oValues);
            _Rows = _Trans.Select(CommandText, oValues ?? new object[0], out names);
            if (Top > 0) _Rows = _Rows.Take(Top).ToList();
            _Index = 0;
        }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public object this[int iColumn]
        {
            get { return _Rows[_Index][iColumn]; }
        }

        public void MoveNext()
        {
            _Index++;
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }

    /// <summary>Tells whether a column is in its table's primary key, from the database's schema.</summary>
    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = Trans.Query("SELECT pk FROM pragma_table_info(@p0) WHERE name = @p1 AND pk > 0", cTable, cColumn).Count > 0;
        }
    }

    /// <summary>Declared columns and rows of a result; each row keeps its PK_DATA.</summary>
    public class Wxf
    {
        private VContexts _Row = new VContexts();
        internal List<AttributeMapping> Columns = new List<AttributeMapping>();
        internal List<VContexts> Rows = new List<VContexts>();
        public string PK_DATA { get; set; }

        public void XDeclareStart()
        {
            Columns.Clear();
        }

        public void XDeclare(AttributeMapping objMapping)
        {
            Columns.Add(objMapping);
        }

        public void XDeclareFinal()
        {
            Rows.Clear();
        }

        public void AddNew()
        {
            _Row = new VContexts();
            PK_DATA = "";
        }

        public object this[string cName]
        {
            set { _Row[cName] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        public void Update()
        {
            _Row["PK_DATA"] = PK_DATA;
            Rows.Add(_Row);
        }
    }
}
