/*
 * Declares plain entity classes for six tables: material-issue headers and lines, companies,
 * transaction codes, warehouses and order types. Each public property carries an AttributeMapping
 * that names its table and column. The classes hold no logic; the StreamContext shown in this
 * program reads these attributes by reflection to build its SELECT, INSERT, UPDATE and DELETE
 * statements and to copy row values back into the properties. All mapped properties of one class
 * name the same table, because the statements take the table from a single mapping and apply it to
 * every column. String fields start as "" and date fields as DateTime.MinValue, which the data
 * layer treats as an empty date.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// Material-issue header (MIRHDTM): the columns that UID02812AM reads and writes.
    /// </summary>
    public class MIRHDTMEntity : EntityObject
    {
        /// <summary>
        /// Starting as "" rather than null matters on save: an unset code is written as empty text,
        /// because only a null value would be turned into a database NULL.
        /// </summary>
        private string _MI_NO = "";
        /// <summary>
        /// Name is left unset in every mapping here. The entity reads and writes shown in this
        /// program match properties to columns by ColumnName and take the table from TableName.
        /// </summary>
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "MI_NO"
        )]
        public string MI_NO
        {
          get { return _MI_NO; }
          set { _MI_NO = value; }
        }
        private string _COMP_CODE = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "COMP_CODE"
        )]
        public string COMP_CODE
        {
          get { return _COMP_CODE; }
          set { _COMP_CODE = value; }
        }
        private string _ODTP_STATUS = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ODTP_STATUS"
        )]
        public string ODTP_STATUS
        {
          get { return _ODTP_STATUS; }
          set { _ODTP_STATUS = value; }
        }
        private string _TRANS_CODE = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "TRANS_CODE"
        )]
        public string TRANS_CODE
        {
          get { return _TRANS_CODE; }
          set { _TRANS_CODE = value; }
        }
        private string _WH_CODE = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "WH_CODE"
        )]
        public string WH_CODE
        {
          get { return _WH_CODE; }
          set { _WH_CODE = value; }
        }
        /// <summary>
        /// With no initializer, an unset date is DateTime.MinValue. It is written as NULL, and a
        /// NULL or empty column reads back as MinValue, so "no date" survives a save and a reload
        /// unchanged.
        /// </summary>
        private System.DateTime _TRANS_DATE;
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "TRANS_DATE"
        )]
        public System.DateTime TRANS_DATE
        {
          get { return _TRANS_DATE; }
          set { _TRANS_DATE = value; }
        }
        private string _ODTP_CODE = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ODTP_CODE"
        )]
        public string ODTP_CODE
        {
          get { return _ODTP_CODE; }
          set { _ODTP_CODE = value; }
        }
        private string _REFX_NO = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "REFX_NO"
        )]
        public string REFX_NO
        {
          get { return _REFX_NO; }
          set { _REFX_NO = value; }
        }
        private string _MI_ODTP_RMKS = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "MI_ODTP_RMKS"
        )]
        public string MI_ODTP_RMKS
        {
          get { return _MI_ODTP_RMKS; }
          set { _MI_ODTP_RMKS = value; }
        }
        private System.DateTime _ZADD_DATE;
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZADD_DATE"
        )]
        public System.DateTime ZADD_DATE
        {
          get { return _ZADD_DATE; }
          set { _ZADD_DATE = value; }
        }
        private string _ZADD_USER = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZADD_USER"
        )]
        public string ZADD_USER
        {
          get { return _ZADD_USER; }
          set { _ZADD_USER = value; }
        }
        private System.DateTime _ZCHG_DATE;
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZCHG_DATE"
        )]
        public System.DateTime ZCHG_DATE
        {
          get { return _ZCHG_DATE; }
          set { _ZCHG_DATE = value; }
        }
        private string _ZCHG_USER = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZCHG_USER"
        )]
        public string ZCHG_USER
        {
          get { return _ZCHG_USER; }
          set { _ZCHG_USER = value; }
        }
        private string _ZSECURITY_CODE1 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE1"
        )]
        public string ZSECURITY_CODE1
        {
          get { return _ZSECURITY_CODE1; }
          set { _ZSECURITY_CODE1 = value; }
        }
        private string _ZSECURITY_CODE2 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE2"
        )]
        public string ZSECURITY_CODE2
        {
          get { return _ZSECURITY_CODE2; }
          set { _ZSECURITY_CODE2 = value; }
        }
        private string _ZSECURITY_CODE3 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE3"
        )]
        public string ZSECURITY_CODE3
        {
          get { return _ZSECURITY_CODE3; }
          set { _ZSECURITY_CODE3 = value; }
        }
        private string _ZSECURITY_CODE4 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE4"
        )]
        public string ZSECURITY_CODE4
        {
          get { return _ZSECURITY_CODE4; }
          set { _ZSECURITY_CODE4 = value; }
        }
        private string _ZSECURITY_CODE5 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE5"
        )]
        public string ZSECURITY_CODE5
        {
          get { return _ZSECURITY_CODE5; }
          set { _ZSECURITY_CODE5 = value; }
        }
        private string _ZSECURITY_CODE6 = "";
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_CODE6"
        )]
        public string ZSECURITY_CODE6
        {
          get { return _ZSECURITY_CODE6; }
          set { _ZSECURITY_CODE6 = value; }
        }
        /// <summary>
        /// The ZZDataPermission shown here adds "ZSECURITY_RIGHT &lt;= the user's SECURITY_RIGHT"
        /// to its access, update and delete conditions. With a user limit of 3, rows holding 0 to 3
        /// pass and a row holding 4 is left out. An unset field stays 0, which passes any limit of
        /// 0 or more.
        /// </summary>
        private int _ZSECURITY_RIGHT;
        [AttributeMapping(
            TableName = "MIRHDTM",
            ColumnName = "ZSECURITY_RIGHT"
        )]
        public int ZSECURITY_RIGHT
        {
          get { return _ZSECURITY_RIGHT; }
          set { _ZSECURITY_RIGHT = value; }
        }
    }

    /// <summary>
    /// Material-issue detail line (MIRDTLM): its header and its key.
    /// </summary>
    public class MIRDTLMEntity : EntityObject
    {
        /// <summary>
        /// The update and delete statements read the row's key columns from the table itself, not
        /// from this class. Each key column of MIRDTLM must therefore have a property here with the
        /// same column name, or building the key condition fails.
        /// </summary>
        private string _MI_NO = "";
        [AttributeMapping(
            TableName = "MIRDTLM",
            ColumnName = "MI_NO"
        )]
        public string MI_NO
        {
          get { return _MI_NO; }
          set { _MI_NO = value; }
        }
        /// <summary>
        /// An int starts at 0, and an empty or NULL column also reads back as 0, so a stored 0
        /// cannot be told apart from a line number that was never set.
        /// </summary>
        private int _LINE_NO;
        [AttributeMapping(
            TableName = "MIRDTLM",
            ColumnName = "LINE_NO"
        )]
        public int LINE_NO
        {
          get { return _LINE_NO; }
          set { _LINE_NO = value; }
        }
    }

    /// <summary>
    /// Company (ZNCOMPTM).
    /// </summary>
    public class ZNCOMPTMEntity : EntityObject
    {
        /// <summary>
        /// Only the code is mapped. A keyed read through this class can show whether the company
        /// row exists, since Verified turns true only when a row was found, but it brings back no
        /// other column.
        /// </summary>
        private string _COMP_CODE = "";
        [AttributeMapping(
            TableName = "ZNCOMPTM",
            ColumnName = "COMP_CODE"
        )]
        public string COMP_CODE
        {
          get { return _COMP_CODE; }
          set { _COMP_CODE = value; }
        }
    }

    /// <summary>
    /// Transaction code (TRANCDM) with its order type and warehouse.
    /// </summary>
    public class TRANCDMEntity : EntityObject
    {
        private string _TRANS_CODE = "";
        [AttributeMapping(
            TableName = "TRANCDM",
            ColumnName = "TRANS_CODE"
        )]
        public string TRANS_CODE
        {
          get { return _TRANS_CODE; }
          set { _TRANS_CODE = value; }
        }
        /// <summary>
        /// The order type and warehouse come back together with the transaction code. A NULL in
        /// either column reads back as "", not null, so callers can compare the value with ""
        /// directly.
        /// </summary>
        private string _TRANS_ODTP_CODE = "";
        [AttributeMapping(
            TableName = "TRANCDM",
            ColumnName = "TRANS_ODTP_CODE"
        )]
        public string TRANS_ODTP_CODE
        {
          get { return _TRANS_ODTP_CODE; }
          set { _TRANS_ODTP_CODE = value; }
        }
        private string _WH_CODE = "";
        [AttributeMapping(
            TableName = "TRANCDM",
            ColumnName = "WH_CODE"
        )]
        public string WH_CODE
        {
          get { return _WH_CODE; }
          set { _WH_CODE = value; }
        }
    }

    /// <summary>
    /// Warehouse (WHCDTBM).
    /// </summary>
    public class WHCDTBMEntity : EntityObject
    {
        /// <summary>
        /// Like ZNCOMPTMEntity, this class maps only its code, so a read through it can confirm
        /// that the warehouse exists but yields nothing else.
        /// </summary>
        private string _WH_CODE = "";
        [AttributeMapping(
            TableName = "WHCDTBM",
            ColumnName = "WH_CODE"
        )]
        public string WH_CODE
        {
          get { return _WH_CODE; }
          set { _WH_CODE = value; }
        }
    }

    /// <summary>
    /// Order type (ZUODTPTM).
    /// </summary>
    public class ZUODTPTMEntity : EntityObject
    {
        /// <summary>
        /// A single mapped column, as for companies and warehouses. A keyed read only tells whether
        /// the order type exists.
        /// </summary>
        private string _ODTP_CODE = "";
        [AttributeMapping(
            TableName = "ZUODTPTM",
            ColumnName = "ODTP_CODE"
        )]
        public string ODTP_CODE
        {
          get { return _ODTP_CODE; }
          set { _ODTP_CODE = value; }
        }
    }
}
