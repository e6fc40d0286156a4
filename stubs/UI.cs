// Stands in for the framework's page pieces (Ixlelin.Framework.UI), written from this project's
// callers: the page driver, request state, panel store, toolbar, form fields, quick search and grid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Data;

namespace Ixlelin.Framework.UI
{
    /// <summary>The page driver: OnInit, Process, Render, in that order, for each request.</summary>
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            objHttpContext.Response.ContentType = "text/html";
            OnInit(objHttpContext);
            Process();
            HtmlTextWriter oWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(oWriter);
            oWriter.Flush();
        }

        /// <summary>Dispatches ZZEventArgs, "ACTION" or "ACTION:CODE".</summary>
        public virtual void Process()
        {
            string cArgs = ZZEventArgs ?? "";
            int iAt = cArgs.IndexOf(':');
            string cAction = iAt < 0 ? cArgs : cArgs.Substring(0, iAt);
            string cCode = iAt < 0 ? "" : cArgs.Substring(iAt + 1);
            switch (cAction)
            {
                case "":
                case "RETRIEVE": OnRetrieve(cCode); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                default: OnUserDef(cAction, cCode); break;
            }
        }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
    }

    /// <summary>The request's state: the posted fields, read back from the hidden inputs that Window writes.</summary>
    public class XStatus : VContexts
    {
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest oRequest = objHttpContext.Request;
            foreach (string cKey in oRequest.QueryString.AllKeys.Concat(oRequest.Form.AllKeys).Where(k => k != null))
            {
                this[cKey] = oRequest[cKey];
            }
        }
    }

    /// <summary>The panel store: values by panel and key, carried as hidden inputs "PNL.panel.key".</summary>
    public class WebPanels : VContexts
    {
        public string this[string cPanel, string cKey]
        {
            get { return this[cPanel + "." + cKey]; }
            set { this[cPanel + "." + cKey] = value; }
        }

        public VContexts getVContexts(string cPanel, string cKey)
        {
            return Parse(this[cPanel, cKey]);
        }

        public void setValue(string cPanel, string cKey, VContexts oValue)
        {
            this[cPanel, cKey] = oValue.ToString();
        }
    }

    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        /// <summary>Reads the panel store back from the request.</summary>
        public void Create()
        {
            Panels = new WebPanels();
            HttpRequest oRequest = HttpContext.Current.Request;
            foreach (string cKey in oRequest.QueryString.AllKeys.Concat(oRequest.Form.AllKeys).Where(k => k != null && k.StartsWith("PNL.")))
            {
                Panels[cKey.Substring(4)] = oRequest[cKey];
            }
        }
    }

    /// <summary>Buttons of table ZZBUTTON for each code of BTNS_CODE (';'-separated).</summary>
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebBTNS BTNS { get; private set; }

        public void Process()
        {
            List<VContexts> oRows = BTNS_CODE.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .SelectMany(c => Trans.Query("SELECT * FROM ZZBUTTON WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", c)).ToList();
            BTNS = oRows.Count == 0 ? null : new WebBTNS { Buttons = oRows, DATA_STATUS_CODE = DATA_STATUS_CODE };
        }
    }

    public class dbToolbar : ZZBTNS
    {
        public WebBTNS XWebBTNS
        {
            get { return BTNS ?? new WebBTNS(); }
        }
    }

    /// <summary>A row of buttons; one that needs a shown record is disabled unless it is "Verified".</summary>
    public class WebBTNS
    {
        internal List<VContexts> Buttons = new List<VContexts>();
        internal string DATA_STATUS_CODE = "";

        internal void Render(StringBuilder oHtml)
        {
            oHtml.Append("<div class=\"toolbar\">");
            foreach (VContexts oButton in Buttons)
            {
                bool bDisabled = oButton["NEED_RECORD"] == "YES" && DATA_STATUS_CODE != "Verified";
                oHtml.Append(Html.Button("ZZEventArgs", oButton["EVENT_ARGS"], "ZZEventStatus=" + oButton["EVENT_STATUS"], oButton["CAPTION"], bDisabled));
            }
            oHtml.Append("</div>");
        }
    }

    internal static class Html
    {
        public static string Attr(string cValue)
        {
            return HttpUtility.HtmlAttributeEncode(cValue ?? "");
        }

        public static string Hidden(string cName, string cValue)
        {
            return "<input type=\"hidden\" name=\"" + Attr(cName) + "\" value=\"" + Attr(cValue) + "\"/>";
        }

        public static string Button(string cName, string cValue, string cQuery, string cCaption, bool bDisabled)
        {
            return "<button type=\"submit\" name=\"" + Attr(cName) + "\" value=\"" + Attr(cValue) + "\""
                + (cQuery == null ? "" : " formaction=\"?" + Attr(cQuery) + "\"")
                + (bDisabled ? " disabled=\"disabled\"" : "") + ">" + HttpUtility.HtmlEncode(cCaption) + "</button>";
        }
    }

    /// <summary>A form field: its caption, posted Name and layout. Window renders it by type.</summary>
    public class AComponent
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string STATUS_CODE { get; set; } = "";
        public string Text { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; } = 1;
        public int ROWSPAN { get; set; } = 1;
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }

        internal virtual string Input(bool bEditable)
        {
            return "<input type=\"" + InputType + "\" name=\"" + Html.Attr(Name) + "\" value=\"" + Html.Attr(Text) + "\""
                + (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (bEditable ? "" : " readonly=\"readonly\"") + "/>";
        }

        internal virtual string InputType
        {
            get { return "text"; }
        }
    }

    /// <summary>A lookup browser: client-side in the framework, kept on its box and not rebuilt.</summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }
    }

    public class WebTextBox : AComponent
    {
        public string OnBlurEvents { get; set; }
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; }
    }

    public class WebDigitBox : WebTextBox { }

    public class WebFloatBox : WebTextBox { }

    public class WebDateBox : WebTextBox
    {
        public string Title { get; set; }

        internal override string InputType
        {
            get { return "date"; }
        }
    }

    public class WebMemoBox : WebTextBox
    {
        internal override string Input(bool bEditable)
        {
            return "<textarea name=\"" + Html.Attr(Name) + "\"" + (bEditable ? "" : " readonly=\"readonly\"") + ">"
                + HttpUtility.HtmlEncode(Text) + "</textarea>";
        }
    }

    public class WebCheckBox : AComponent
    {
        internal override string Input(bool bEditable)
        {
            return "<input type=\"checkbox\" name=\"" + Html.Attr(Name) + "\" value=\"YES\"" + (Text == "YES" ? " checked=\"checked\"" : "")
                + (bEditable ? "" : " disabled=\"disabled\"") + "/>";
        }
    }

    public class WebHideBox : AComponent
    {
        internal override string InputType
        {
            get { return "hidden"; }
        }
    }

    /// <summary>A caption with a shown value (the audit captions); not posted.</summary>
    public class WebCaption : AComponent
    {
        internal override string Input(bool bEditable)
        {
            return "<span id=\"" + Html.Attr(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>";
        }
    }

    /// <summary>The fields of the screen, in Index order, and the audit captions.</summary>
    public class XForm
    {
        internal List<AComponent> Objects = new List<AComponent>();
        internal List<AComponent> AuthObjects = new List<AComponent>();
        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent oComponent)
        {
            Objects.Add(oComponent);
        }

        public void AuthObject(WebCaption oCaption)
        {
            AuthObjects.Add(oCaption);
        }

        public void AddXDepend(List<VContexts> oDepends)
        {
        }

        internal static void Render(StringBuilder oHtml, string cClass, IEnumerable<AComponent> oComponents, string cViewStatus)
        {
            oHtml.Append("<table class=\"" + cClass + "\"><tr>");
            StringBuilder oHidden = new StringBuilder();
            bool bFirst = true;
            foreach (AComponent oComponent in oComponents.OrderBy(c => c.Index))
            {
                if (oComponent.STATUS_CODE == "HIDDEN" || oComponent is WebHideBox)
                {
                    oHidden.Append(Html.Hidden(oComponent.Name, oComponent.Text));
                    continue;
                }
                if (oComponent.NEW_LINE && !bFirst) oHtml.Append("</tr><tr>");
                bFirst = false;
                bool bEditable = oComponent.STATUS_CODE == "" || oComponent.STATUS_CODE.Split(',').Contains(cViewStatus);
                oHtml.Append("<th>" + HttpUtility.HtmlEncode(oComponent.Caption) + (oComponent.Compulsory ? "<span class=\"req\">*</span>" : "")
                    + "</th><td colspan=\"" + oComponent.COLSPAN + "\">" + oComponent.Input(bEditable) + "</td>");
            }
            oHtml.Append("</tr></table>").Append(oHidden);
        }
    }

    /// <summary>The quick-search column choice; HIDDEN posts its first option.</summary>
    public class WebOption
    {
        internal List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public string STATUS_CODE { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }

        public void Add(string cKey, string cCaption)
        {
            Options.Add(new KeyValuePair<string, string>(cKey, cCaption));
        }

        internal string Input()
        {
            if (STATUS_CODE == "HIDDEN") return Html.Hidden(Name, Text != "" ? Text : Options[0].Key);
            return "<select name=\"" + Html.Attr(Name) + "\"><option value=\"\"></option>" + string.Concat(Options.Select(o =>
                "<option value=\"" + Html.Attr(o.Key) + "\"" + (o.Key == Text ? " selected=\"selected\"" : "") + ">"
                + HttpUtility.HtmlEncode(o.Value) + "</option>")) + "</select>";
        }
    }

    /// <summary>The quick-search text; its lookup browser (UGET_CODE) is client-side and not rebuilt.</summary>
    public class WebLookup
    {
        internal const string Name = "Txt_Quick_Lookup";
        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
        public string Text { get; set; } = "";
    }

    /// <summary>The grid: its query's rows, PageSize a page, the row whose PK_DATA is Pointer_Value marked.</summary>
    public class WebCellsPanel
    {
        private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
        private Wxf _Wxf = new Wxf();
        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        /// <summary>The grid's own state (its PAGE), posted back in a hidden input.</summary>
        public VContexts VIEW_STATUS { get; set; } = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            VIEW_STATUS = VContexts.Parse(objHttpContext.Request[Name + ".VIEW_STATUS"]);
            string cPage = objHttpContext.Request[Name + ".PAGE"];
            if (cPage != null) VIEW_STATUS["PAGE"] = cPage;
        }

        /// <summary>An equal match on one column; an empty value adds nothing.</summary>
        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            _Clauses.Add(q => q.AddSimpleWhereClause(cTable + "." + cColumn, cValue));
        }

        public void AddXWhereClause(string cMarker, string cColumns, string cText)
        {
            _Clauses.Add(q => q.AddXWhereClause(cMarker, cColumns, cText));
        }

        public void Process()
        {
            ZZSQLStatement oStatement = new ZZSQLStatement();
            oStatement.Trans = Trans;
            oStatement.UID_CODE = UID_CODE;
            oStatement.ZZLiveBlock = Util.ZZGeneral.XRequest("ZZLiveBlock");
            oStatement.Process(USQL_CODE);
            ZZQLite oQuery = oStatement.oZZQLite;
            _Clauses.ForEach(c => c(oQuery));
            oQuery.Make();
            QueryRows oRows = new QueryRows(Trans);
            oRows.CommandText = oQuery.SQLStatement;
            oRows.Open();
            ZZCOLUMN oColumn = new ZZCOLUMN();
            oColumn.Trans = Trans;
            List<bool> oKeys = oQuery.AttributeMappings.Select(m =>
            {
                oColumn.getDefault(m.TableName, m.ColumnName);
                return oColumn.PK_COLUMN_BIT;
            }).ToList();
            _Wxf.XDeclareStart();
            oQuery.AttributeMappings.ForEach(_Wxf.XDeclare);
            _Wxf.XDeclareFinal();
            for (; !oRows.EOF; oRows.MoveNext())
            {
                _Wxf.AddNew();
                List<string> oPk = new List<string>();
                for (int i = 0; i < oKeys.Count; i++)
                {
                    _Wxf[oQuery.AttributeMappings[i].Name] = oRows[i];
                    if (oKeys[i]) oPk.Add(Util.ZZGeneral.Base64Encoder(oQuery.AttributeMappings[i].ColumnName + "=" + oRows[i]));
                }
                _Wxf.PK_DATA = string.Join("|", oPk);
                _Wxf.Update();
            }
            oRows.Close();
        }

        internal void Render(StringBuilder oHtml, ZZCaptions oCaptions)
        {
            int iPages = Math.Max(1, (_Wxf.Rows.Count + PageSize - 1) / PageSize);
            int iPage = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), iPages);
            VIEW_STATUS["PAGE"] = iPage.ToString();
            oHtml.Append("<table class=\"grid\"><tr><th></th>");
            _Wxf.Columns.ForEach(c => oHtml.Append("<th>" + HttpUtility.HtmlEncode(oCaptions.Caption(UID_CODE, "lbl_" + c.ColumnName)) + "</th>"));
            oHtml.Append("</tr>");
            foreach (VContexts oRow in _Wxf.Rows.Skip((iPage - 1) * PageSize).Take(PageSize))
            {
                oHtml.Append(oRow["PK_DATA"] == Pointer_Value ? "<tr class=\"current\"><td>" : "<tr><td>");
                oHtml.Append(Html.Button("ZZEventArgs", "RETRIEVE:PICKUP", "ZZEventStatus=VIEW&ZZEventOpts=" + HttpUtility.UrlEncode(oRow["PK_DATA"]), ">", false));
                _Wxf.Columns.ForEach(c => oHtml.Append("</td><td>" + HttpUtility.HtmlEncode(oRow[c.Name])));
                oHtml.Append("</td></tr>");
            }
            oHtml.Append("</table>" + Html.Hidden(Name + ".VIEW_STATUS", VIEW_STATUS.ToString()));
            oHtml.Append(Html.Button(Name + ".PAGE", (iPage - 1).ToString(), null, oCaptions.Caption("lbl_ZZPREV_PAGE"), iPage == 1));
            oHtml.Append(" " + iPage + " / " + iPages + " ");
            oHtml.Append(Html.Button(Name + ".PAGE", (iPage + 1).ToString(), null, oCaptions.Caption("lbl_ZZNEXT_PAGE"), iPage == iPages));
        }
    }

    /// <summary>Writes the whole page: form, hidden state, toolbar, quick search, fields, audit captions, grid, exceptions.</summary>
    public class Window
    {
        private static readonly string[] StatusKeys = { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "ZZXUID_CODE", "ZZUSQL_CODE" };
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private List<XForm> _Forms = new List<XForm>();
        private List<WebCellsPanel> _Grids = new List<WebCellsPanel>();
        private WebBTNS _ToolBar = new WebBTNS();
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public List<Business.LogisticException> Exceptions { get; set; }

        public void AddPanels(WebPanels oPanels) { _Panels = oPanels; }
        public void AddLookUp(WebLookup oLookup) { _Lookup = oLookup; }
        public void AddWebForm(XForm oForm) { _Forms.Add(oForm); }
        public void AddWxfPanel(WebCellsPanel oGrid) { _Grids.Add(oGrid); }
        public void AddToolBar(WebBTNS oButtons) { _ToolBar = oButtons; }

        /// <summary>Loads the posted values into the fields and the quick search.</summary>
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest oRequest = objHttpContext.Request;
            foreach (AComponent oComponent in _Forms.SelectMany(f => f.Objects).Where(c => oRequest[c.Name] != null))
            {
                oComponent.Text = oRequest[oComponent.Name];
            }
            if (_Lookup != null)
            {
                _Lookup.Text = oRequest[WebLookup.Name] ?? "";
                _Lookup.XWebOption.Text = oRequest[_Lookup.XWebOption.Name] ?? "";
            }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            ZZCaptions oCaptions = new ZZCaptions();
            oCaptions.DbName = DbName;
            oCaptions.LoadCaption();
            StringBuilder oHtml = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"/><title>" + UID_CODE + "</title><style>tr.current{font-weight:bold}</style></head><body>");
            oHtml.Append("<form method=\"post\" action=\"" + Html.Attr(HttpContext.Current.Request.Path) + "\">");
            foreach (string cKey in StatusKeys) oHtml.Append(Html.Hidden(cKey, WindowsStatus[cKey]));
            oHtml.Append(Html.Hidden("IsPostBack", "1"));
            foreach (KeyValuePair<string, string> oPanel in _Panels) oHtml.Append(Html.Hidden("PNL." + oPanel.Key, oPanel.Value));
            _ToolBar.Render(oHtml);
            if (_Lookup != null)
            {
                oHtml.Append("<div class=\"lookup\">" + _Lookup.XWebOption.Input() + "<input type=\"text\" name=\"" + WebLookup.Name + "\" value=\""
                    + Html.Attr(_Lookup.Text) + "\"/>" + Html.Button("ZZEventArgs", "RETRIEVE:LOOKUP", "ZZEventStatus=VIEW", oCaptions.Caption("lbl_ZZSEARCH"), false) + "</div>");
            }
            foreach (XForm oForm in _Forms)
            {
                XForm.Render(oHtml, "fields", oForm.Objects, VIEW_STATUS_CODE);
                XForm.Render(oHtml, "audit", oForm.AuthObjects, VIEW_STATUS_CODE);
            }
            _Grids.ForEach(g => g.Render(oHtml, oCaptions));
            oHtml.Append("<ul class=\"exceptions\">");
            foreach (Business.LogisticException oException in Exceptions)
            {
                oHtml.Append("<li>" + HttpUtility.HtmlEncode(oException.Name + ": " + oCaptions.Caption(UID_CODE, oException.Logistic) + " " + oException.Refx) + "</li>");
            }
            oHtml.Append("</ul></form></body></html>");
            objTextWriter.Write(oHtml.ToString());
        }
    }
}
