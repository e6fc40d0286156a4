/*
 * Maps rows of six tables (DORDTLM, DORHDTM, SORDTLM, SORHDTM, PARTBLM, BPNRTBM) to plain objects
 * derived from EntityObject, where each property wraps a private field and carries an
 * AttributeMapping naming its table and column. The classes hold no logic: they only carry values
 * between the data layer and their callers, so nothing here validates, trims or converts. String
 * fields start as "", numeric fields as 0, and DateTime fields, having no initializer, as
 * DateTime.MinValue. DORDTLM carries the most columns, including audit columns and six security
 * codes, while the other five carry one to four columns each.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// Delivery order line, table DORDTLM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class DORDTLMEntity : EntityObject
    {
        /// <summary>
        /// Starts as "" rather than null, so a new line can be compared or concatenated before
        /// anything is assigned; the setter stores whatever it gets, null included, with no
        /// trimming or length check.
        /// </summary>
        private string _DO_NO = "";
        /// <summary>
        /// The attribute ties this property to column DO_NO of DORDTLM; here and throughout the
        /// file the property name equals the column name, so renaming only one side leaves them out
        /// of step.
        /// </summary>
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_NO")]
        public string DO_NO
        {
            get
            {
                return _DO_NO;
            }
            set
            {
                _DO_NO = value;
            }
        }

        /// <summary>
        /// Kept as a string, not a DateTime, so no date parsing and no MinValue default apply; the
        /// text a caller sets is stored as it is.
        /// </summary>
        private string _DO_DT = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_DT")]
        public string DO_DT
        {
            get
            {
                return _DO_DT;
            }
            set
            {
                _DO_DT = value;
            }
        }

        /// <summary>
        /// Starts at 0 until assigned. ZZHDKeyLib.getSerial in this program gives one more than
        /// MAX(SERIAL_NO) over a table's rows for a linked value: with serials 1 and 2 it gives 3,
        /// and with none it gives 1, because COALESCE turns the empty MAX into 0.
        /// </summary>
        private int _SERIAL_NO = 0;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get
            {
                return _SERIAL_NO;
            }
            set
            {
                _SERIAL_NO = value;
            }
        }

        private string _SO_DT = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "SO_DT")]
        public string SO_DT
        {
            get
            {
                return _SO_DT;
            }
            set
            {
                _SO_DT = value;
            }
        }

        private string _SO_NO = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get
            {
                return _SO_NO;
            }
            set
            {
                _SO_NO = value;
            }
        }

        /// <summary>
        /// ITEM_NO also appears in SORDTLMEntity and PARTBLMEntity; each mapping names its own
        /// table, so the three properties are separate and setting one sets no other.
        /// </summary>
        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get
            {
                return _ITEM_NO;
            }
            set
            {
                _ITEM_NO = value;
            }
        }

        /// <summary>
        /// A decimal, so a quantity keeps exact fractional digits (0.5 stays 0.5). It starts at 0,
        /// which Util.IsNullOrEmpty(decimal) in this program treats as empty, so there a zero
        /// quantity and an unset one look alike.
        /// </summary>
        private decimal _DO_REQ_QTY = 0;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_REQ_QTY")]
        public decimal DO_REQ_QTY
        {
            get
            {
                return _DO_REQ_QTY;
            }
            set
            {
                _DO_REQ_QTY = value;
            }
        }

        /// <summary>
        /// No initializer, so the field starts as DateTime.MinValue. XConvert.ToString(DateTime)
        /// and Util.IsNullOrEmpty(DateTime) in this program treat MinValue as empty, giving "" and
        /// true, so an unset date reads as blank rather than as year 1.
        /// </summary>
        private DateTime _DO_REQ_DATE;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_REQ_DATE")]
        public DateTime DO_REQ_DATE
        {
            get
            {
                return _DO_REQ_DATE;
            }
            set
            {
                _DO_REQ_DATE = value;
            }
        }

        /// <summary>
        /// Free text starting as ""; like the other strings it has no length limit here, so any
        /// limit of the column itself is met only if the caller keeps to it.
        /// </summary>
        private string _DO_DT_RMKS = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_DT_RMKS")]
        public string DO_DT_RMKS
        {
            get
            {
                return _DO_DT_RMKS;
            }
            set
            {
                _DO_DT_RMKS = value;
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue like DO_REQ_DATE. Nothing in this class fills ZADD_DATE,
        /// ZADD_USER, ZCHG_DATE or ZCHG_USER, so a real time or user appears only when a caller
        /// sets them.
        /// </summary>
        private DateTime _ZADD_DATE;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get
            {
                return _ZADD_DATE;
            }
            set
            {
                _ZADD_DATE = value;
            }
        }

        private string _ZADD_USER = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get
            {
                return _ZADD_USER;
            }
            set
            {
                _ZADD_USER = value;
            }
        }

        /// <summary>
        /// Has no initializer either, so an unchanged row's entity shows DateTime.MinValue here
        /// until a caller assigns a time.
        /// </summary>
        private DateTime _ZCHG_DATE;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get
            {
                return _ZCHG_DATE;
            }
            set
            {
                _ZCHG_DATE = value;
            }
        }

        private string _ZCHG_USER = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get
            {
                return _ZCHG_USER;
            }
            set
            {
                _ZCHG_USER = value;
            }
        }

        /// <summary>
        /// ZSECURITY_CODE1 to ZSECURITY_CODE6 hold the row's security codes. ZZSQLStatement.Process
        /// and ZZDataPermission.AccessCondition in this program build these column names as
        /// "ZSECURITY_CODE" plus a number from 1 to 6, so the six names must keep that pattern; a
        /// user's code that is empty adds no filter for its number.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get
            {
                return _ZSECURITY_CODE1;
            }
            set
            {
                _ZSECURITY_CODE1 = value;
            }
        }

        private string _ZSECURITY_CODE2 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get
            {
                return _ZSECURITY_CODE2;
            }
            set
            {
                _ZSECURITY_CODE2 = value;
            }
        }

        private string _ZSECURITY_CODE3 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get
            {
                return _ZSECURITY_CODE3;
            }
            set
            {
                _ZSECURITY_CODE3 = value;
            }
        }

        private string _ZSECURITY_CODE4 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get
            {
                return _ZSECURITY_CODE4;
            }
            set
            {
                _ZSECURITY_CODE4 = value;
            }
        }

        private string _ZSECURITY_CODE5 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get
            {
                return _ZSECURITY_CODE5;
            }
            set
            {
                _ZSECURITY_CODE5 = value;
            }
        }

        private string _ZSECURITY_CODE6 = "";
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get
            {
                return _ZSECURITY_CODE6;
            }
            set
            {
                _ZSECURITY_CODE6 = value;
            }
        }

        /// <summary>
        /// An int starting at 0, unlike the six string codes above, which start as "".
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;
        [AttributeMapping(TableName = "DORDTLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get
            {
                return _ZSECURITY_RIGHT;
            }
            set
            {
                _ZSECURITY_RIGHT = value;
            }
        }
    }

    /// <summary>
    /// Delivery order header, table DORHDTM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class DORHDTMEntity : EntityObject
    {
        /// <summary>
        /// The header entity maps only DO_NO. It shares that column name with DORDTLMEntity.DO_NO,
        /// but the two mappings name different tables, so each value is set on its own and nothing
        /// here keeps them equal.
        /// </summary>
        private string _DO_NO = "";
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_NO")]
        public string DO_NO
        {
            get
            {
                return _DO_NO;
            }
            set
            {
                _DO_NO = value;
            }
        }
    }

    /// <summary>
    /// Sales order line, table SORDTLM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class SORDTLMEntity : EntityObject
    {
        /// <summary>
        /// SO_DT and SO_NO repeat names used in DORDTLMEntity; the values are independent copies,
        /// and nothing in these classes copies one into the other.
        /// </summary>
        private string _SO_DT = "";
        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_DT")]
        public string SO_DT
        {
            get
            {
                return _SO_DT;
            }
            set
            {
                _SO_DT = value;
            }
        }

        private string _SO_NO = "";
        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get
            {
                return _SO_NO;
            }
            set
            {
                _SO_NO = value;
            }
        }

        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "SORDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get
            {
                return _ITEM_NO;
            }
            set
            {
                _ITEM_NO = value;
            }
        }
    }

    /// <summary>
    /// Sales order header, table SORHDTM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class SORHDTMEntity : EntityObject
    {
        /// <summary>
        /// The header maps SO_NO and BPN_CODE only; a caller that needs the partner's name reads
        /// BPNRTBMEntity separately.
        /// </summary>
        private string _SO_NO = "";
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get
            {
                return _SO_NO;
            }
            set
            {
                _SO_NO = value;
            }
        }

        /// <summary>
        /// BPN_CODE here and in BPNRTBMEntity map the same column name in two tables; nothing in
        /// these classes checks that an order's code matches a partner row, so that match is up to
        /// the caller.
        /// </summary>
        private string _BPN_CODE = "";
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "BPN_CODE")]
        public string BPN_CODE
        {
            get
            {
                return _BPN_CODE;
            }
            set
            {
                _BPN_CODE = value;
            }
        }
    }

    /// <summary>
    /// Item, table PARTBLM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class PARTBLMEntity : EntityObject
    {
        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get
            {
                return _ITEM_NO;
            }
            set
            {
                _ITEM_NO = value;
            }
        }

        /// <summary>
        /// ITEM_NAME01 and ITEM_NAME02 are two separate name columns, both starting as ""; neither
        /// falls back to the other when empty.
        /// </summary>
        private string _ITEM_NAME01 = "";
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01
        {
            get
            {
                return _ITEM_NAME01;
            }
            set
            {
                _ITEM_NAME01 = value;
            }
        }

        private string _ITEM_NAME02 = "";
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02
        {
            get
            {
                return _ITEM_NAME02;
            }
            set
            {
                _ITEM_NAME02 = value;
            }
        }

        /// <summary>
        /// UOM_CODE is a plain string with no lookup or check against any list of units here.
        /// </summary>
        private string _UOM_CODE = "";
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get
            {
                return _UOM_CODE;
            }
            set
            {
                _UOM_CODE = value;
            }
        }
    }

    /// <summary>
    /// Business partner, table BPNRTBM: only the columns that UID02804B reads or writes.
    /// </summary>
    public class BPNRTBMEntity : EntityObject
    {
        private string _BPN_CODE = "";
        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_CODE")]
        public string BPN_CODE
        {
            get
            {
                return _BPN_CODE;
            }
            set
            {
                _BPN_CODE = value;
            }
        }

        /// <summary>
        /// Starts as "" like the code above it; an entity built without a matching partner row
        /// keeps both values empty rather than null.
        /// </summary>
        private string _BPN_NAME01 = "";
        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_NAME01")]
        public string BPN_NAME01
        {
            get
            {
                return _BPN_NAME01;
            }
            set
            {
                _BPN_NAME01 = value;
            }
        }
    }
}
