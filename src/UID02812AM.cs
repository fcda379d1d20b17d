/*
 * Validates, defaults, lists, pages through, adds, updates and deletes MIRHDTM header records
 * keyed by MI_NO, with document rights and data-permission filters applied along the way.
 * Initialize must run first, because it hands the inherited Trans, ZZLiveBlock and ZZLOGON_ID to
 * the default, permission, setting and conversion helpers that the later methods rely on. AddNew
 * and Update run Verify before writing, and Verify checks each code against its master table
 * through _DataPermission. Most errors are added to the entity's Exceptions list and returned, but
 * a posted or missing existing record raises a thrown LogisticException that callers must catch.
 * The query and condition fields are scratch state that each call overwrites.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
	public class UID02812AM : BLogic
	{
		/// <summary>
		/// Source name written with each ZZTrace.Debug line in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02812AM";
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Scratch query, result list and condition that Verify, Default, Update and Delete
		/// overwrite on each use. Several methods declare a local objRetrieveEntity that hides this
		/// field, which is why Update and Delete write this.objRetrieveEntity when they mean the
		/// field.
		/// </summary>
		private CriteriaRetrieve   objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
		private Condition     objCondition;
		/// <summary>
		/// These helpers are created with the instance, but they get their transaction, live block
		/// and logon only when Initialize runs.
		/// </summary>
		private ZZDefault     objDefault = new ZZDefault();
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private ZZSetting        _Setting        = new ZZSetting();
		private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();

		// Initialize Section
		public UID02812AM(){
			// Same code that the access checks and the SQL statement below use for this screen.
			objDefault.UID_CODE = "UID02812A";
		}

		/// <summary>
		/// Call this after the base class holds Trans, ZZLiveBlock and ZZLOGON_ID and before any
		/// other method. Each helper keeps the value assigned here.
		/// </summary>
		public void Initialize(){
			objDefault.ZZLiveBlock = ZZLiveBlock;
			objDefault.Trans       = Trans;
			objDefault.ZZLOGON_ID  = ZZLOGON_ID;
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_DataPermission.ZZLiveBlock = ZZLiveBlock;
			_DataPermission.Trans = Trans;
			_DataPermission.TABLE_NAME = "MIRHDTM";
			_DataPermission.ZZLOGON_ID = ZZLOGON_ID;
			// Loads data access rights for MIRHDTM at start. AddNew calls this again because
			// Verify moves TABLE_NAME to the master tables in between.
			_DataPermission.DataAccessRight();
			_DocsPermission.ZZLiveBlock     = ZZLiveBlock;
			_DocsPermission.Trans           = Trans;
			_Setting.ZZLOGON_ID             = ZZLOGON_ID;
			_Setting.Trans                  = Trans;
		}

		// Verification Section
		public UID02812AE Verify(UID02812AE _Entity){
			// Purification Region
			_Entity.MI_NO = _Entity.MI_NO.Trim();

			// table master check
			if (Util.IsNullOrEmpty(_Entity.COMP_CODE)){  
				// Missing required fields are recorded, not thrown, so all five checks run and the
				// caller sees every gap at once. MI_NO is trimmed above, so it must not be null on
				// entry.
				_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
			}
			// table master check
			if (Util.IsNullOrEmpty(_Entity.TRANS_CODE)){  
				_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataMiss", ""));
			}
			// table master check
			if (Util.IsNullOrEmpty(_Entity.WH_CODE)){  
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
			}
			// table master check
			if (Util.IsNullOrEmpty(_Entity.TRANS_DATE)){  
				_Entity.Exceptions.Add(new LogisticException("TRANS_DATE", "DataMiss", ""));
			}
			// table master check
			if (Util.IsNullOrEmpty(_Entity.ODTP_CODE)){  
				_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
			}
			// Each non-empty code is looked up in its master table under that table's permission
			// filter. An empty code skips the lookup because the DataMiss check already reported
			// it. On a verified match the code is replaced by the stored value.
			if (!Util.IsNullOrEmpty(_Entity.COMP_CODE)){
				objRetrieveEntity  = new CriteriaRetrieve(typeof( ZNCOMPTMEntity ));
				objRetrieveEntity.Top = 1;
				objCondition              = objRetrieveEntity.NewCondition();
				objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
				// TABLE_NAME is shared state that each lookup changes. Initialize, Retrieves, AddNew,
				// Update and Delete set it back to "MIRHDTM" before they rely on it.
				_DataPermission.TABLE_NAME = "ZNCOMPTM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer        = Trans.RetrieveEntitys(objRetrieveEntity);
				// No row and a row the framework did not mark Verified both count as not found.
				if (objEntityContainer.Count==0){
					_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
				}
				else if (objEntityContainer[0].Verified){
					ZNCOMPTMEntity rZNCOMPTMEntity = (ZNCOMPTMEntity) objEntityContainer[0];
					_Entity.COMP_CODE = rZNCOMPTMEntity.COMP_CODE;
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
				}
			}
			// Same pattern as COMP_CODE, against TRANCDM.
			if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE)){
				objRetrieveEntity  = new CriteriaRetrieve(typeof( TRANCDMEntity ));
				objRetrieveEntity.Top = 1;
				objCondition              = objRetrieveEntity.NewCondition();
				objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
				_DataPermission.TABLE_NAME = "TRANCDM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer        = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count==0){
					_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
				}
				else if (objEntityContainer[0].Verified){
					TRANCDMEntity rTRANCDMEntity = (TRANCDMEntity) objEntityContainer[0];
					_Entity.TRANS_CODE = rTRANCDMEntity.TRANS_CODE;
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
				}
			}
			// Same pattern, against WHCDTBM.
			if (!Util.IsNullOrEmpty(_Entity.WH_CODE)){
				objRetrieveEntity  = new CriteriaRetrieve(typeof( WHCDTBMEntity ));
				objRetrieveEntity.Top = 1;
				objCondition              = objRetrieveEntity.NewCondition();
				objCondition.Equals("WH_CODE", _Entity.WH_CODE);
				_DataPermission.TABLE_NAME = "WHCDTBM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer        = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count==0){
					_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
				}
				else if (objEntityContainer[0].Verified){
					WHCDTBMEntity rWHCDTBMEntity = (WHCDTBMEntity) objEntityContainer[0];
					_Entity.WH_CODE = rWHCDTBMEntity.WH_CODE;
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
				}
			}
			// Same pattern, against ZUODTPTM.
			if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE)){
				objRetrieveEntity  = new CriteriaRetrieve(typeof( ZUODTPTMEntity ));
				objRetrieveEntity.Top = 1;
				objCondition              = objRetrieveEntity.NewCondition();
				objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
				_DataPermission.TABLE_NAME = "ZUODTPTM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer        = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count==0){
					_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
				}
				else if (objEntityContainer[0].Verified){
					ZUODTPTMEntity rZUODTPTMEntity = (ZUODTPTMEntity) objEntityContainer[0];
					_Entity.ODTP_CODE = rZUODTPTMEntity.ODTP_CODE;
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
				}
			}
			// AddNew sets ATVT_CODE to ADDNEW so this check is skipped for a record not yet saved.
			// Update sets UPDATE, so there it always runs, and so does any other value. The record
			// must exist and must not have ODTP_STATUS C. Unlike the checks above, these outcomes
			// are thrown and end the call.
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				// This local hides the field of the same name, and this lookup adds no
				// data-permission condition.
				CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof( MIRHDTMEntity ));
				objCondition    = objRetrieveEntity.NewCondition();
				objCondition.Equals("MI_NO", _Entity.MI_NO);
				EntityObject ENTITY = Trans.RetrieveEntity(objRetrieveEntity);
				if (ENTITY!=null)
				{
					MIRHDTMEntity rMIRHDTMEntity = (MIRHDTMEntity) ENTITY;
					if (rMIRHDTMEntity.ODTP_STATUS == "C")
					{
						throw new LogisticException("MI_NO", "Posted", _Entity.MI_NO);
					}
				} else {
					throw new LogisticException("MI_NO", "DataNotFd", _Entity.MI_NO);
				}
			}

			return _Entity;
		}

		/// <summary>
		/// Returns a new list holding the same entity instances, each verified in place in input
		/// order. A thrown posted or not-found error stops the loop, and the partial list is lost.
		/// </summary>
		public List<UID02812AE> Verify(List<UID02812AE> _Entitys){
			List<UID02812AE> rUID02812AEContainer = new List<UID02812AE>();
			foreach (UID02812AE _Entity in _Entitys){
				rUID02812AEContainer.Add(Verify(_Entity));
			}
			return rUID02812AEContainer;
		}

		/// <summary>
		/// Field defaults run first so that a defaulted TRANS_CODE can drive the lookup below.
		/// </summary>
		public UID02812AE Default(UID02812AE _Entity){
			_Entity.MI_NO              = objDefault.getDefault("MI_NO", _Entity.MI_NO);
			_Entity.COMP_CODE          = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
			_Entity.ODTP_STATUS        = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
			_Entity.TRANS_CODE         = objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
			_Entity.WH_CODE            = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
			_Entity.TRANS_DATE         = objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
			_Entity.ODTP_CODE          = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
			_Entity.REFX_NO            = objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
			_Entity.MI_ODTP_RMKS       = objDefault.getDefault("MI_ODTP_RMKS", _Entity.MI_ODTP_RMKS);

			ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_CODE=" + _Entity.TRANS_CODE);
			// A verified TRANCDM row supplies ODTP_CODE (from TRANS_ODTP_CODE) and WH_CODE,
			// overwriting what the defaults gave. A missing or unverified row leaves the entity as
			// it was and, unlike Verify, reports nothing.
			if (! Util.IsNullOrEmpty(_Entity.TRANS_CODE)){
				objRetrieveEntity  = new CriteriaRetrieve(typeof( TRANCDMEntity ));
				objRetrieveEntity.Top = 1;
				objCondition              = objRetrieveEntity.NewCondition();
				objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
				_DataPermission.TABLE_NAME = "TRANCDM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer        = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "TRANCDM" + objEntityContainer.Count);
				if (objEntityContainer.Count> 0){
					TRANCDMEntity rTRANCDMEntity = (TRANCDMEntity) objEntityContainer[0];
					if (rTRANCDMEntity.Verified){
						_Entity.TRANS_CODE  = rTRANCDMEntity.TRANS_CODE;
						_Entity.ODTP_CODE   = rTRANCDMEntity.TRANS_ODTP_CODE;
						_Entity.WH_CODE     = rTRANCDMEntity.WH_CODE;
					}
				}
			}

			return _Entity;
		}

		/// <summary>
		/// Same list mapping as the Verify overload.
		/// </summary>
		public List<UID02812AE> Default(List<UID02812AE> _Entitys){
			List<UID02812AE> rUID02812AEContainer = new List<UID02812AE>();
			foreach (UID02812AE _Entity in _Entitys){
				rUID02812AEContainer.Add(Default(_Entity));
			}
			return rUID02812AEContainer;
		}

		// Action Section
		public UID02812AE Search(XEventArgs objEventArgs, UID02812AE _Entity){
			// Listing needs the ACCESS right on document UID02812A. Without it the entity comes
			// back with NotAccessRight and no Wxf.
			if (!_DocsPermission.AccessRight("UID02812A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02812A","NotAccessRight", ""));
				return _Entity;
			}

			ZZSQLStatement rZZSQLStatement = new ZZSQLStatement();
			rZZSQLStatement.Trans        = Trans;
			rZZSQLStatement.UID_CODE     = "UID02812A";
			rZZSQLStatement.ZZLiveBlock  = ZZLiveBlock;
			// Asks for one row more than the caller's Top. For example, Top 20 gives a limit of
			// 21, and QueryRows below gets the same limit.
			rZZSQLStatement.Restrict     = objEventArgs.Top + 1;
			// Process builds oZZQLite from query QID02812A. The where clauses and Make below work
			// on that object, so they must come after this call.
			rZZSQLStatement.Process("QID02812A");

			ZZQLite rZZQLite = rZZSQLStatement.oZZQLite;
			// Three filter pairs come from the event data, T1 with V1, T2 with V2 and T3 with V3.
			// Make then builds SQLStatement from them.
			rZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			rZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			rZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			rZZQLite.Make();

			QueryRows rQueryRows = new QueryRows(Trans);
			rQueryRows.CommandText = rZZQLite.SQLStatement;
			rQueryRows.Top         = rZZSQLStatement.Restrict;
			rQueryRows.Open();
			Wxf rWxf = new Wxf();
			// Wxf columns are declared in AttributeMappings order, between XDeclareStart and
			// XDeclareFinal, before any row is added.
			rWxf.XDeclareStart();
			foreach (AttributeMapping aAttributeMapping in rZZQLite.AttributeMappings){	rWxf.XDeclare(aAttributeMapping);}
			rWxf.XDeclareFinal();
			ZZCOLUMN AZZCOLUMN = new ZZCOLUMN();
			AZZCOLUMN.Trans = Trans;
			string PK_DATA = "";
			int inx;
			object rObject;
			// Values are read by position, so inx must advance in step with AttributeMappings.
			// This relies on the query's column order matching the mapping order.
			while (! rQueryRows.EOF){
				PK_DATA = "";
				rWxf.AddNew();
				inx = 0;
				foreach (AttributeMapping aAttributeMapping in rZZQLite.AttributeMappings){
					rObject = rQueryRows[inx];
					rWxf[aAttributeMapping.Name] = rObject;
					// Loads metadata for this mapping's column so PK_COLUMN_BIT reflects it. The
					// one ZZCOLUMN object is reused for every cell.
					AZZCOLUMN.getDefault(aAttributeMapping.TableName, aAttributeMapping.ColumnName);
					if(AZZCOLUMN.PK_COLUMN_BIT){
						// Each primary key part is Base64 encoded as Column=value and the parts
						// are joined with |. Two key columns give encode(A=x)|encode(B=y). Base64
						// output never contains |, so the separator stays unambiguous even when a
						// value contains one.
						if(PK_DATA != ""){	PK_DATA = PK_DATA + "|";	}
						PK_DATA = PK_DATA + Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(aAttributeMapping.ColumnName + "=" + rObject);
					}
					inx = inx + 1;
				}
				// PK_DATA stays empty for a row when no mapped column is a primary key column.
				rWxf.PK_DATA = PK_DATA;
				rWxf.Update();
				rQueryRows.MoveNext();
			}
			rQueryRows.Close();
			// Result rows go back on the entity's Wxf, and the entity's own fields are left
			// untouched.
			_Entity.Wxf = rWxf;
			return _Entity;

		}

		/// <summary>
		/// Fetches one record for screen navigation. UDEF_CODE picks the filter and sort so that
		/// the wanted record comes first, and only that first row is copied into the entity.
		/// </summary>
		public UID02812AE Retrieves(XEventArgs objEventArgs, UID02812AE _Entity){
			if (!_DocsPermission.AccessRight("UID02812A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02812A","NotAccessRight", ""));
				return _Entity;
			}

			CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof( MIRHDTMEntity ));
			// Top comes from the caller, but only the first row returned is used below.
			objRetrieveEntity.Top = objEventArgs.Top;
			objCondition       = objRetrieveEntity.NewCondition();

			// Sort direction comes from the ZZOrderByAsc setting. Each case below keeps or flips
			// it so the target row comes first whichever way keys are shown.
			bool OrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");
			switch (objEventArgs.UDEF_CODE){
				case "FIRST":
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
				// LAST reverses the order, so the last record in display order comes first.
				case "LAST":
					objRetrieveEntity.OrderBy("MI_NO", !OrderByAsc);
					break;
				case "NEXT":
					// NEXT starts after P_DATA when it is set, otherwise after MI_NO. For example,
					// ascending with MI_NO M005 and keys M003, M007 and M009 gives MI_NO > M005
					// sorted ascending, so M007 comes back.
					if (_Entity.P_DATA == ""){
						if (OrderByAsc)		objCondition.GreaterThan    ("MI_NO"           , _Entity.MI_NO          );	else
									objCondition.LessThan       ("MI_NO"           , _Entity.MI_NO          );  }
					else{
						if (OrderByAsc)		objCondition.GreaterThan    ("MI_NO"           , _Entity.P_DATA         );	else
									objCondition.LessThan       ("MI_NO"           , _Entity.P_DATA         );  } 
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
				case "PREV":
					// PREV always starts from MI_NO and sorts the other way, so in the same
					// example it returns M003, the nearest lower key.
					if (OrderByAsc)		objCondition.LessThan       ("MI_NO"           , _Entity.MI_NO          );	else
								objCondition.GreaterThan    ("MI_NO"           , _Entity.MI_NO          );
					objRetrieveEntity.OrderBy("MI_NO", !OrderByAsc);
					break;
				// CANCEL applies no filter and returns the first record in display order.
				case "CANCEL":
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
					string ZZ_TEXT = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					string ZZ_EXPRESSION = objEventArgs.Data["LOOKUP_DATA"];
					// A trailing separator is added before splitting. So "A;B" becomes "A;B;" and
					// yields A, B and an empty word, and each gets the same LOOKUP_DATA
					// expression.
					ZZ_TEXT = ZZ_TEXT + ";";
					string[] ZZ_WORDS = ZZ_TEXT.Split(";".ToCharArray());
					for (int ii = 0; ii < ZZ_WORDS.Length; ii++){
						string ZZ_WORD = ZZ_WORDS[ii];
						// When the event data has more than one entry, each word gets its own
						// nested condition under objCondition. Otherwise the expression is added
						// to objCondition directly.
						if (objEventArgs.Data.Count > 1){
							Condition OR_SUB = objCondition.NewCondition();
							OR_SUB.Expression(ZZ_WORD, ZZ_EXPRESSION);
						} else {
							objCondition.Expression(ZZ_WORD, ZZ_EXPRESSION);
						}
					}
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
				// An empty MI_NO leaves the query unfiltered, so the first record in display order
				// is returned.
				case "ACTIVETAB":
					if (_Entity.MI_NO != "")	objCondition.Equals("MI_NO" ,  _Entity.MI_NO);
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
				// Any other code filters and sorts as ACTIVETAB does.
				default:	// New Data
					if (_Entity.MI_NO != "")	objCondition.Equals("MI_NO" ,  _Entity.MI_NO);
					objRetrieveEntity.OrderBy("MI_NO", OrderByAsc);
					break;
			}
			_DataPermission.TABLE_NAME = "MIRHDTM";
			_DataPermission.AccessCondition(objCondition);

			List<MIRHDTMEntity> rMIRHDTMEntitys = Trans.RetrieveEntitys<MIRHDTMEntity>(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME,"...123456...[" + rMIRHDTMEntitys.Count);
			// An empty result is reported per code: NEXT gives DataEOF, PREV DataBOF, and FIRST
			// and LAST DataBlank. CANCEL only marks the entity Verified. LOOKUP, ACTIVETAB and any
			// other code return the entity unchanged.
			if (rMIRHDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT"){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataEOF", "DataEOF"));
				return _Entity;
			} else 
			if (rMIRHDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV"){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataBOF", "DataBOF"));
				return _Entity;
			} else 
			if (rMIRHDTMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataBlank", "DataBlank"));
				return _Entity;
			} else 
			if (rMIRHDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP"){

			} else 
			if (rMIRHDTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB"){

			} else 
			if (rMIRHDTMEntitys.Count == 0){
				if (objEventArgs.UDEF_CODE == "CANCEL")
					_Entity.DATA_STATUS_CODE = "Verified";
			} else 
			{
				// Copies the first row into the entity. Dates become strings through _Convert, and
				// the Z-prefixed audit and security columns map to U-prefixed entity fields.
				MIRHDTMEntity rMIRHDTMEntity = rMIRHDTMEntitys[0];
				ZZTrace.IXLELIN_DEBUG_LOG = true;
				_Entity.MI_NO              = rMIRHDTMEntity.MI_NO;
				_Entity.COMP_CODE          = rMIRHDTMEntity.COMP_CODE;
				_Entity.ODTP_STATUS        = rMIRHDTMEntity.ODTP_STATUS;
				_Entity.TRANS_CODE         = rMIRHDTMEntity.TRANS_CODE;
				_Entity.WH_CODE            = rMIRHDTMEntity.WH_CODE;
				_Entity.TRANS_DATE         = rMIRHDTMEntity.TRANS_DATE;
				_Entity.ODTP_CODE          = rMIRHDTMEntity.ODTP_CODE;
				_Entity.REFX_NO            = rMIRHDTMEntity.REFX_NO;
				_Entity.MI_ODTP_RMKS       = rMIRHDTMEntity.MI_ODTP_RMKS;
				_Entity.UZADD_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZADD_DATE);
				_Entity.UZADD_USER         = rMIRHDTMEntity.ZADD_USER;
				_Entity.UZCHG_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZCHG_DATE);
				_Entity.UZCHG_USER         = rMIRHDTMEntity.ZCHG_USER;
				_Entity.USECURITY_CODE1    = rMIRHDTMEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2    = rMIRHDTMEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3    = rMIRHDTMEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4    = rMIRHDTMEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5    = rMIRHDTMEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6    = rMIRHDTMEntity.ZSECURITY_CODE6;
				_Entity.USECURITY_RIGHT    = rMIRHDTMEntity.ZSECURITY_RIGHT;
				_Entity.DATA_STATUS_CODE   = "Verified";
			}
			return _Entity;
		}

		/// <summary>
		/// Adds a record under a generated key. The add right is checked before anything else runs.
		/// </summary>
		public UID02812AE AddNew(UID02812AE _Entity){
			if (!_DocsPermission.AccessRight("UID02812A", ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02812A", "NotAddnewRight", ""));
				return _Entity;
			}
			// ADDNEW makes Verify skip the existing-record check, which would otherwise throw
			// DataNotFd for a record not yet saved.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0){
				return _Entity;
			}

			// generate key
			ZZHDKeyLib zzKeyLib = new ZZHDKeyLib();
			// The key comes from ZZHDKeyLib for this company, order type and class MI, and it
			// replaces any MI_NO the caller sent.
			zzKeyLib.Trans = Trans;
			zzKeyLib.COMP_CODE       =  _Entity.COMP_CODE;
			zzKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
			zzKeyLib.ODTP_CLASS_CODE = "MI";
			zzKeyLib.Process();
			_Entity.MI_NO = zzKeyLib.ORD_NO;

			MIRHDTMEntity rMIRHDTMEntity = new MIRHDTMEntity();
			// primary key assign here//
			rMIRHDTMEntity.MI_NO = _Entity.MI_NO;
			// If the generated key already exists, DataExist is returned and nothing is written.
			Trans.RetrieveEntity(rMIRHDTMEntity);
			if (rMIRHDTMEntity.Verified){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataExist", _Entity.MI_NO));
				return _Entity;
			}
			rMIRHDTMEntity.ZADD_DATE    = DateTime.Now;
			rMIRHDTMEntity.ZADD_USER    = ZZLOGON_ID;
			_DataPermission.TABLE_NAME = "MIRHDTM";
			// Rights are reloaded after the reset so that ACCESS_AUTH holds MIRHDTM values. The
			// record's six security codes and its right level are stamped from it.
			_DataPermission.DataAccessRight();
			rMIRHDTMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			rMIRHDTMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			rMIRHDTMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			rMIRHDTMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			rMIRHDTMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			rMIRHDTMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			rMIRHDTMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

			// Audit and security values are echoed back to the entity. The ZCHG fields hold
			// whatever a fresh record has, since no change has been made yet.
			_Entity.UZADD_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZADD_DATE);
			_Entity.UZADD_USER         = rMIRHDTMEntity.ZADD_USER;
			_Entity.UZCHG_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZCHG_DATE);
			_Entity.UZCHG_USER         = rMIRHDTMEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1    = rMIRHDTMEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2    = rMIRHDTMEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3    = rMIRHDTMEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4    = rMIRHDTMEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5    = rMIRHDTMEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6    = rMIRHDTMEntity.ZSECURITY_CODE6;
			_Entity.USECURITY_RIGHT    = rMIRHDTMEntity.ZSECURITY_RIGHT;
			rMIRHDTMEntity.MI_NO       = _Entity.MI_NO;
			rMIRHDTMEntity.COMP_CODE   = _Entity.COMP_CODE;
			rMIRHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
			rMIRHDTMEntity.TRANS_CODE  = _Entity.TRANS_CODE;
			rMIRHDTMEntity.WH_CODE     = _Entity.WH_CODE;
			rMIRHDTMEntity.TRANS_DATE  = _Entity.TRANS_DATE;
			rMIRHDTMEntity.ODTP_CODE   = _Entity.ODTP_CODE;
			rMIRHDTMEntity.REFX_NO     = _Entity.REFX_NO;
			rMIRHDTMEntity.MI_ODTP_RMKS= _Entity.MI_ODTP_RMKS;
			// Status is forced to Draft on both the entity and the record, overriding the caller's
			// ODTP_STATUS copied just above.
			_Entity.ODTP_STATUS        = "Draft";
			rMIRHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
			Trans.SaveChanges(rMIRHDTMEntity);
			// Marked Verified only after SaveChanges returns.
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}

		/// <summary>
		/// Rewrites an existing record's editable fields. Unlike AddNew, the caller's ODTP_STATUS
		/// is stored as given, and the record keeps its security codes.
		/// </summary>
		public UID02812AE Update(UID02812AE _Entity){
			if (!_DocsPermission.AccessRight("UID02812A", ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02812A", "NotUpdateRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "UPDATE";
			// ATVT_CODE was just set to UPDATE, so this block always runs. A posted record
			// (ODTP_STATUS C) or a missing one throws before Verify, which then repeats the same
			// check.
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof( MIRHDTMEntity ));
				objCondition    = objRetrieveEntity.NewCondition();
				objCondition.Equals("MI_NO", _Entity.MI_NO);
				EntityObject ENTITY = Trans.RetrieveEntity(objRetrieveEntity);
				if (ENTITY!=null)
				{
					MIRHDTMEntity rMIRHDTMEntity = (MIRHDTMEntity) ENTITY;
					if (rMIRHDTMEntity.ODTP_STATUS == "C")
					{
						throw new LogisticException("MI_NO", "Posted", _Entity.MI_NO);
					}
				} else {
					throw new LogisticException("MI_NO", "DataNotFd", _Entity.MI_NO);
				}
			}
			// An empty MI_NO is recorded but does not stop Verify from running. The Exceptions
			// check after Verify returns before any write.
			if (_Entity.MI_NO == ""){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataMiss", ""));
			}
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0){
				return _Entity;
			}

			this.objRetrieveEntity  = new CriteriaRetrieve( typeof( MIRHDTMEntity ) );
			objCondition               = this.objRetrieveEntity.NewCondition();
			objCondition.Equals("MI_NO", _Entity.MI_NO);
			_DataPermission.TABLE_NAME = "MIRHDTM";
			// The UpdateCondition filter narrows this read. A record it excludes ends as DataNotFd
			// with an empty detail, not as a rights error.
			_DataPermission.UpdateCondition(objCondition);
			EntityObject rEntity = Trans.RetrieveEntity(this.objRetrieveEntity);
			if (rEntity != null){
				MIRHDTMEntity rMIRHDTMEntity = (MIRHDTMEntity) rEntity;
				if (rMIRHDTMEntity.Verified){
					// Only the change audit columns are set here. The ZADD and security columns
					// keep their stored values and are echoed to the entity after saving.
					rMIRHDTMEntity.ZCHG_DATE   = DateTime.Now;
					rMIRHDTMEntity.ZCHG_USER   = ZZLOGON_ID;

					rMIRHDTMEntity.MI_NO       = _Entity.MI_NO;
					rMIRHDTMEntity.COMP_CODE   = _Entity.COMP_CODE;
					rMIRHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
					rMIRHDTMEntity.TRANS_CODE  = _Entity.TRANS_CODE;
					rMIRHDTMEntity.WH_CODE     = _Entity.WH_CODE;
					rMIRHDTMEntity.TRANS_DATE  = _Entity.TRANS_DATE;
					rMIRHDTMEntity.ODTP_CODE   = _Entity.ODTP_CODE;
					rMIRHDTMEntity.REFX_NO     = _Entity.REFX_NO;
					rMIRHDTMEntity.MI_ODTP_RMKS= _Entity.MI_ODTP_RMKS;
					Trans.SaveChanges(rMIRHDTMEntity);
					_Entity.UZADD_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZADD_DATE);
					_Entity.UZADD_USER         = rMIRHDTMEntity.ZADD_USER;
					_Entity.UZCHG_DATE         = _Convert.ToDateTimeString(rMIRHDTMEntity.ZCHG_DATE);
					_Entity.UZCHG_USER         = rMIRHDTMEntity.ZCHG_USER;
					_Entity.USECURITY_CODE1    = rMIRHDTMEntity.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2    = rMIRHDTMEntity.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3    = rMIRHDTMEntity.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4    = rMIRHDTMEntity.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5    = rMIRHDTMEntity.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6    = rMIRHDTMEntity.ZSECURITY_CODE6;
					_Entity.USECURITY_RIGHT    = rMIRHDTMEntity.ZSECURITY_RIGHT;
					_Entity.DATA_STATUS_CODE   = "Verified";
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataNotFd", ""));
				}
			}
			else{
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataNotFd", ""));
			}
			return _Entity;
		}

		/// <summary>
		/// Deletes a header record and then every MIRDTLM row with the same MI_NO.
		/// </summary>
		public UID02812AE Delete(UID02812AE _Entity){
			if (!_DocsPermission.AccessRight("UID02812A", ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02812A", "NotDeleteRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE";
			// Unlike in Update, an empty MI_NO returns at once.
			if (_Entity.MI_NO == ""){
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataMiss", ""));
				return _Entity;
			}

			// ATVT_CODE is DELETE, so this always runs. A posted or missing record throws rather
			// than being added to Exceptions.
			if (_Entity.ATVT_CODE != "ADDNEW")
			{
				CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve( typeof( MIRHDTMEntity ) );
				objCondition    = objRetrieveEntity.NewCondition();
				objCondition.Equals("MI_NO", _Entity.MI_NO);
				EntityObject ENTITY = Trans.RetrieveEntity(objRetrieveEntity);
				if (ENTITY!=null)
				{
					MIRHDTMEntity rMIRHDTMEntity = (MIRHDTMEntity) ENTITY;
					if (rMIRHDTMEntity.ODTP_STATUS == "C")
					{
						throw new LogisticException("MI_NO", "Posted", _Entity.MI_NO);
					}
				} else {
					throw new LogisticException("MI_NO", "DataNotFd", _Entity.MI_NO);
				}
			}
			this.objRetrieveEntity = new CriteriaRetrieve( typeof( MIRHDTMEntity ) );
			objCondition    = this.objRetrieveEntity.NewCondition();
			objCondition.Equals("MI_NO", _Entity.MI_NO);
			_DataPermission.TABLE_NAME = "MIRHDTM";
			// The DeleteCondition filter narrows the read. A record it excludes ends as DataNotFd.
			_DataPermission.DeleteCondition(objCondition);

			EntityObject rEntity = Trans.RetrieveEntity(this.objRetrieveEntity);
			if (rEntity!=null){
				if (rEntity.Verified){
					// The header is deleted first, and then its detail rows are found by the same
					// MI_NO and deleted one by one through the same Trans.
					Trans.DeleteEntity(rEntity);
					CriteriaRetrieve objRetrieveEntitys = new CriteriaRetrieve(typeof( MIRDTLMEntity ));
					objCondition    = objRetrieveEntitys.NewCondition();
					objCondition.Equals("MI_NO", _Entity.MI_NO);
					List<EntityObject> rEntitys = Trans.RetrieveEntitys(objRetrieveEntitys);
					for (int ii=0; ii < rEntitys.Count; ii++) 
					{
						Trans.DeleteEntity(rEntitys[ii]);
					}
				}
				else{
					_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataNotFd", ""));
					return _Entity;
				}
			}
			else{
				_Entity.Exceptions.Add(new LogisticException("MI_NO", "DataNotFd", ""));
			}
			return _Entity;
		}

		/// <summary>
		/// Hook for screen-specific actions. It returns the entity unchanged whatever cMethod
		/// holds.
		/// </summary>
		public UID02812AE UserDefine(XEventArgs cMethod, UID02812AE _Entity){
			return _Entity;
		}

	}
}
