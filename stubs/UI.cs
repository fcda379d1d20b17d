// Stand-in for the maker's page framework (Ixlelin.Framework.Expt, Ixlelin.Framework.UI), which
// can't be had. Window is a plain renderer, not the maker's: one HTML page with a POST form back to
// the same address. Field dependencies, code browsers and reference refresh (OnBlurEvents) are the
// maker's client side and are not rebuilt: XDepend, XOption and WebBrowser only hold what is set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Expt
{
    public class BaseAction
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public virtual void OnInit(HttpContext context) { }
        public virtual void Render(HtmlTextWriter writer) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        /// <summary>
        /// RETRIEVE:code, DEFAULT, ADDNEW, UPDATE, DELETE, USERDEF:action:code; empty is a first
        /// visit, OnRetrieve("").
        /// </summary>
        public virtual void Process()
        {
            string[] words = (ZZEventArgs ?? "").Split(new[] { ':' }, 3);
            switch (words[0])
            {
                case "": OnRetrieve(""); break;
                case "RETRIEVE": OnRetrieve(words.Length > 1 ? words[1] : ""); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "USERDEF": OnUserDef(words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : ""); break;
            }
        }
    }
}

namespace Ixlelin.Framework.UI
{
    using Ixlelin.Framework.Business;

    /// <summary>The page's status values, posted back as hidden fields.</summary>
    public class XStatus
    {
        internal static readonly string[] Keys = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus",
            "ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void OnInit(HttpContext context)
        {
            foreach (string key in Keys) Values[key] = ZZGeneral.XRequest(context, key);
        }
        public string this[string key]
        {
            get { string value; return Values.TryGetValue(key, out value) ? value : ""; }
            set { Values[key] = value ?? ""; }
        }
    }

    /// <summary>Per-screen saved values, carried from one request to the next in the page.</summary>
    public class WebPanels
    {
        internal Dictionary<string, string> Values = new Dictionary<string, string>();

        public string this[string uidCode, string key]
        {
            get { string value; return Values.TryGetValue(uidCode + "." + key, out value) ? value : ""; }
            set { Values[uidCode + "." + key] = value ?? ""; }
        }
        public void setValue(string uidCode, string key, VContexts value)
        {
            this[uidCode, key] = ZZGeneral.Encode(value.Names.Select(n => new KeyValuePair<string, string>(n, value.getValue(n))));
        }
        public VContexts getVContexts(string uidCode, string key)
        {
            Dictionary<string, string> pairs = ZZGeneral.Decode(this[uidCode, key]);
            return new VContexts(pairs.Keys.ToArray(), pairs.Values.ToArray<object>());
        }
    }

