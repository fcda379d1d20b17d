/*
 * Builds and renders a data-entry page for one MIRHDTM header record, holding a form, a
 * quick-search lookup and a paged grid inside one Window. OnInit reads the saved page state and
 * opens the StreamContext that most helpers share. It then lays out the typed fields, any custom
 * fields returned by ZZCDF and the permission-gated audit captions, and registers everything with
 * oWindow. setValue copies control text into the UID02812AE entity and getValue copies entity
 * values back into the controls. Render relies on what OnInit set up: it builds the toolbars,
 * filters the grid from the lookup, writes the view codes back into the page state and lets the
 * Window write the HTML.
 */
using System;using System.IO;using System.Web.UI;using Dot.StreamObject;using Ixlelin.Framework;using Ixlelin.Framework.UI;using Ixlelin.Framework.Business;using Ixlelin.Framework.Util;using System.Reflection;using System.Data;using System.Data.SqlClient;using System.Data.SqlTypes; using System.Collections;using System.Collections.Generic;using System.Web;using System.Globalization;using System.Threading;using Ixlelin.Entity;using System.Text;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Every field is per instance, so the controls, entity and page state belong to a single
	/// object that OnInit fills before any other method uses them.
	/// </summary>
	public class UID02812AV
	{
		#region  UID02812A_V user define content
		/// <summary>
		/// Passed as the first argument of each ZZTrace call so trace lines from this page carry
		/// this name.
		/// </summary>
		private const string ZFILE_NAME = "UID02812AV";//Trace File Name
		/// <summary>
		/// Handed to _WebCellsPanel.ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Stays null until OnInit creates it. It then receives the typed fields, the custom fields
		/// and the captions before it is added to oWindow.
		/// </summary>
		private XForm oXForm;
		/// <summary>
		/// Created in OnInit from DbName and given to the converter, permissions, panels, lookup,
		/// window and setting helpers. Render passes it again to the toolbar builders and the grid.
		/// </summary>
		private Dot.StreamObject.StreamContext Trans;
		/// <summary>
		/// Replaced in OnInit by the panels built by dbTab. Writes made here before that point stay
		/// in the discarded object.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs   objXEventArgs = new XEventArgs();
		/// <summary>
		/// Its AccessRight answer in OnInit decides whether the security and audit captions are
		/// added to the form.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// String-keyed page state that OnInit reads and Render writes back, carrying the view
		/// status and stage from one request to the next.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// Its Text is the search value. Render filters the grid only when both this and
		/// _WebOption.Text are non-empty.
		/// </summary>
		private WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// Its Text is the chosen search column, a single table.column, a ';'-separated list, or
		/// ZZLOOKUP_ANY_COLUMN.
		/// </summary>
		private WebOption _WebOption = new WebOption();
		/// <summary>
		/// Collects panels, lookup, form, grid and toolbar. Its OnInit runs last in OnInit and its
		/// Render runs last in Render.
		/// </summary>
		private Window oWindow = new Window();

		// ToolBar
		private WebBTNS objWebBTNS = new WebBTNS();


		// WebCellsPanel
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();

		// Security and audit captions
		private WebCaption objMIRHDTM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objMIRHDTM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objMIRHDTM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objMIRHDTM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objMIRHDTM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objMIRHDTM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objMIRHDTM_UZADD_DATE = new WebCaption();
		private WebCaption objMIRHDTM_UZADD_USER = new WebCaption();
		private WebCaption objMIRHDTM_UZCHG_DATE = new WebCaption();
		private WebCaption objMIRHDTM_UZCHG_USER = new WebCaption();
		/// <summary>
		/// getValue fills this caption with ToString, unlike the other audit captions, which take
		/// the entity's string values directly.
		/// </summary>
		private WebCaption objMIRHDTM_USECURITY_RIGHT = new WebCaption();
		/// <summary>
		/// Not filled from the entity. Render sets its text to the current ZZVIEW_STAGEU_CODE.
		/// </summary>
		private WebCaption objMIRHDTM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Added to the form with STATUS_CODE "HIDDEN". No code here sets its text.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Its text is set to UID_CODE in OnInit.
		/// </summary>
		private WebCaption objMIRHDTM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Receives each control that OnInit builds from a ZZCDF row, in row order.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();

		/// <summary>
		/// The same list object is handed to oWindow in Render, so entries added before Render
		/// reach the Window.
		/// </summary>
		public List<Dot.StreamObject.LogisticException> Exceptions = new List<Dot.StreamObject.LogisticException>();

		/// <summary>
		/// Gets ZZLiveBlock and Trans in OnInit, before setValue or getValue use it for
		/// conversions.
		/// </summary>
		private XConvert _Convert = new XConvert();
		/// <summary>
		/// Replaced in OnInit by an instance bound to DbName, then loaded before any caption is
		/// asked for.
		/// </summary>
		private ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// The record that setValue fills and getValue reads. Render reads its DATA_STATUS_CODE and
		/// PK_DATA.
		/// </summary>
		private UID02812AE _UID02812AEntity = new UID02812AE();

		/// <summary>
		/// Copies control text into the entity, converting TRANS_DATE to a date and leaving every
		/// other field a string. It checks _STATUS_DATA, so it should run after OnInit.
		/// </summary>
		public void setValue()
		{
			{
				_UID02812AEntity.MI_NO = _Convert.ToString(objMIRHDTM_MI_NO.Text);
				// An empty IsPostBack marks a first request. Only then can a non-empty
				// lnk_MIRHDTM_MI_NO request value replace the MI_NO taken from the text box; on a
				// postback the box value stands.
				if (_STATUS_DATA["IsPostBack"] == "")
				{
					if (ZZGeneral.XRequest("lnk_MIRHDTM_MI_NO") != "")
					{
						_UID02812AEntity.MI_NO = ZZGeneral.XRequest("lnk_MIRHDTM_MI_NO");
					}
				}
					// These assignments sit outside the IsPostBack test, so they run on every
					// call.
					_UID02812AEntity.COMP_CODE = _Convert.ToString(objMIRHDTM_COMP_CODE.Text);
					_UID02812AEntity.ODTP_STATUS = _Convert.ToString(objMIRHDTM_ODTP_STATUS.Text);
					_UID02812AEntity.TRANS_CODE = _Convert.ToString(objMIRHDTM_TRANS_CODE.Text);
					_UID02812AEntity.WH_CODE = _Convert.ToString(objMIRHDTM_WH_CODE.Text);
					_UID02812AEntity.TRANS_DATE = _Convert.ToDateTime(objMIRHDTM_TRANS_DATE.Text);
					_UID02812AEntity.ODTP_CODE = _Convert.ToString(objMIRHDTM_ODTP_CODE.Text);
					_UID02812AEntity.REFX_NO = _Convert.ToString(objMIRHDTM_REFX_NO.Text);
					_UID02812AEntity.MI_ODTP_RMKS = _Convert.ToString(objMIRHDTM_MI_ODTP_RMKS.Text);
			}
		}

		/// <summary>
		/// Copies entity values into the controls, the reverse of setValue. The security and audit
		/// captions are assigned directly, without _Convert.
		/// </summary>
		public void getValue()
		{
			{
				// Publishes the current MI_NO into objWebPanels under XMI_NO. When called after
				// OnInit, this writes into the panels built by dbTab.
				objWebPanels["UID02812A", "XMI_NO"] = _Convert.ToString(_UID02812AEntity.MI_NO);
				 objMIRHDTM_MI_NO.Text = _Convert.ToString(_UID02812AEntity.MI_NO);
				 objMIRHDTM_COMP_CODE.Text = _Convert.ToString(_UID02812AEntity.COMP_CODE);
				 objMIRHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02812AEntity.ODTP_STATUS);
				 objMIRHDTM_TRANS_CODE.Text = _Convert.ToString(_UID02812AEntity.TRANS_CODE);
				 objMIRHDTM_WH_CODE.Text = _Convert.ToString(_UID02812AEntity.WH_CODE);
				 objMIRHDTM_TRANS_DATE.Text = _Convert.ToString(_UID02812AEntity.TRANS_DATE);
				 objMIRHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02812AEntity.ODTP_CODE);
				 objMIRHDTM_REFX_NO.Text = _Convert.ToString(_UID02812AEntity.REFX_NO);
				 objMIRHDTM_MI_ODTP_RMKS.Text = _Convert.ToString(_UID02812AEntity.MI_ODTP_RMKS);
				objMIRHDTM_USECURITY_CODE1.Text = _UID02812AEntity.USECURITY_CODE1;

				objMIRHDTM_USECURITY_CODE2.Text = _UID02812AEntity.USECURITY_CODE2;

				objMIRHDTM_USECURITY_CODE3.Text = _UID02812AEntity.USECURITY_CODE3;

				objMIRHDTM_USECURITY_CODE4.Text = _UID02812AEntity.USECURITY_CODE4;

				objMIRHDTM_USECURITY_CODE5.Text = _UID02812AEntity.USECURITY_CODE5;

				objMIRHDTM_USECURITY_CODE6.Text = _UID02812AEntity.USECURITY_CODE6;

				// The only audit value that is not assigned as a string.
				objMIRHDTM_USECURITY_RIGHT.Text = _UID02812AEntity.USECURITY_RIGHT.ToString();

				objMIRHDTM_UZADD_DATE.Text = _UID02812AEntity.UZADD_DATE;

				objMIRHDTM_UZADD_USER.Text = _UID02812AEntity.UZADD_USER;

				objMIRHDTM_UZCHG_DATE.Text = _UID02812AEntity.UZCHG_DATE;

				objMIRHDTM_UZCHG_USER.Text = _UID02812AEntity.UZCHG_USER;

			}
		}
		#endregion

		/// <summary>
		/// Builds the whole page. It sets UID_CODE and DbName first because the page state,
		/// StreamContext and every helper below depend on them. It builds all controls before
		/// oWindow.OnInit runs at the end.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{

			UID_CODE = "UID02812A";
			DbName = ZZGeneral.DbName();

			// Must run before the state reads below, which copy the saved event, view and language
			// values into this instance's properties.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			// The same code later becomes the grid's USQL_CODE.
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02812A";

			ZZEventOpts = _STATUS_DATA["ZZEventOpts"] ;
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"]  ;
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"]  ;
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"]  ;
			ZZEventStage = _STATUS_DATA["ZZEventStage"]  ;
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"]  ;
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"]  ;
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"]  ;

			// A new StreamContext is made on each OnInit call and shared with the helpers that
			// follow.
			Trans = new StreamContext(DbName);
		
	
			//--加载当前用户的页面信息
			//--Init Var Api
			//--Start
		ZZTrace.Debug(ZFILE_NAME,"...123456...---"+ZZLiveBlock);
		// The live block named by ZZLiveBlock supplies the logon id. It supplies the language only
		// when the page state held none.
		XLiveManagement LiveManage = XLiveManagement.getInstance();				 
		LiveManage.DbName = DbName;
		ZZLOGON_ID = LiveManage[ZZLiveBlock].getValue("LOGON_ID");
		if (LOGON_LANG == "")
		{
			LOGON_LANG = LiveManage[ZZLiveBlock].getValue("LOGON_LANG");
		}	

		// The converter needs the live block and Trans before setValue or getValue call it.
		_Convert.ZZLiveBlock = ZZLiveBlock;
		_Convert.Trans = Trans;

		_Captions = new ZZCaptions();
		_Captions.DbName = DbName;

		_DocsPermission.Trans = Trans;


		// dbTab.Create builds the panels for UID_CODE. They replace objWebPanels and are given to
		// the window.
		dbTab dbTab = new dbTab();
		dbTab.UID_CODE = UID_CODE;
		dbTab.Trans = Trans;
		dbTab.Create();

		objWebPanels = dbTab.Panels;
		oWindow.AddPanels(objWebPanels);

		oWindow.Trans = Trans;
		oWindow.ZZLiveBlock = ZZLiveBlock;	
		oWindow.LOGON_LANG = LOGON_LANG;

		ZZSetting mySetting = new ZZSetting();
		mySetting.Trans = Trans;
		
		// Captions must be loaded before the many Caption calls below.
		_Captions.LoadCaption();
		
		// The option list starts in VIEW status and holds one entry per searchable column.
		_WebOption.Name = "Txt_Quick_Field";
		_WebOption.STATUS_CODE ="VIEW";
		_WebOption.VIEW_STATUS_CODE ="VIEW";
		bool ZZLOOKUP_ANY_COLUMN = mySetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");

		//Lookup all column
		if (ZZLOOKUP_ANY_COLUMN  == true)
		{
			//Add Search OPTION
			_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
			// When the setting is on, an any-column entry is added ahead of the column entries,
			// and the list's status and stage codes switch to HIDDEN.
			_WebOption.STATUS_CODE = "HIDDEN";
			_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
		}

		// Each option value is a table.column name that Render passes to AddXWhereClause as the
		// column to filter on.
		_WebOption.Add("MIRHDTM.MI_NO", _Captions.Caption(UID_CODE,"lbl_MI_NO"));
		_WebOption.Add("MIRHDTM.COMP_CODE", _Captions.Caption(UID_CODE,"lbl_COMP_CODE"));
		_WebOption.Add("MIRHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS"));
		_WebOption.Add("MIRHDTM.TRANS_CODE", _Captions.Caption(UID_CODE,"lbl_TRANS_CODE"));
		_WebOption.Add("MIRHDTM.WH_CODE", _Captions.Caption(UID_CODE,"lbl_WH_CODE"));
		_WebOption.Add("MIRHDTM.ODTP_CODE", _Captions.Caption(UID_CODE,"lbl_ODTP_CODE"));
		_WebOption.Add("MIRHDTM.REFX_NO", _Captions.Caption(UID_CODE,"lbl_REFX_NO"));
		_WebOption.Add("MIRHDTM.MI_ODTP_RMKS", _Captions.Caption(UID_CODE,"lbl_MI_ODTP_RMKS"));

		// The lookup box is bound to the option list, and the pair is registered with the window.
		_WebLookup.UGET_CODE = "QDD02812A";
		_WebLookup.Trans = Trans;
		_WebLookup.DbName = DbName;
		_WebLookup.XWebOption = _WebOption;
		oWindow.AddLookUp(_WebLookup);
		
		XOption XOption =  new XOption();
		XOption.UID_CODE = UID_CODE;
		XOption.Trans = Trans; 

		//--Dx# Depends
		XDepend XDepend =  new XDepend();
		XDepend.UID_CODE = UID_CODE;
		XDepend.Trans = Trans; 



		//--Session Context
		ZZCDF ZZCDF = new ZZCDF();
		// ZZCDF is processed further down, once the fixed fields are on the form.
		ZZCDF.UID_CODE = UID_CODE;
		ZZCDF.Trans = Trans;

		oXForm = new XForm();
		oXForm.UID_CODE = UID_CODE;
		oXForm.DbName = DbName;
		
		// Data Type Object Section
			objMIRHDTM_MI_NO.Name = "Txt_MIRHDTM_MI_NO";
			// Each fixed field gets a name, length, status list, caption and layout. Index rises
			// by 1000 from 102000. NEW_LINE is true for MI_NO, TRANS_CODE, ODTP_CODE and
			// MI_ODTP_RMKS, so if NEW_LINE starts a row, the eight fields group 3-3-2-1.
			objMIRHDTM_MI_NO.OnBlurEvents = "";
			objMIRHDTM_MI_NO.Length = 12;
			objMIRHDTM_MI_NO.Height = 0;
			objMIRHDTM_MI_NO.Decimal_Point = 0;
			// STATUS_CODE is empty for MI_NO and ODTP_STATUS, "ADDNEW" for COMP_CODE and
			// ODTP_CODE, and "ADDNEW,UPDATE" for the remaining four fields.
			objMIRHDTM_MI_NO.STATUS_CODE = "";
			objMIRHDTM_MI_NO.Compulsory = false;
			objMIRHDTM_MI_NO.Caption = _Captions.Caption(UID_CODE,"lbl_MI_NO"); //Add for MIRHDTM
			objMIRHDTM_MI_NO.COLSPAN = 1;	
			objMIRHDTM_MI_NO.ROWSPAN = 1;
			objMIRHDTM_MI_NO.Index = 102000;
			objMIRHDTM_MI_NO.NEW_LINE = true;
			objMIRHDTM_MI_NO.NEW_CELL = true;
			objMIRHDTM_MI_NO.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_MI_NO);

			objMIRHDTM_COMP_CODE.Name = "Txt_MIRHDTM_COMP_CODE";
			objMIRHDTM_COMP_CODE.OnBlurEvents = "";
			objMIRHDTM_COMP_CODE.Length = 8;
			objMIRHDTM_COMP_CODE.Height = 0;
			objMIRHDTM_COMP_CODE.Decimal_Point = 0;
			objMIRHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
			objMIRHDTM_COMP_CODE.Compulsory = true;
			objMIRHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMP_CODE"); //Add for MIRHDTM
			objMIRHDTM_COMP_CODE.COLSPAN = 1;	
			objMIRHDTM_COMP_CODE.ROWSPAN = 1;
			objMIRHDTM_COMP_CODE.Index = 103000;
			objMIRHDTM_COMP_CODE.NEW_LINE = false;
			objMIRHDTM_COMP_CODE.NEW_CELL = true;
			objMIRHDTM_COMP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_COMP_CODE);
			// A browser is attached, and the empty OnBlurEvents set above is overwritten with a
			// RefreshData call. The browser, the blur call and the field all name the same UGET
			// code, so change them together.
			objMIRHDTM_COMP_CODE.Browser = objMIRHDTM_COMP_CODEBrw;
			objMIRHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
			objMIRHDTM_COMP_CODEBrw.Data_Viewer  = "";
			objMIRHDTM_COMP_CODEBrw.ACTIVE_FIELD  = "ZNCOMPTM.COMP_CODE";
			objMIRHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_MIRHDTM_COMP_CODE');";
			objMIRHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";

			objMIRHDTM_ODTP_STATUS.Name = "Txt_MIRHDTM_ODTP_STATUS";
			objMIRHDTM_ODTP_STATUS.OnBlurEvents = "";
			objMIRHDTM_ODTP_STATUS.Length = 8;
			objMIRHDTM_ODTP_STATUS.Height = 0;
			objMIRHDTM_ODTP_STATUS.Decimal_Point = 0;
			objMIRHDTM_ODTP_STATUS.STATUS_CODE = "";
			objMIRHDTM_ODTP_STATUS.Compulsory = false;
			objMIRHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS"); //Add for MIRHDTM
			objMIRHDTM_ODTP_STATUS.COLSPAN = 1;	
			objMIRHDTM_ODTP_STATUS.ROWSPAN = 1;
			objMIRHDTM_ODTP_STATUS.Index = 104000;
			objMIRHDTM_ODTP_STATUS.NEW_LINE = false;
			objMIRHDTM_ODTP_STATUS.NEW_CELL = true;
			objMIRHDTM_ODTP_STATUS.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_ODTP_STATUS);

			objMIRHDTM_TRANS_CODE.Name = "Txt_MIRHDTM_TRANS_CODE";
			objMIRHDTM_TRANS_CODE.OnBlurEvents = "";
			objMIRHDTM_TRANS_CODE.Length = 8;
			objMIRHDTM_TRANS_CODE.Height = 0;
			objMIRHDTM_TRANS_CODE.Decimal_Point = 0;
			objMIRHDTM_TRANS_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objMIRHDTM_TRANS_CODE.Compulsory = true;
			objMIRHDTM_TRANS_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_CODE"); //Add for MIRHDTM
			objMIRHDTM_TRANS_CODE.COLSPAN = 1;	
			objMIRHDTM_TRANS_CODE.ROWSPAN = 1;
			objMIRHDTM_TRANS_CODE.Index = 105000;
			objMIRHDTM_TRANS_CODE.NEW_LINE = true;
			objMIRHDTM_TRANS_CODE.NEW_CELL = true;
			objMIRHDTM_TRANS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_TRANS_CODE);
			// As with COMP_CODE, UGET0148A appears in the browser, the blur handler and the field,
			// and the browser's active field is TRANCDM.TRANS_CODE.
			objMIRHDTM_TRANS_CODE.Browser = objMIRHDTM_TRANS_CODEBrw;
			objMIRHDTM_TRANS_CODEBrw.UGET_CODE = "UGET0148A";
			objMIRHDTM_TRANS_CODEBrw.Data_Viewer  = "";
			objMIRHDTM_TRANS_CODEBrw.ACTIVE_FIELD  = "TRANCDM.TRANS_CODE";
			objMIRHDTM_TRANS_CODE.OnBlurEvents = "RefreshData('UGET0148A','XREF','Txt_MIRHDTM_TRANS_CODE');";
			objMIRHDTM_TRANS_CODE.UGET_CODE = "UGET0148A";

			objMIRHDTM_WH_CODE.Name = "Txt_MIRHDTM_WH_CODE";
			objMIRHDTM_WH_CODE.OnBlurEvents = "";
			objMIRHDTM_WH_CODE.Length = 8;
			objMIRHDTM_WH_CODE.Height = 0;
			objMIRHDTM_WH_CODE.Decimal_Point = 0;
			objMIRHDTM_WH_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objMIRHDTM_WH_CODE.Compulsory = true;
			objMIRHDTM_WH_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_WH_CODE"); //Add for MIRHDTM
			objMIRHDTM_WH_CODE.COLSPAN = 1;	
			objMIRHDTM_WH_CODE.ROWSPAN = 1;
			objMIRHDTM_WH_CODE.Index = 106000;
			objMIRHDTM_WH_CODE.NEW_LINE = false;
			objMIRHDTM_WH_CODE.NEW_CELL = true;
			objMIRHDTM_WH_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_WH_CODE);
			// The warehouse field follows the same pattern with code WH_CODE and active field
			// WHCDTBM.WH_CODE.
			objMIRHDTM_WH_CODE.Browser = objMIRHDTM_WH_CODEBrw;
			objMIRHDTM_WH_CODEBrw.UGET_CODE = "WH_CODE";
			objMIRHDTM_WH_CODEBrw.Data_Viewer  = "";
			objMIRHDTM_WH_CODEBrw.ACTIVE_FIELD  = "WHCDTBM.WH_CODE";
			objMIRHDTM_WH_CODE.OnBlurEvents = "RefreshData('WH_CODE','XREF','Txt_MIRHDTM_WH_CODE');";
			objMIRHDTM_WH_CODE.UGET_CODE = "WH_CODE";

			objMIRHDTM_TRANS_DATE.Name = "Txt_MIRHDTM_TRANS_DATE";
			objMIRHDTM_TRANS_DATE.OnBlurEvents = "";
			// The date box is the only fixed field with Length 0, and the only one given a Title.
			objMIRHDTM_TRANS_DATE.Length = 0;
			objMIRHDTM_TRANS_DATE.Height = 0;
			objMIRHDTM_TRANS_DATE.Decimal_Point = 0;
			objMIRHDTM_TRANS_DATE.STATUS_CODE = "ADDNEW,UPDATE";
			objMIRHDTM_TRANS_DATE.Compulsory = true;
			objMIRHDTM_TRANS_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_DATE"); //Add for MIRHDTM
			objMIRHDTM_TRANS_DATE.COLSPAN = 1;	
			objMIRHDTM_TRANS_DATE.ROWSPAN = 1;
			objMIRHDTM_TRANS_DATE.Index = 107000;
			objMIRHDTM_TRANS_DATE.NEW_LINE = false;
			objMIRHDTM_TRANS_DATE.NEW_CELL = true;
			objMIRHDTM_TRANS_DATE.LINE_REVEAL = false;
			objMIRHDTM_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objMIRHDTM_TRANS_DATE);

			objMIRHDTM_ODTP_CODE.Name = "Txt_MIRHDTM_ODTP_CODE";
			objMIRHDTM_ODTP_CODE.OnBlurEvents = "";
			objMIRHDTM_ODTP_CODE.Length = 8;
			objMIRHDTM_ODTP_CODE.Height = 0;
			objMIRHDTM_ODTP_CODE.Decimal_Point = 0;
			objMIRHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
			objMIRHDTM_ODTP_CODE.Compulsory = true;
			objMIRHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_CODE"); //Add for MIRHDTM
			objMIRHDTM_ODTP_CODE.COLSPAN = 1;	
			objMIRHDTM_ODTP_CODE.ROWSPAN = 1;
			objMIRHDTM_ODTP_CODE.Index = 108000;
			objMIRHDTM_ODTP_CODE.NEW_LINE = true;
			objMIRHDTM_ODTP_CODE.NEW_CELL = true;
			objMIRHDTM_ODTP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_ODTP_CODE);
			// The ODTP_CODE browser uses UGET0026A against ZUODTPTM.ODTP_CODE, with matching blur
			// and field codes.
			objMIRHDTM_ODTP_CODE.Browser = objMIRHDTM_ODTP_CODEBrw;
			objMIRHDTM_ODTP_CODEBrw.UGET_CODE = "UGET0026A";
			objMIRHDTM_ODTP_CODEBrw.Data_Viewer  = "";
			objMIRHDTM_ODTP_CODEBrw.ACTIVE_FIELD  = "ZUODTPTM.ODTP_CODE";
			objMIRHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('UGET0026A','XREF','Txt_MIRHDTM_ODTP_CODE');";
			objMIRHDTM_ODTP_CODE.UGET_CODE = "UGET0026A";

			objMIRHDTM_REFX_NO.Name = "Txt_MIRHDTM_REFX_NO";
			objMIRHDTM_REFX_NO.OnBlurEvents = "";
			objMIRHDTM_REFX_NO.Length = 15;
			objMIRHDTM_REFX_NO.Height = 0;
			objMIRHDTM_REFX_NO.Decimal_Point = 0;
			objMIRHDTM_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objMIRHDTM_REFX_NO.Compulsory = false;
			objMIRHDTM_REFX_NO.Caption = _Captions.Caption(UID_CODE,"lbl_REFX_NO"); //Add for MIRHDTM
			objMIRHDTM_REFX_NO.COLSPAN = 1;	
			objMIRHDTM_REFX_NO.ROWSPAN = 1;
			objMIRHDTM_REFX_NO.Index = 109000;
			objMIRHDTM_REFX_NO.NEW_LINE = false;
			objMIRHDTM_REFX_NO.NEW_CELL = true;
			objMIRHDTM_REFX_NO.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_REFX_NO);

			objMIRHDTM_MI_ODTP_RMKS.Name = "Txt_MIRHDTM_MI_ODTP_RMKS";
			objMIRHDTM_MI_ODTP_RMKS.OnBlurEvents = "";
			objMIRHDTM_MI_ODTP_RMKS.Length = 80;
			objMIRHDTM_MI_ODTP_RMKS.Height = 0;
			objMIRHDTM_MI_ODTP_RMKS.Decimal_Point = 0;
			objMIRHDTM_MI_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objMIRHDTM_MI_ODTP_RMKS.Compulsory = false;
			objMIRHDTM_MI_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_MI_ODTP_RMKS"); //Add for MIRHDTM
			// The remarks memo spans 4 columns, while every other field spans 1. Its Length of 80
			// is the largest.
			objMIRHDTM_MI_ODTP_RMKS.COLSPAN = 4;	
			objMIRHDTM_MI_ODTP_RMKS.ROWSPAN = 1;
			objMIRHDTM_MI_ODTP_RMKS.Index = 110000;
			objMIRHDTM_MI_ODTP_RMKS.NEW_LINE = true;
			objMIRHDTM_MI_ODTP_RMKS.NEW_CELL = true;
			objMIRHDTM_MI_ODTP_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objMIRHDTM_MI_ODTP_RMKS);

			//--Create Fields For OBJ Context
			ZZCDF.Process();
			// One control per ZZCDF row. CDF_TP_CODE "D", "L" and "N" choose a date, check or
			// float box; any other value, including lower case, gives a text box. For example, a
			// row with CDF_CODE X1, type N and COLUMN_NULLABLE false becomes a compulsory
			// WebFloatBox named Txt_CDF_X1.
			foreach(VContexts ZRow in ZZCDF.ZZCDFS)
			{
				AComponent ZZCDFElect;
				if (ZRow.getValue("CDF_TP_CODE") == "D")
				{
					ZZCDFElect = new WebDateBox();
				}
				else if (ZRow.getValue("CDF_TP_CODE") == "L")
				{
					ZZCDFElect = new WebCheckBox();
				}
				else if (ZRow.getValue("CDF_TP_CODE") == "N")
				{
					ZZCDFElect = new WebFloatBox();					
				}
				else
				{
					ZZCDFElect = new WebTextBox();
				}
				ZZCDFElect.Name = "Txt_CDF_" + ZRow.getValue("CDF_CODE");
				ZZCDFElect.Length = ZRow.getInteger("CDF_LENGTH");
				ZZCDFElect.Height = 1;
				ZZCDFElect.Decimal_Point = ZRow.getInteger("DECIMAL_POINT");
				ZZCDFElect.STATUS_CODE = ZRow.getValue("STATUS_CODE");
				ZZCDFElect.Compulsory = !ZRow.getBoolean("COLUMN_NULLABLE");
				// The caption comes from the label table when LABEL_ID is set. Otherwise it falls
				// back to the row's CDF_NAME01 text.
				if (ZRow.getValue("LABEL_ID") != "")
				{
					ZZCDFElect.Caption = _Captions.Caption(UID_CODE,ZRow.getValue("LABEL_ID"));
				}
				else
				{
					ZZCDFElect.Caption = ZRow.getValue("CDF_NAME01");
				}
				ZZCDFElect.COLSPAN = 1;	
				ZZCDFElect.ROWSPAN = 1;
				// ORDINAL supplies the Index, so custom fields are placed by their own ordinals
				// rather than the 1000-step values of the fixed fields.
				ZZCDFElect.Index = ZRow.getInteger("ORDINAL");
				ZZCDFElect.NEW_LINE = true;
				ZZCDFElect.NEW_CELL = true;
				ZZCDFElect.LINE_REVEAL = false;
				_ZZCDFElect.Add(ZZCDFElect);
				oXForm.AddObject(ZZCDFElect);
			}
		
			/////DEMO START FOR SECURITY TAB  
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID,"SECURITY_CODE"))
			{
				// Reached only when the logon user has SECURITY_CODE access for this page. The
				// captions are added with AuthObject in pairs, each pair starting a new line.
				objMIRHDTM_USECURITY_CODE1.NEW_LINE = true;
				objMIRHDTM_USECURITY_CODE1.Name = "Txt_MIRHDTM_USECURITY_CODE1";
				objMIRHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE1);
				objMIRHDTM_USECURITY_CODE2.Name = "Txt_MIRHDTM_USECURITY_CODE2";
				objMIRHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE2);

				objMIRHDTM_USECURITY_CODE3.NEW_LINE = true;
				objMIRHDTM_USECURITY_CODE3.Name = "Txt_MIRHDTM_USECURITY_CODE3";
				objMIRHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE3);
				objMIRHDTM_USECURITY_CODE4.Name = "Txt_MIRHDTM_USECURITY_CODE4";
				objMIRHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE4);

				objMIRHDTM_USECURITY_CODE5.NEW_LINE = true;
				objMIRHDTM_USECURITY_CODE5.Name = "Txt_MIRHDTM_USECURITY_CODE5";
				objMIRHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE5);
				objMIRHDTM_USECURITY_CODE6.Name = "Txt_MIRHDTM_USECURITY_CODE6";
				objMIRHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objMIRHDTM_USECURITY_CODE6);

				objMIRHDTM_USECURITY_RIGHT.NEW_LINE = true;
				objMIRHDTM_USECURITY_RIGHT.Name = "Txt_MIRHDTM_USECURITY_RIGHT";
				objMIRHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objMIRHDTM_USECURITY_RIGHT);

				objMIRHDTM_USTAGE_CODE.NEW_LINE = false;
				objMIRHDTM_USTAGE_CODE.Name = "Txt_MIRHDTM_USTAGE_CODE";
				objMIRHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objMIRHDTM_USTAGE_CODE);

				objMIRHDTM_UZADD_DATE.NEW_LINE = true;
				objMIRHDTM_UZADD_DATE.Name = "Txt_MIRHDTM_UZADD_DATE";
				objMIRHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objMIRHDTM_UZADD_DATE);
				objMIRHDTM_UZADD_USER.Name = "Txt_MIRHDTM_UZADD_USER";
				objMIRHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objMIRHDTM_UZADD_USER);
				objMIRHDTM_UZCHG_DATE.NEW_LINE = true;
				objMIRHDTM_UZCHG_DATE.Name = "Txt_MIRHDTM_UZCHG_DATE";
				objMIRHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objMIRHDTM_UZCHG_DATE);
				objMIRHDTM_UZCHG_USER.Name = "Txt_MIRHDTM_UZCHG_USER";
				objMIRHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objMIRHDTM_UZCHG_USER);
			}
			///// DEMO END FOR SECURITY TAB  
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			// Always added, whatever the permission result. Index 102002 places it just after
			// MI_NO's 102000.
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);



			// Added through AuthObject outside the permission test, showing UID_CODE as its text.
			objMIRHDTM_XUID_CODE.NEW_LINE = true;
			objMIRHDTM_XUID_CODE.Name = "Txt_MIRHDTM_XUID_CODE";
			objMIRHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objMIRHDTM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objMIRHDTM_XUID_CODE);

		_Captions.Caption(UID_CODE,"lbl_XUID_CODE");

			// Dependencies are attached only after all fields exist. The form then goes into the
			// window.
			XDepend.Process();
			oXForm.AddXDepend(XDepend.Depends);
			oWindow.AddWebForm(oXForm);

		// The grid is configured before its own OnInit call, with 15 rows per page. WxfLook_Up is
		// set after that call.
		_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
		_WebCellsPanel.Name = "Wxf";
		_WebCellsPanel.UID_CODE = UID_CODE;
		_WebCellsPanel.USQL_CODE = "QID02812A";
		_WebCellsPanel.STATUS_CODE = "VIEW";
		_WebCellsPanel.IsRender = true;
		_WebCellsPanel.DbName = DbName;
		_WebCellsPanel.PageSize = 15;
		_WebCellsPanel.OnInit(objHttpContext);
		_WebCellsPanel.WxfLook_Up = true;

		if (_WebCellsPanel.USQL_CODE != "")
		{
			oWindow.AddWxfPanel(_WebCellsPanel);
		}

		oWindow.DbName = DbName;
		// Runs after every panel, lookup, form and grid has been added.
		oWindow.OnInit(objHttpContext);
		}

		/// <summary>
		/// Renders the page. It uses Trans, the panels and the grid that OnInit set up, and the
		/// entity's DATA_STATUS_CODE, so the entity should be loaded first.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter)
		{
			// Publishes the grid's view status and the current stage into the panels before the
			// toolbars are built.
			objWebPanels.setValue("UID02812A","view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02812A","stage"] = ZZVIEW_STAGEU_CODE;

			// BTNS
			dbToolbar dbToolbar = new dbToolbar();
			// The basic toolbar buttons depend on the entity's DATA_STATUS_CODE.
			dbToolbar.BTNS_CODE = "BASIC_POST;";
			dbToolbar.UID_CODE = UID_CODE;
			dbToolbar.Trans = Trans;
			dbToolbar.DATA_STATUS_CODE = _UID02812AEntity.DATA_STATUS_CODE;
			dbToolbar.Process();
			objWebBTNS = dbToolbar.XWebBTNS;


			// FUNS
			ZZBTNS objFUNS = new ZZBTNS();
			// The function buttons are looked up by two codes separated by ';', with button class
			// FUNS.
			objFUNS.BTNS_CODE = "UID02812A_FUNS;Basic_VFS";
			objFUNS.UID_CODE = UID_CODE;
			objFUNS.BTN_CLASS_CODE ="FUNS";
			objFUNS.Trans = Trans;
			objFUNS.DATA_STATUS_CODE = _UID02812AEntity.DATA_STATUS_CODE;
			objFUNS.Process();
			if (objFUNS.BTNS != null)
			{
			}


			// Print
			ZZBTNS objPrint = new ZZBTNS();
			// The print buttons also receive the view stage.
			objPrint.BTNS_CODE = "ADVANCE;UID02812A";
			objPrint.UID_CODE = UID_CODE;
			objPrint.BTN_CLASS_CODE ="PRINT";
			objPrint.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objPrint.Trans = Trans;
			objPrint.DATA_STATUS_CODE = _UID02812AEntity.DATA_STATUS_CODE;
			objPrint.Process();
			if (objPrint.BTNS != null)
			{
			}

			oWindow.AddToolBar(objWebBTNS);

			// The stage caption shows the current stage code.
			objMIRHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

			// Written back so the next request's OnInit reads the same view status and stage.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE  ;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE  ;


			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE ;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs ;
			// Points the grid at the current record's key.
			_WebCellsPanel.Pointer_Value = _UID02812AEntity.PK_DATA;

			if (_WebCellsPanel.USQL_CODE != "")
			{
				// Filters only when both a column choice and a search value are present. A choice
				// containing ';' is passed as a column list. ZZLOOKUP_ANY_COLUMN expands to
				// ZPrimary. Anything else is one column, so option MIRHDTM.WH_CODE with value W1
				// gives AddXWhereClause("", "MIRHDTM.WH_CODE", "W1").
				if ((_WebOption.Text != "") && (_WebLookup.Text != ""))
				{
					string ZPrimary = "";
 					// Builds ";MIRHDTM.MI_NO;...;MIRHDTM.MI_ODTP_RMKS": the eight searchable
 					// columns, each preceded by ';'. Keep this list in step with the options added
 					// in OnInit.
 					ZPrimary +=  ";MIRHDTM.MI_NO"; 					ZPrimary +=  ";MIRHDTM.COMP_CODE"; 					ZPrimary +=  ";MIRHDTM.ODTP_STATUS"; 					ZPrimary +=  ";MIRHDTM.TRANS_CODE"; 					ZPrimary +=  ";MIRHDTM.WH_CODE"; 					ZPrimary +=  ";MIRHDTM.ODTP_CODE"; 					ZPrimary +=  ";MIRHDTM.REFX_NO"; 					ZPrimary +=  ";MIRHDTM.MI_ODTP_RMKS"; 
					ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
					if (_WebOption.Text.IndexOf(";") >=0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
						{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",ZPrimary,_WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
					}
				}
			}
		
			// Runs after the filter and view codes are set, so the grid query sees them.
			_WebCellsPanel.Process();

			// The window receives the updated page state and the shared exception list before
			// rendering.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02812A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}

		#region  UID02812A Properties
		/// <summary>
		/// Setting the entity does not update the controls until getValue is called.
		/// </summary>
		public UID02812AE Entity
		{
			get
			{
				return  _UID02812AEntity;
			}
			set
			{
				_UID02812AEntity = value;
			}
		}

		/// <summary>
		/// Reads and writes the search value that Render uses to filter the grid.
		/// </summary>
		public String ZZLookup
		{
			get
			{
				return (_WebLookup.Text);
			}
			set
			{
				_WebLookup.Text =value;
			}
		}

		/// <summary>
		/// Reads and writes the chosen search column or column list.
		/// </summary>
		public String ZZWebOption
		{
			get
			{
				return  _WebOption.Text;
			}
			set
			{
				_WebOption.Text =value;
			}
		}


		/// <summary>
		/// Anything assigned here before OnInit is replaced by the panels built by dbTab.
		/// </summary>
		public WebPanels ZZPanels
		{
			get
			{
				return (objWebPanels);
			}
			set
			{
				objWebPanels = value;
			}
		}


		
		/// <summary>
		/// The typed controls that OnInit configures and that setValue and getValue read and write.
		/// </summary>
		private WebTextBox objMIRHDTM_MI_NO = new WebTextBox();
		private WebTextBox objMIRHDTM_COMP_CODE = new WebTextBox();
		/// <summary>
		/// Each WebBrowser is attached to the text box named just above it.
		/// </summary>
		private WebBrowser objMIRHDTM_COMP_CODEBrw = new WebBrowser();
		private WebTextBox objMIRHDTM_ODTP_STATUS = new WebTextBox();
		private WebTextBox objMIRHDTM_TRANS_CODE = new WebTextBox();
		private WebBrowser objMIRHDTM_TRANS_CODEBrw = new WebBrowser();
		private WebTextBox objMIRHDTM_WH_CODE = new WebTextBox();
		private WebBrowser objMIRHDTM_WH_CODEBrw = new WebBrowser();
		private WebDateBox objMIRHDTM_TRANS_DATE = new WebDateBox();
		private WebTextBox objMIRHDTM_ODTP_CODE = new WebTextBox();
		private WebBrowser objMIRHDTM_ODTP_CODEBrw = new WebBrowser();
		private WebTextBox objMIRHDTM_REFX_NO = new WebTextBox();
		private WebMemoBox objMIRHDTM_MI_ODTP_RMKS = new WebMemoBox();

		private string _DbName = "";
		private string _ATVT_CODE=""	;
		/// <summary>
		/// OnInit sets this again to the same code before anything uses it.
		/// </summary>
		private string UID_CODE = "UID02812A";
		/// <summary>
		/// Render takes its toolbar status from the entity's DATA_STATUS_CODE, not from this field.
		/// </summary>
		private string _DATA_STATUS_CODE ="NONE";

		private string _LOGON_LANG =""	;
		
		private string _ZZLiveBlock =""	;
 
		private string _ZZEventOpts =""	;
 
		private string _ZZVIEW_STATUS_CODE =""	;
 
		private string _ZZVIEW_STAGEU_CODE =""	;
 
		private string _ZZEventStatus =""	;
 
		private string _ZZEventStage =""	;
 
		private string _ZZEventArgs =""	;

		/// <summary>
		/// Filled from page state in OnInit. It is the key into the live session data and is passed
		/// to the converter and window.
		/// </summary>
		public string ZZLiveBlock
		{
			get
			{
				return  _ZZLiveBlock;
			}
			set
			{
				_ZZLiveBlock = value;
			}
		}

		private string _ZZLOGON_ID ="" ;
		/// <summary>
		/// Taken from the live block in OnInit and used for the SECURITY_CODE access check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get
			{
				return  _ZZLOGON_ID;
			}
			set
			{
				_ZZLOGON_ID = value;
			}
		}
		public string ZZEventOpts
		{
			get
			{
				return  _ZZEventOpts;
			}
			set
			{
				_ZZEventOpts = value;
			}
		}

		/// <summary>
		/// Read from page state in OnInit and written back in Render.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			get
			{
				return  _ZZVIEW_STATUS_CODE;
			}
			set
			{
				_ZZVIEW_STATUS_CODE = value;
			}
		}

		/// <summary>
		/// Carries the stage shown in the stage caption and sent to the toolbars, grid and window.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			get
			{
				return  _ZZVIEW_STAGEU_CODE;
			}
			set
			{
				_ZZVIEW_STAGEU_CODE = value;
			}
		}
		public string ZZEventStatus
		{
			get
			{
				return  _ZZEventStatus;
			}
			set
			{
				_ZZEventStatus = value;
			}
		}
		public string ZZEventStage
		{
			get
			{
				return  _ZZEventStage;
			}
			set
			{
				_ZZEventStage = value;
			}
		}

		/// <summary>
		/// Passed to the grid in Render.
		/// </summary>
		public string ZZEventArgs
		{
			get
			{
				return  _ZZEventArgs;
			}
			set
			{
				_ZZEventArgs = value;
			}
		}
		/// <summary>
		/// OnInit takes it from page state, or from the live block when the state value is empty.
		/// </summary>
		public string LOGON_LANG
		{
			get
			{
				return  _LOGON_LANG;
			}
			set
			{
				_LOGON_LANG = value;
			}
		}
		public string ATVT_CODE
		{
			get
			{
				return  _ATVT_CODE;
			}
			set
			{
				_ATVT_CODE = value;
			}
		}
		
		public string DATA_STATUS_CODE
		{
			get
			{
				return  _DATA_STATUS_CODE;
			}
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName(), so a value set earlier is not kept.
		/// </summary>
		public string DbName
		{
			get
			{
				return _DbName;
			}
			set
			{
				_DbName = value;
			}
		}
		
		
		#endregion
	}
}
