#region AUTO GENERATED
//=======================================================
//                     NOTE TO DEVELOPER
//           Please do not change or add any code
//                     to this file.
//=======================================================
#endregion

using System;using System.Collections;using System.Collections.Generic;using System.Web;using System.Data;using System.Data.Common;using System.Text;using System.IO;using System.Reflection;using System.Xml.Serialization;
using System.Web.UI;using System.Web.UI.WebControls;using System.Xml;using System.Xml.Xsl;using System.ComponentModel;using System.ComponentModel.Design;using System.Drawing;using System.Drawing.Design;
using Dot.StreamObject;
using Ixlelin.Framework.Business;using Ixlelin.Framework.UI;
using Ixlelin.Framework.Expt;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Drives one request for the UID02812A panel. OnInit fills the view from the HttpContext and
	/// copies its database name and status into this action. Process opens a writable
	/// StreamContext, shares it with the manager and runs base.Process inside a try block. Render
	/// writes the view back out. The add, update, default and delete handlers share one pattern:
	/// they call the manager with the view's entity, commit and take the returned entity only when
	/// it has no exceptions, and always copy its Exceptions list to the view.
	/// </summary>
	public class UID02812AUI: BaseAction
	{
        private const string ZFILE_NAME = "UID02812AC";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Kept across calls on this instance. OnRetrieve and OnUserDef both write UDEF_CODE into
        /// it, and the OnRetrieve("NEXT") call inside OnDelete overwrites whatever an earlier call
        /// left there.
        /// </summary>
        XEventArgs _XEventArgs = new XEventArgs();
        private UID02812AM _UID02812AM = new UID02812AM();
        WebLookup objWebLookup = new WebLookup();
        WebOption objWebOption = new WebOption();

        #region R.O.Q (*R = Report ; *Q = Query)

        #endregion

        #region W.V.Z.Y (*W = Website ; *V = Windows ; *Z = Workspace ; *Y = ASPX)
        /// <summary>
        /// Only its VIEW_STATUS is ever set, in the ACTIVETAB branch of OnRetrieve.
        /// </summary>
        private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
        private UID02812AV _UID02812AV = new UID02812AV();
        #endregion

        #region Win Events

        /// <summary>
        /// cDefined_Code picks how the lookup context is prepared. LOOKUP builds the search column
        /// and value, PICKUP reads MI_NO from the event options, and ACTIVETAB restores what an
        /// earlier LOOKUP saved. Any other code, such as "NEXT", goes straight to the manager with
        /// the view's entity unchanged.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code) 
		{
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02812AE nEntity = _UID02812AV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                // An empty ZZWebOption means no column was chosen, so the search falls back to
                // MI_NO in the else branch below.
                if (_UID02812AV.ZZWebOption != "")
                {
                    if (_UID02812AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02812AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02812AV.ZZWebOption;

                        // Saving the lookup value and column under panel "UID02812A" lets a later
                        // ACTIVETAB call restore them with the same keys.
                        _UID02812AV.ZZPanels["UID02812A", "lookup"] = _UID02812AV.ZZLookup;
                        _UID02812AV.ZZPanels["UID02812A", "column"] = _UID02812AV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a semicolon-led list of eight table-qualified mapped columns,
                        // starting ";MIRHDTM.MI_NO;MIRHDTM.COMP_CODE" and ending
                        // ";MIRHDTM.MI_ODTP_RMKS"; TRANS_DATE is not included.
                        String nCOLUMN_NAME = "";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.MI_NO";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.COMP_CODE";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.ODTP_STATUS";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.TRANS_CODE";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.WH_CODE";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.ODTP_CODE";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.REFX_NO";
                        nCOLUMN_NAME = nCOLUMN_NAME + ";MIRHDTM.MI_ODTP_RMKS";
                        
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02812AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = nCOLUMN_NAME;

                        _UID02812AV.ZZPanels["UID02812A", "lookup"] = _UID02812AV.ZZLookup;
                        // The panel store keeps the ZZLOOKUP_ANY_COLUMN marker, not the expanded
                        // list, so an ACTIVETAB restore sets ZZWebOption back to the marker.
                        _UID02812AV.ZZPanels["UID02812A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02812AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "MI_NO";

                    _UID02812AV.ZZPanels["UID02812A", "lookup"] = _UID02812AV.ZZLookup;
                    _UID02812AV.ZZPanels["UID02812A", "column"] = "MI_NO";
                }
            }
            else if(cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into '|'-separated key=value pairs with DecodeBase64 on.
                // Only the MI_NO entry is used, and it overwrites the entity's key before the
                // retrieve.
                Ixlelin.Framework.Util.Spliter objSplitter = new Ixlelin.Framework.Util.Spliter(_UID02812AV.ZZEventOpts);
                objSplitter.Separator = '|';
                objSplitter.Separatorb = '=';
                objSplitter.DecodeBase64 = true;
                objSplitter.Split();
                nEntity.MI_NO = objSplitter["MI_NO"];
            }
            else if(cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup value, column and stage saved under "UID02812A". The
                // "stage", "view_status" and "XMI_NO" keys are read here but written by no method
                // of this class.
                _UID02812AV.ZZLookup = _UID02812AV.ZZPanels["UID02812A", "lookup"];
                _UID02812AV.ZZWebOption = _UID02812AV.ZZPanels["UID02812A", "column"];
                _UID02812AV.ZZEventStage = _UID02812AV.ZZPanels["UID02812A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02812AV.ZZPanels.getVContexts("UID02812A", "view_status");
                nEntity.MI_NO = _UID02812AV.ZZPanels["UID02812A", "XMI_NO"];
            }

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // The same nEntity that the PICKUP and ACTIVETAB branches altered is passed in,
            // together with _XEventArgs carrying the code and any lookup data set above.
            UID02812AE oEntity = _UID02812AM.Retrieves(_XEventArgs, nEntity); 
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            foreach (LogisticException objLE in oEntity.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLE.Name + " - " + objLE.Logistic + " - " + objLE.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, oEntity.MI_NO);
            // Both branches take the result only when DATA_STATUS_CODE is "Verified". Otherwise
            // the view keeps its previous entity and view status codes.
            if(cDefined_Code == "LOOKUP")
            {
                if(oEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02812AV.Entity = oEntity;

                    _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                    _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
                }
            }
            else
            {
                if (oEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02812AV.Entity = oEntity;

                    _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                    _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
                }
            }
            // Runs whether or not the entity was taken, so retrieve errors reach the view even
            // when the record is rejected.
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }
        /// <summary>
        /// Same commit-then-show pattern as OnUpdate, without the debug tracing.
        /// </summary>
        public override void OnDefault()
        {
            UID02812AE oEntity = _UID02812AM.Default(_UID02812AV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                _UID02812AV.Entity = oEntity;

                _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
            }
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }
        /// <summary>
        /// Commits the shared transaction before showing the returned entity. When exceptions come
        /// back, the entity is not taken, no commit is made, and Process later closes Trans.
        /// </summary>
        public override void OnUpdate()
        {
            UID02812AE oEntity = _UID02812AM.Update(_UID02812AV.Entity); 
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            foreach (LogisticException objLE in oEntity.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLE.Name + " - " + objLE.Logistic + " - " + objLE.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                _UID02812AV.Entity = oEntity;

                _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
            }
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }
        /// <summary>
        /// Mirrors OnUpdate, calling AddNew instead of Update.
        /// </summary>
        public override void OnAddNew()
        {
            UID02812AE oEntity = _UID02812AM.AddNew(_UID02812AV.Entity); 
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            foreach (LogisticException objLE in oEntity.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLE.Name + " - " + objLE.Logistic + " - " + objLE.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                _UID02812AV.Entity = oEntity;

                _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
            }
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }
        /// <summary>
        /// After a successful commit, OnRetrieve("NEXT") loads a following record into the view,
        /// and the status codes are then set again. The final assignment replaces the view's
        /// Exceptions with the delete's list, so any exceptions from the NEXT retrieve are
        /// overwritten.
        /// </summary>
        public override void OnDelete()
        {
            UID02812AE oEntity = _UID02812AM.Delete(_UID02812AV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                OnRetrieve("NEXT");

                _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;
            }
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }
        /// <summary>
        /// Sends the action code, the defined code and the view's current status to the manager's
        /// UserDefine. Unlike the add, update, default and delete handlers, no Trans.Commit is
        /// issued here.
        /// </summary>
        public override void OnUserDef(String cAction_Code, String cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            //******* TAG : (SET => [       XEventArgs        ]) ********
            _XEventArgs.STATUS_CODE = _UID02812AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02812A";
            //******* TAGEND : (SET => [       XEventArgs        ]) *****
            UID02812AE oEntity = _UID02812AM.UserDefine(_XEventArgs, _UID02812AV.Entity); 
            if (oEntity.Exceptions.Count == 0)
            {
                _UID02812AV.Entity = oEntity;

                _UID02812AV.ZZVIEW_STATUS_CODE = _UID02812AV.ZZEventStatus;
                _UID02812AV.ZZVIEW_STAGEU_CODE = _UID02812AV.ZZEventStage;

                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02812AV.Exceptions = oEntity.Exceptions;
        }

        /// <summary>
        /// Order matters here. The context must exist and be writable before the manager receives
        /// it, and the manager is initialised with it before base.Process runs. A LogisticException
        /// is added to the view as is; any other exception is wrapped as a "SystemError"
        /// LogisticException carrying its message. Both paths roll back: the first logs a rollback
        /// failure and the second ignores it.
        /// </summary>
        public override void Process()
        {
            try
            {
                // DbName is set in OnInit, so OnInit has to run before Process.
                Trans = new Dot.StreamObject.StreamContext(DbName);
                Trans.Writeable = true;
                _UID02812AM.Trans = Trans;
                _UID02812AM.ZZLiveBlock = _UID02812AV.ZZLiveBlock;
                _UID02812AM.Initialize();
                base.Process();
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (Dot.StreamObject.LogisticException ex)
            {
                _UID02812AV.Exceptions.Add(ex);
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    Trans.RollBack();
                }
                catch (System.Exception ex1)
                {
                    Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ex1);
                }
            }
            catch (System.Exception ex)
            {
                _UID02812AV.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02812A", "SystemError", ex.Message));
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    Trans.RollBack();
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
                // Trans is null here when the StreamContext constructor threw.
                if (Trans != null) Trans.Close();
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Finally");

            }
        }

        #endregion

        #region Web Events
        /// <summary>
        /// The view is initialised from the HttpContext first, because every value copied below,
        /// including the DbName that Process uses, is read from it. setValue is called last, after
        /// those copies.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext) 
		{
            _UID02812AV.OnInit(objHttpContext);

            DbName = _UID02812AV.DbName;

            //******* TAG : (SET => [ Se_QueryString --> (DATABASE / TRANSACTION) ])*********
            DbName = _UID02812AV.DbName;
            //******* TAGEND : (SET => [ Se_QueryString --> (DATABASE / TRANSACTION) ])*****
            ZZEventArgs = _UID02812AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02812AV.ZZVIEW_STATUS_CODE;
            _UID02812AM.ZZLOGON_ID = _UID02812AV.ZZLOGON_ID;
            _UID02812AV.setValue();
		}
		/// <summary>
		/// getValue is called on the view immediately before it renders.
		/// </summary>
		public override void Render(HtmlTextWriter objTextWriter)
		{
            _UID02812AV.getValue();
            _UID02812AV.Render(objTextWriter);
        }
        #endregion
	}
}
