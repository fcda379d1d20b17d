/*
 * Holds one MIRHDTM record for the UID02812A panel. The mapped properties carry the table's
 * columns through AttributeMapping, and the unmapped ones carry validation state, security codes
 * and audit strings alongside them. UID02812AUI reads back two things after each manager call. The
 * first is Exceptions, where an empty list means success. The second is DATA_STATUS_CODE, which
 * must equal "Verified" before a retrieved record replaces the one in the view. Every string
 * backing field starts as an empty string, except the data status.
 */
using Dot.StreamObject;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02812AE : EntityObject
    {
        #region Mapped Field(s)

        /// <summary>
        /// Each property in this region carries an AttributeMapping that names table MIRHDTM and a
        /// column spelled exactly like the property. The any-column lookup in UID02812AUI writes
        /// the same columns as "MIRHDTM.&lt;name&gt;".
        /// </summary>
        private string _MI_NO = "";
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
        /// Unlike the string fields, this one has no initializer, so a new entity holds
        /// default(DateTime), which is DateTime.MinValue, until a value is set. It is also the one
        /// mapped column left out of the any-column lookup list in UID02812AUI.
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

        #endregion

        #region Extended Field(s)
        //Error field
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// Each backing field in this region sits next to the other property: _DATA_ATVT_CODE backs
        /// DATA_ATVT_CODE below, and _DATA_STATUS_CODE backs DATA_STATUS_CODE above.
        /// </summary>
        private string _DATA_ATVT_CODE = "";
        public string DATA_STATUS_CODE 
        {
          get { return _DATA_STATUS_CODE; } 
          set { _DATA_STATUS_CODE = value; }
        }
        /// <summary>
        /// Starts as "Unproven". OnRetrieve in UID02812AUI takes a retrieved entity into the view
        /// only when this reads "Verified", so a retrieve that leaves this at its default does not
        /// replace the view's entity.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        public string DATA_ATVT_CODE
        {
          get { return _DATA_ATVT_CODE; } 
          set { _DATA_ATVT_CODE = value; }
        }

        #endregion

        #region Custom Field(s)

        private string _ATVT_CODE = "";
        public string ATVT_CODE 
        {
          get { return _ATVT_CODE; } 
          set { _ATVT_CODE = value; }
        }
        private string _P_DATA = "";
        public string P_DATA
        {
          get { return _P_DATA; } 
          set { _P_DATA = value; }
        }
        /// <summary>
        /// A new Wxf instance is created with each entity, so the property is non-null unless a
        /// caller assigns null.
        /// </summary>
        private Wxf _Wxf = new Wxf();
        public Wxf Wxf
        {
          get { return _Wxf; } 
          set { _Wxf = value; }
        }
        #endregion

        #region Property Field(s)

        /// <summary>
        /// Read-only key string built from the text "MI_NO=" plus MI_NO and passed to
        /// ZZGeneral.Base64Encoder; for MI_NO "M01" the encoder receives "MI_NO=M01". This
        /// key=value form is what the PICKUP branch of OnRetrieve reads back, by splitting on '='
        /// with DecodeBase64 on.
        /// </summary>
        public string PK_DATA
        {
          get { return ZZGeneral.Base64Encoder("MI_NO=" + MI_NO); } 
        }
        #endregion

        #region Security Field

        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        /// <summary>
        /// Starts at 50 rather than zero, while the six string security codes start empty.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }


        #endregion
        #region Maintenance Field (s)
        /// <summary>
        /// The audit dates in this region are kept as strings, not DateTime, start empty and carry
        /// no AttributeMapping.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        private string _UZADD_USER = "";
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        private string _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        private string _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }

        #endregion
    }
}