    public class AComponent
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public string OnBlurEvents { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        /// <summary>The view statuses in which the control is editable ("" is VIEW), or HIDDEN.</summary>
        public string STATUS_CODE { get; set; }
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public AComponent() { Name = ""; Text = ""; Caption = ""; STATUS_CODE = ""; }
    }
    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; }
    }
    public class WebDateBox : WebTextBox { public string Title { get; set; } }
    public class WebMemoBox : WebTextBox { }
    public class WebFloatBox : WebTextBox { }
    public class WebCheckBox : AComponent { }
    public class WebCaption : AComponent { }
    public class WebHideBox : AComponent { }

    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }
    }

    public class XDepend : BLogic
    {
        public string UID_CODE { get; set; }
        public List<VContexts> Depends { get; private set; }
        public void Process() { Depends = new List<VContexts>(); }
    }

    public class XOption : BLogic { public string UID_CODE { get; set; } }

    public class XForm
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<AComponent> AuthObjects = new List<AComponent>();
        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent component) { Objects.Add(component); }
        public void AuthObject(AComponent component) { AuthObjects.Add(component); }
        public void AddXDepend(List<VContexts> depends) { }
    }

    /// <summary>A list of value → caption; HIDDEN posts its value, or else its first option.</summary>
    public class WebOption : AComponent
    {
        internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public void Add(string value, string caption) { Options.Add(new KeyValuePair<string, string>(value, caption)); }
    }

    public class WebLookup : BLogic
    {
        public string UGET_CODE { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
        public string Text { get; set; }
        public WebLookup() { Text = ""; }
    }

    /// <summary>The grid: the stored query USQL_CODE with its where clauses, PageSize rows.</summary>
    public class WebCellsPanel : BLogic
    {
        private readonly List<string[]> _Clauses = new List<string[]>();
        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public VContexts VIEW_STATUS { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        /// <summary>The PK_DATA of the row to mark.</summary>
        public string Pointer_Value { get; set; }
        public Wxf Wxf { get; private set; }

        public WebCellsPanel() { VIEW_STATUS = new VContexts(); Wxf = new Wxf(); }
        public void OnInit(HttpContext context) { }
        public void AddXWhereClause(string kind, string column, string text) { _Clauses.Add(new[] { kind, column, text }); }

        public void Process()
        {
            ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, Restrict = PageSize };
            statement.Process(USQL_CODE);
            ZZQLite query = statement.oZZQLite;
            foreach (string[] clause in _Clauses) query.AddXWhereClause(clause[0], clause[1], clause[2]);
            query.Make();
            QueryRows rows = new QueryRows(Trans) { CommandText = query.SQLStatement };
            rows.Open();
            ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
            Wxf = new Wxf();
            query.AttributeMappings.ForEach(Wxf.XDeclare);
            for (; !rows.EOF; rows.MoveNext())
            {
                Wxf.AddNew();
                List<KeyValuePair<string, string>> keys = new List<KeyValuePair<string, string>>();
                for (int inx = 0; inx < query.AttributeMappings.Count; inx++)
                {
                    AttributeMapping mapping = query.AttributeMappings[inx];
                    Wxf[mapping.Name] = rows[inx];
                    column.getDefault(mapping.TableName, mapping.ColumnName);
                    if (column.PK_COLUMN_BIT) keys.Add(new KeyValuePair<string, string>(mapping.ColumnName, Convert.ToString(rows[inx])));
                }
                Wxf.PK_DATA = ZZGeneral.Encode(keys);
                Wxf.Update();
            }
            rows.Close();
        }
    }

    /// <summary>
    /// Button rows (ZZBTNS) of the sets named in BTNS_CODE (';' list) and of BTN_CLASS_CODE, that
    /// need no data status or the one given.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public List<VContexts> BTNS { get; private set; }

        public void Process()
        {
            BTNS = BTNS_CODE.Split(';').Where(c => c != "").SelectMany(code => Trans.Query(
                "SELECT BTN_NAME, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODE FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1"
                + " AND DATA_STATUS_CODE IN ('', @p2) ORDER BY ORDINAL", code, BTN_CLASS_CODE, DATA_STATUS_CODE ?? "")).ToList();
        }
    }

    public class WebBTNS
    {
        internal readonly List<VContexts> Buttons;
        public WebBTNS() : this(new List<VContexts>()) { }
        internal WebBTNS(List<VContexts> buttons) { Buttons = buttons; }
    }

    public class dbToolbar : ZZBTNS
    {
        public dbToolbar() { BTN_CLASS_CODE = "TOOLBAR"; }
        public WebBTNS XWebBTNS { get { return new WebBTNS(BTNS); } }
    }

    /// <summary>The screen's tab panels.</summary>
    public class dbTab : BLogic
    {
        public string UID_CODE { get; set; }
        public WebPanels Panels { get; private set; }
        public void Create() { Panels = new WebPanels(); }
    }

    /// <summary>A plain renderer: one HTML page with a POST form back to the same address.</summary>
    public class Window : BLogic
    {
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup = new WebLookup { XWebOption = new WebOption() };
        private XForm _Form = new XForm();
        private WebCellsPanel _Grid;
        private WebBTNS _ToolBar = new WebBTNS();

        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public List<LogisticException> Exceptions { get; set; }

        public void AddPanels(WebPanels panels) { _Panels = panels; }
        public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
        public void AddWebForm(XForm form) { _Form = form; }
        public void AddWxfPanel(WebCellsPanel grid) { _Grid = grid; }
        public void AddToolBar(WebBTNS toolBar) { _ToolBar = toolBar; }

        /// <summary>Puts the posted values into the form's controls, the lookup and the panels.</summary>
        public void OnInit(HttpContext context)
        {
            foreach (AComponent component in _Form.Objects)
                component.Text = ZZGeneral.XRequest(context, component.Name);
            _Lookup.Text = ZZGeneral.XRequest(context, "ZZLookup");
            _Lookup.XWebOption.Text = ZZGeneral.XRequest(context, _Lookup.XWebOption.Name);
            foreach (KeyValuePair<string, string> pair in ZZGeneral.Decode(ZZGeneral.XRequest(context, "ZZPanels")))
                _Panels.Values[pair.Key] = pair.Value;
        }

        private static string E(string text) { return HttpUtility.HtmlAttributeEncode(text ?? ""); }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + E(name) + "\" value=\"" + E(value) + "\">";
        }

        private static string Button(string caption, string args, string status, string opts, bool clear)
        {
            return "<button type=\"submit\" onclick=\"zz('" + E(args) + "','" + E(status) + "','" + E(opts) + "'," + (clear ? "1" : "0")
                + ")\">" + E(caption) + "</button> ";
        }

        private string Control(AComponent component, string view)
        {
            string name = E(component.Name), text = E(component.Text);
            if (component.STATUS_CODE == "HIDDEN") return Hidden(component.Name, component.Text);
            if (component is WebCaption) return "<span id=\"" + name + "\">" + text + "</span>";
            bool editable = component.STATUS_CODE.Split(',').Contains(view);
            string attributes = " class=\"zf\" name=\"" + name + "\"" + (editable ? "" : " readonly");
            if (component is WebMemoBox) return "<textarea" + attributes + " cols=\"" + component.Length + "\">" + text + "</textarea>";
            if (component is WebCheckBox)
                return "<input type=\"checkbox\"" + attributes + " value=\"YES\"" + (component.Text == "YES" ? " checked" : "")
                    + (editable ? "" : " onclick=\"return false\"") + ">";
            WebDateBox date = component as WebDateBox;
            return "<input type=\"" + (date != null ? "date" : "text") + "\"" + attributes + " value=\"" + text + "\""
                + (date != null ? " title=\"" + E(date.Title) + "\"" : " size=\"" + Math.Max(component.Length, 4) + "\"") + ">";
        }

        private void Fields(StringBuilder html, IEnumerable<AComponent> components, string view)
        {
            html.Append("<table><tr>");
            foreach (AComponent component in components.OrderBy(c => c.Index))
            {
                if (component.STATUS_CODE == "HIDDEN") { html.Append(Control(component, view)); continue; }
                if (component.NEW_LINE) html.Append("</tr><tr>");
                html.Append("<th>" + E(component.Caption) + (component.Compulsory ? " *" : "") + "</th><td colspan=\"" + Math.Max(component.COLSPAN * 2 - 1, 1) + "\">"
                    + Control(component, view) + "</td>");
            }
            html.Append("</tr></table>");
        }

        public void Render(HtmlTextWriter writer)
        {
            string view = string.IsNullOrEmpty(VIEW_STATUS_CODE) ? "VIEW" : VIEW_STATUS_CODE;
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + E(UID_CODE) + "</title>"
                + "<style>.ptr{font-weight:bold;background:#eef}.err{color:#b00}th{text-align:left}</style>"
                + "<script>function zz(a,s,o,c){var f=document.forms[0];if(c)f.querySelectorAll('.zf').forEach(function(e){e.type=='checkbox'?e.checked=false:e.value=''});"
                + "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;}</script></head><body>"
                + "<form method=\"post\"><h1>" + E(UID_CODE) + " (" + E(view) + ")</h1>");
            foreach (KeyValuePair<string, string> pair in WindowsStatus.Values)
            {
                bool blank = pair.Key == "ZZEventArgs" || pair.Key == "ZZEventOpts" || pair.Key == "ZZEventStatus";
                html.Append(Hidden(pair.Key, pair.Key == "IsPostBack" ? "YES" : blank ? "" : pair.Value));
            }
            html.Append(Hidden("ZZPanels", ZZGeneral.Encode(_Panels.Values)));

            html.Append("<div id=\"toolbar\">");
            foreach (VContexts button in _ToolBar.Buttons.Where(b => b.getValue("VIEW_STATUS_CODE") == view))
                html.Append(Button(button.getValue("BTN_NAME"), button.getValue("EVENT_ARGS"), button.getValue("EVENT_STATUS"), "",
                    button.getValue("EVENT_ARGS") == "DEFAULT"));
            html.Append("</div>");

            WebOption option = _Lookup.XWebOption;
            html.Append("<div id=\"lookup\"><input name=\"ZZLookup\" value=\"" + E(_Lookup.Text) + "\"> ");
            if (option.STATUS_CODE == "HIDDEN")
                html.Append(Hidden(option.Name, option.Text != "" ? option.Text : option.Options.Select(o => o.Key).FirstOrDefault()));
            else
            {
                html.Append("<select name=\"" + E(option.Name) + "\"><option value=\"\"></option>");
                foreach (KeyValuePair<string, string> one in option.Options)
                    html.Append("<option value=\"" + E(one.Key) + "\"" + (one.Key == option.Text ? " selected" : "") + ">" + E(one.Value) + "</option>");
                html.Append("</select> ");
            }
            html.Append(Button("Lookup", "RETRIEVE:LOOKUP", "VIEW", "", false) + "</div>");

            Fields(html, _Form.Objects, view);
            Fields(html, _Form.AuthObjects, view);

            if (_Grid != null)
            {
                html.Append("<table id=\"grid\" border=\"1\"><tr><th></th>");
                foreach (AttributeMapping column in _Grid.Wxf.Columns) html.Append("<th>" + E(column.Name) + "</th>");
                html.Append("</tr>");
                foreach (Dictionary<string, object> row in _Grid.Wxf.Rows)
                {
                    string key = Convert.ToString(row["PK_DATA"]);
                    html.Append("<tr" + (key == _Grid.Pointer_Value ? " class=\"ptr\"" : "") + "><td>" + Button("Open", "RETRIEVE:PICKUP", "VIEW", key, false) + "</td>");
                    foreach (AttributeMapping column in _Grid.Wxf.Columns) html.Append("<td>" + E(Convert.ToString(row[column.Name])) + "</td>");
                    html.Append("</tr>");
                }
                html.Append("</table>");
            }

            html.Append("<ul class=\"err\">");
            foreach (LogisticException ex in Exceptions)
                html.Append("<li>" + E(ex.Name) + ": " + E(ex.Logistic) + " " + E(ex.Refx) + "</li>");
            html.Append("</ul></form></body></html>");
            writer.Write(html.ToString());
        }
    }
}
