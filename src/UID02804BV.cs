/*
 * Builds, fills and renders a detail entry screen with a paged grid beneath it. OnInit reads the
 * request status bag and session values and creates the shared StreamContext `Trans`. It then
 * configures the fixed input controls, the extra controls described by CDF rows, the audit
 * captions, a quick-search lookup and the grid, and registers all of them on one Window. setValue
 * copies posted control text into the entity, and getValue copies entity values back into the
 * controls. Render builds the toolbar, writes the view codes back to the status bag, filters the
 * grid by the header DO_NO and any lookup text, and writes the window. OnInit has to run first,
 * because Render and the field setup depend on `Trans`, the form and the panels it creates.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    public class UID02804BV
    {
        #region "Member Variables"
      
        /// <summary>
        /// Source tag passed to ZZTrace calls.
        /// </summary>
        private const string ZFILE_NAME = "UID02804BV";
        /// <summary>
        /// Passed to the grid panel as ZZMUKI_EDITION during OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Created in OnInit. It collects every form control, whether added through AddObject or
        /// AuthObject, and is handed to the window as its web form.
        /// </summary>
        private XForm oXForm;
        /// <summary>
        /// Created once from DbName in OnInit. The converter, the permission checker, dbTab, the
        /// window, the lookup, the settings reader, the toolbars and the grid all receive it.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// The initial instance is discarded in OnInit and replaced by the panels dbTab builds. The
        /// two-key indexer is read and written with keys such as ("UID02804B","XDO_DT") and
        /// ("UID02804A","XDO_NO").
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        /// <summary>
        /// Decides in OnInit whether the audit captions are placed on the form, by asking
        /// AccessRight with the screen code, the logon id and "SECURITY_CODE".
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Per-request status bag. OnInit reads event and view values from it, setValue checks its
        /// "IsPostBack" entry, and Render writes the view codes back before handing it to the
        /// window.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Holds the search text. Render uses it with the option's Text to add a where clause to
        /// the grid.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Picks which column or columns the lookup text is matched against. Its Text is a column
        /// key such as "DORDTLM.SO_NO", a ';'-separated list, or "ZZLOOKUP_ANY_COLUMN".
        /// </summary>
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// The grid bound to query code QID02804B. Render filters it by the header DO_NO and
        /// processes it before the window is rendered.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// These audit captions are placed on the form only when the permission check in OnInit
		/// passes, but getValue fills their text either way.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE1 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE2 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE3 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE4 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE5 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_CODE6 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_UZADD_DATE = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_UZADD_USER = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_UZCHG_DATE = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_UZCHG_USER = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USECURITY_RIGHT = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_USTAGE_CODE = new Ixlelin.Framework.UI.WebCaption();
		/// <summary>
		/// Hidden box registered on the form in every case, with STATUS_CODE "HIDDEN".
		/// </summary>
		private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE = new Ixlelin.Framework.UI.WebHideBox();
		/// <summary>
		/// Caption whose text is set to the screen code. It is added through AuthObject outside the
		/// permission check.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objDORDTLM_XUID_CODE = new Ixlelin.Framework.UI.WebCaption();
		/// <summary>
		/// Every control created from a CDF row is kept here as well as on the form, so it stays
		/// reachable after OnInit returns.
		/// </summary>
		private List<AComponent> _ZZCDFComponents = new List<AComponent>();
  
        /// <summary>
        /// Render passes this list object to the window's Exceptions, so entries added to it either
        /// here or through the window appear in both.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        #endregion
        #region "私有变量"
		/// <summary>
		/// Only stored and returned through ATVT_CODE. Nothing in this class reads it.
		/// </summary>
		private string _ATVT_CODE = "";
		/// <summary>
		/// Key used for captions, permission checks, the tab, the form, the toolbars and the grid.
		/// OnInit sets it again to the same value.
		/// </summary>
		private string UID_CODE = "UID02804B";
        private string _DbName = "";
		/// <summary>
		/// Starts as "NONE" and is only exposed through DATA_STATUS_CODE. Render's toolbars read
		/// the entity's DATA_STATUS_CODE instead.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        /// <summary>
        /// Converts between control text and typed entity values in setValue and getValue. OnInit
        /// gives it the live block and `Trans` before any conversion runs.
        /// </summary>
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Replaced in OnInit by a new instance with DbName set, then loaded before any caption is
        /// looked up.
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();

        //实体定义
	
		private UID02804BE _UID02804BEntity=new UID02804BE();
        //字段定义
        private WebTextBox objDORDTLM_DO_NO = new WebTextBox();
		/// <summary>
		/// The browser objects are attached to their text boxes in OnInit, each with its own
		/// UGET_CODE and ACTIVE_FIELD.
		/// </summary>
		private WebBrowser objDORDTLM_DO_NOBrw = new WebBrowser();
		private WebTextBox objDORDTLM_DO_DT = new WebTextBox();
		private WebDigitBox objDORDTLM_SERIAL_NO = new WebDigitBox();
		private WebTextBox objDORDTLM_SO_DT = new WebTextBox();
		private WebBrowser objDORDTLM_SO_DTBrw = new WebBrowser();
		private WebTextBox objDORDTLM_SO_NO = new WebTextBox();
		private WebBrowser objDORDTLM_SO_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_CUS_CODE = new WebTextBox();
		private WebTextBox objVARIABLE_BPN_NAME01 = new WebTextBox();
		private WebTextBox objDORDTLM_ITEM_NO = new WebTextBox();
		private WebBrowser objDORDTLM_ITEM_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_UOM_CODE = new WebTextBox();
		private WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
		/// <summary>
		/// The float box receives Decimal_Point 2 in OnInit, and setValue reads its text through
		/// ToDecimal.
		/// </summary>
		private WebFloatBox objDORDTLM_DO_REQ_QTY = new WebFloatBox();
		private WebDateBox objDORDTLM_DO_REQ_DATE = new WebDateBox();
		private WebMemoBox objDORDTLM_DO_DT_RMKS = new WebMemoBox();
        #endregion

        #region "网页数据双向转换操作"
		/// <summary>
        /// 将网页上提交的值获取到相应的Entity实体类中
        /// </summary>
        public void setValue()
        {
            //实体映射: EntityMaping
            _UID02804BEntity.DO_NO = (_Convert.ToString(objDORDTLM_DO_NO.Text));
			// DO_DT first takes the hidden box text. On a first request, when "IsPostBack" in the
			// status bag is empty, a non-empty request value named lnk_DORDTLM_DO_DT replaces it,
			// so a link carrying lnk_DORDTLM_DO_DT=A gives DO_DT "A" whatever the box held.
			_UID02804BEntity.DO_DT = (_Convert.ToString(objDORDTLM_DO_DT.Text));
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_DORDTLM_DO_DT") != "")
                {
                    _UID02804BEntity.DO_DT = ZZGeneral.XRequest("lnk_DORDTLM_DO_DT");
                }
            }
			// The numeric and date fields go through ToInt, ToDecimal and ToDateTime. How empty or
			// malformed text converts is up to XConvert.
			_UID02804BEntity.SERIAL_NO = (_Convert.ToInt(objDORDTLM_SERIAL_NO.Text));
			_UID02804BEntity.SO_DT = (_Convert.ToString(objDORDTLM_SO_DT.Text));
			_UID02804BEntity.SO_NO = (_Convert.ToString(objDORDTLM_SO_NO.Text));
			// The customer, name, unit and item-name boxes are copied into the entity as well,
			// even though they have no entity binding in the field list of OnInit.
			_UID02804BEntity.CUS_CODE = (_Convert.ToString(objVARIABLE_CUS_CODE.Text));
			_UID02804BEntity.BPN_NAME01 = (_Convert.ToString(objVARIABLE_BPN_NAME01.Text));
			_UID02804BEntity.ITEM_NO = (_Convert.ToString(objDORDTLM_ITEM_NO.Text));
			_UID02804BEntity.ITEM_NAME01 = (_Convert.ToString(objVARIABLE_ITEM_NAME01.Text));
			_UID02804BEntity.UOM_CODE = (_Convert.ToString(objVARIABLE_UOM_CODE.Text));
			_UID02804BEntity.ITEM_NAME02 = (_Convert.ToString(objVARIABLE_ITEM_NAME02.Text));
			_UID02804BEntity.DO_REQ_QTY = (_Convert.ToDecimal(objDORDTLM_DO_REQ_QTY.Text));
			_UID02804BEntity.DO_REQ_DATE = (_Convert.ToDateTime(objDORDTLM_DO_REQ_DATE.Text));
			_UID02804BEntity.DO_DT_RMKS = (_Convert.ToString(objDORDTLM_DO_DT_RMKS.Text));
        }
		/// <summary>
        /// 从Entity实体类将值分发到各网页控件上
        /// </summary>
        public void getValue()
        {
            //实体映射: EntityMaping
            objWebPanels["UID02804B","XDO_DT"] = _Convert.ToString(_UID02804BEntity.DO_DT);
			// Just before this, the entity's DO_DT is also published to the "UID02804B" panel
			// under XDO_DT. Each text control is then filled through _Convert.ToString, so typed
			// values such as SERIAL_NO, DO_REQ_QTY and DO_REQ_DATE are formatted by XConvert.
			objDORDTLM_DO_NO.Text = (_Convert.ToString(_UID02804BEntity.DO_NO));
			objDORDTLM_DO_DT.Text = (_Convert.ToString(_UID02804BEntity.DO_DT));
			objDORDTLM_SERIAL_NO.Text = (_Convert.ToString(_UID02804BEntity.SERIAL_NO));
			objDORDTLM_SO_DT.Text = (_Convert.ToString(_UID02804BEntity.SO_DT));
			objDORDTLM_SO_NO.Text = (_Convert.ToString(_UID02804BEntity.SO_NO));
			objVARIABLE_CUS_CODE.Text = (_Convert.ToString(_UID02804BEntity.CUS_CODE));
			objVARIABLE_BPN_NAME01.Text = (_Convert.ToString(_UID02804BEntity.BPN_NAME01));
			objDORDTLM_ITEM_NO.Text = (_Convert.ToString(_UID02804BEntity.ITEM_NO));
			objVARIABLE_ITEM_NAME01.Text = (_Convert.ToString(_UID02804BEntity.ITEM_NAME01));
			objVARIABLE_UOM_CODE.Text = (_Convert.ToString(_UID02804BEntity.UOM_CODE));
			objVARIABLE_ITEM_NAME02.Text = (_Convert.ToString(_UID02804BEntity.ITEM_NAME02));
			objDORDTLM_DO_REQ_QTY.Text = (_Convert.ToString(_UID02804BEntity.DO_REQ_QTY));
			objDORDTLM_DO_REQ_DATE.Text = (_Convert.ToString(_UID02804BEntity.DO_REQ_DATE));
			objDORDTLM_DO_DT_RMKS.Text = (_Convert.ToString(_UID02804BEntity.DO_DT_RMKS));
			// The audit fields are assigned without conversion. USECURITY_RIGHT goes through
			// ToString because it is not a string.
			objDORDTLM_USECURITY_CODE1.Text = _UID02804BEntity.USECURITY_CODE1;
			objDORDTLM_USECURITY_CODE2.Text = _UID02804BEntity.USECURITY_CODE2;
			objDORDTLM_USECURITY_CODE3.Text = _UID02804BEntity.USECURITY_CODE3;
			objDORDTLM_USECURITY_CODE4.Text = _UID02804BEntity.USECURITY_CODE4;
			objDORDTLM_USECURITY_CODE5.Text = _UID02804BEntity.USECURITY_CODE5;
			objDORDTLM_USECURITY_CODE6.Text = _UID02804BEntity.USECURITY_CODE6;
			objDORDTLM_USECURITY_RIGHT.Text = _UID02804BEntity.USECURITY_RIGHT.ToString();
			objDORDTLM_UZADD_DATE.Text = _UID02804BEntity.UZADD_DATE;
			objDORDTLM_UZADD_USER.Text = _UID02804BEntity.UZADD_USER;
			objDORDTLM_UZCHG_DATE.Text = _UID02804BEntity.UZCHG_DATE;
			objDORDTLM_UZCHG_USER.Text = _UID02804BEntity.UZCHG_USER;
        }
        #endregion
		
        #region" 系统初始化"
        /// <summary>
        /// 初始化系统工作区
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02804B";
            // DbName has to be set before `Trans`, the live management, the captions, the lookup
            // and the grid are set up, since each of them takes it.
            DbName = ZZGeneral.DbName();
            // The status bag is initialised from the HTTP context before any of its entries is
            // read or written below.
            _STATUS_DATA.OnInit(objHttpContext);
			// The screen and query codes are written into the status bag before the window
			// receives it in Render.
			_STATUS_DATA["ZZXUID_CODE"]=UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02804B";
            // Event and view values from the status bag become properties. Render writes both view
            // codes back so the next request reads them again.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // The singleton needs DbName before it is indexed by the live block. LOGON_ID from
            // that block feeds the permission check further down.
            XLiveManagement oLiveManagement = XLiveManagement.getInstance();
            oLiveManagement.DbName = DbName;
            ZZLOGON_ID = oLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // A language in the request status takes priority. The session's LOGON_LANG is used
            // only when the status value is empty.
            if (LOGON_LANG == "")
            {
                LOGON_LANG = oLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;

            _DocsPermission.Trans = Trans;

            // dbTab builds this screen's panels. They replace objWebPanels, so every later indexer
            // read or write, including those in getValue and Render, works on them.
            dbTab oTab = new dbTab();
            oTab.UID_CODE = UID_CODE;
            oTab.Trans = Trans;
            oTab.Create();
            objWebPanels = oTab.Panels;
            // The window receives the panels first and then the shared transaction, the live block
            // and the language.
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            ZZSetting oSetting = new ZZSetting();
            oSetting.Trans = Trans;
            // Captions are loaded here, before any Caption lookup below. Every label, option text
            // and audit caption depends on this load.
            _Captions.LoadCaption();
			// The quick-search option starts in "VIEW" status for both STATUS_CODE and
			// VIEW_STATUS_CODE.
			_WebOption.Name="Txt_Quick_Field";
			

            //指定检索状态
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // The setting defaults to "YES". When it is true, the any-column entry is added as the
            // first option, and both STATUS_CODE and VIEW_STAGEU_CODE of the option become
            // "HIDDEN".
            bool bZZLOOKUP_ANY_COLUMN = oSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (bZZLOOKUP_ANY_COLUMN == true)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
			// The option keys are table.column names. They are the same six columns Render joins
			// into its any-column list.
			_WebOption.Add("DORDTLM.DO_NO",_Captions.Caption(UID_CODE,"lbl_DO_NO"));
			_WebOption.Add("DORDTLM.DO_DT",_Captions.Caption(UID_CODE,"lbl_DO_DT"));
			_WebOption.Add("DORDTLM.SO_DT",_Captions.Caption(UID_CODE,"lbl_SO_DT"));
			_WebOption.Add("DORDTLM.SO_NO",_Captions.Caption(UID_CODE,"lbl_SO_NO"));
			_WebOption.Add("DORDTLM.ITEM_NO",_Captions.Caption(UID_CODE,"lbl_ITEM_NO"));
			_WebOption.Add("DORDTLM.DO_DT_RMKS",_Captions.Caption(UID_CODE,"lbl_DO_DT_RMKS"));

			// The lookup is bound to the option control and registered on the window, which is
			// where its Text is expected to be set.
			_WebLookup.UGET_CODE = "QDD02804B";
			_WebLookup.Trans =Trans;
			_WebLookup.DbName =DbName;
			_WebLookup.XWebOption =_WebOption;
			oWindow.AddLookUp(_WebLookup);
			
			
			
            //载入附加属性和依赖属性
            XOption oXOption = new XOption();
            oXOption.UID_CODE = UID_CODE;
            oXOption.Trans = Trans;
            // The dependency loader is processed only after every control is on the form, and its
            // Depends are then passed to the form.
            XDepend oXDepend = new XDepend();
            oXDepend.UID_CODE = UID_CODE;
            oXDepend.Trans = Trans;

            // The CDF loader is processed later, after the fixed controls, to create the extra
            // controls.
            ZZCDF oXCDF = new ZZCDF();
            oXCDF.UID_CODE = UID_CODE;
            oXCDF.Trans = Trans;

            //表单明细属性定义
            oXForm = new XForm();
            // The form gets the screen code and DbName before any control is added.
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;

			
			
            // Each fixed control follows the same block: Name is the posted field name, then
            // length, decimals, status list, compulsory flag, caption, spans, Index and layout
            // flags. The Index values step by 1000, from 102000 for DO_NO to 118000 for the
            // remarks.
            objDORDTLM_DO_NO.Name = "Txt_DORDTLM_DO_NO";
            objDORDTLM_DO_NO.OnBlurEvents = "";
			objDORDTLM_DO_NO.Length =12;
			objDORDTLM_DO_NO.Height = 0;
			objDORDTLM_DO_NO.Decimal_Point	= 0;
			objDORDTLM_DO_NO.STATUS_CODE = "";
            objDORDTLM_DO_NO.Compulsory = false;
			objDORDTLM_DO_NO.Caption = _Captions.Caption(UID_CODE, "lbl_DO_NO");
			objDORDTLM_DO_NO.COLSPAN = 1;
			objDORDTLM_DO_NO.ROWSPAN = 1;
            objDORDTLM_DO_NO.Index = 102000;
			objDORDTLM_DO_NO.NEW_LINE = true;
			objDORDTLM_DO_NO.NEW_CELL = true;
			objDORDTLM_DO_NO.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_DO_NO);
			// A browser is attached with its own UGET_CODE and ACTIVE_FIELD. The blur handler
			// calls RefreshData with the code, a mode and this control's Name.
			objDORDTLM_DO_NO.Browser = objDORDTLM_DO_NOBrw;
			objDORDTLM_DO_NOBrw.UGET_CODE = "UGET0018A";
			objDORDTLM_DO_NOBrw.Data_Viewer = "";
			objDORDTLM_DO_NOBrw.ACTIVE_FIELD = "DORHDTM.DO_NO";
			objDORDTLM_DO_NO.OnBlurEvents = "RefreshData(\'UGET0018A\',\'XREF\',\'Txt_DORDTLM_DO_NO\');";
			objDORDTLM_DO_NO.OnBlurEvents = "RefreshData(\'UGET0018A\',\'VIEW\',\'Txt_DORDTLM_DO_NO\');";
			objDORDTLM_DO_NO.UGET_CODE = "UGET0018A";
			
            objDORDTLM_DO_DT.Name = "Txt_DORDTLM_DO_DT";
            objDORDTLM_DO_DT.OnBlurEvents = "";
			objDORDTLM_DO_DT.Length =16;
			objDORDTLM_DO_DT.Height = 0;
			objDORDTLM_DO_DT.Decimal_Point	= 0;
			// DO_DT is hidden from the user. It gets its value from the entity in getValue or from
			// the lnk_DORDTLM_DO_DT request value in setValue.
			objDORDTLM_DO_DT.STATUS_CODE = "HIDDEN";
            objDORDTLM_DO_DT.Compulsory = false;
			objDORDTLM_DO_DT.Caption = _Captions.Caption(UID_CODE, "lbl_DO_DT");
			objDORDTLM_DO_DT.COLSPAN = 1;
			objDORDTLM_DO_DT.ROWSPAN = 1;
            objDORDTLM_DO_DT.Index = 103000;
			objDORDTLM_DO_DT.NEW_LINE = true;
			objDORDTLM_DO_DT.NEW_CELL = true;
			objDORDTLM_DO_DT.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_DO_DT);
			
			
            objDORDTLM_SERIAL_NO.Name = "Txt_DORDTLM_SERIAL_NO";
            objDORDTLM_SERIAL_NO.OnBlurEvents = "";
			objDORDTLM_SERIAL_NO.Length =5;
			objDORDTLM_SERIAL_NO.Height = 0;
			objDORDTLM_SERIAL_NO.Decimal_Point	= 0;
			objDORDTLM_SERIAL_NO.STATUS_CODE = "";
            objDORDTLM_SERIAL_NO.Compulsory = false;
			objDORDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SERIAL_NO");
			objDORDTLM_SERIAL_NO.COLSPAN = 1;
			objDORDTLM_SERIAL_NO.ROWSPAN = 1;
            objDORDTLM_SERIAL_NO.Index = 104000;
			objDORDTLM_SERIAL_NO.NEW_LINE = false;
			objDORDTLM_SERIAL_NO.NEW_CELL = true;
			objDORDTLM_SERIAL_NO.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_SERIAL_NO);
			
			
            objDORDTLM_SO_DT.Name = "Txt_DORDTLM_SO_DT";
            objDORDTLM_SO_DT.OnBlurEvents = "";
			objDORDTLM_SO_DT.Length =16;
			objDORDTLM_SO_DT.Height = 0;
			objDORDTLM_SO_DT.Decimal_Point	= 0;
			// STATUS_CODE is a comma-separated list, here "ADDNEW,UPDATE", and the field is
			// compulsory. An empty STATUS_CODE, as on DO_NO, gives no status list.
			objDORDTLM_SO_DT.STATUS_CODE = "ADDNEW,UPDATE";
            objDORDTLM_SO_DT.Compulsory = true;
			objDORDTLM_SO_DT.Caption = _Captions.Caption(UID_CODE, "lbl_SO_DT");
			objDORDTLM_SO_DT.COLSPAN = 1;
			objDORDTLM_SO_DT.ROWSPAN = 1;
            objDORDTLM_SO_DT.Index = 105000;
			objDORDTLM_SO_DT.NEW_LINE = true;
			objDORDTLM_SO_DT.NEW_CELL = true;
			objDORDTLM_SO_DT.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_SO_DT);
			objDORDTLM_SO_DT.Browser = objDORDTLM_SO_DTBrw;
			objDORDTLM_SO_DTBrw.UGET_CODE = "UGET0005A";
			objDORDTLM_SO_DTBrw.Data_Viewer = "";
			objDORDTLM_SO_DTBrw.ACTIVE_FIELD = "SORDTLM.SO_DT";
			objDORDTLM_SO_DT.OnBlurEvents = "RefreshData(\'UGET0005A\',\'XREF\',\'Txt_DORDTLM_SO_DT\');";
			objDORDTLM_SO_DT.OnBlurEvents = "RefreshData(\'UGET0005A\',\'VIEW\',\'Txt_DORDTLM_SO_DT\');";
			objDORDTLM_SO_DT.UGET_CODE = "UGET0005A";
			
            objDORDTLM_SO_NO.Name = "Txt_DORDTLM_SO_NO";
            objDORDTLM_SO_NO.OnBlurEvents = "";
			objDORDTLM_SO_NO.Length =12;
			objDORDTLM_SO_NO.Height = 0;
			objDORDTLM_SO_NO.Decimal_Point	= 0;
			objDORDTLM_SO_NO.STATUS_CODE = "";
            objDORDTLM_SO_NO.Compulsory = false;
			objDORDTLM_SO_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SO_NO");
			objDORDTLM_SO_NO.COLSPAN = 1;
			objDORDTLM_SO_NO.ROWSPAN = 1;
            objDORDTLM_SO_NO.Index = 106000;
			objDORDTLM_SO_NO.NEW_LINE = false;
			objDORDTLM_SO_NO.NEW_CELL = true;
			objDORDTLM_SO_NO.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_SO_NO);
			objDORDTLM_SO_NO.Browser = objDORDTLM_SO_NOBrw;
			objDORDTLM_SO_NOBrw.UGET_CODE = "SO_NO";
			objDORDTLM_SO_NOBrw.Data_Viewer = "";
			objDORDTLM_SO_NOBrw.ACTIVE_FIELD = "SORHDTM.SO_NO";
			objDORDTLM_SO_NO.OnBlurEvents = "RefreshData(\'SO_NO\',\'XREF\',\'Txt_DORDTLM_SO_NO\');";
			objDORDTLM_SO_NO.OnBlurEvents = "RefreshData(\'UGET0016A\',\'VIEW\',\'Txt_DORDTLM_SO_NO\');";
			objDORDTLM_SO_NO.UGET_CODE = "SO_NO";
			
			
            // This field has no browser, only a blur refresh, and its caption comes from the key
            // lbl_BPN_CODE.
            objVARIABLE_CUS_CODE.Name = "Txt_VARIABLE_CUS_CODE";
            objVARIABLE_CUS_CODE.OnBlurEvents = "";
			objVARIABLE_CUS_CODE.Length =8;
			objVARIABLE_CUS_CODE.Height = 0;
			objVARIABLE_CUS_CODE.Decimal_Point	= 0;
			objVARIABLE_CUS_CODE.STATUS_CODE = "";
            objVARIABLE_CUS_CODE.Compulsory = false;
			objVARIABLE_CUS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_CODE");
			objVARIABLE_CUS_CODE.COLSPAN = 1;
			objVARIABLE_CUS_CODE.ROWSPAN = 1;
            objVARIABLE_CUS_CODE.Index = 107000;
			objVARIABLE_CUS_CODE.NEW_LINE = true;
			objVARIABLE_CUS_CODE.NEW_CELL = true;
			objVARIABLE_CUS_CODE.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objVARIABLE_CUS_CODE);
			objVARIABLE_CUS_CODE.OnBlurEvents = "RefreshData(\'UGET0017A\',\'VIEW\',\'Txt_VARIABLE_CUS_CODE\');";
			
			
            objVARIABLE_BPN_NAME01.Name = "Txt_VARIABLE_BPN_NAME01";
            objVARIABLE_BPN_NAME01.OnBlurEvents = "";
			objVARIABLE_BPN_NAME01.Length =40;
			objVARIABLE_BPN_NAME01.Height = 0;
			objVARIABLE_BPN_NAME01.Decimal_Point	= 0;
			objVARIABLE_BPN_NAME01.STATUS_CODE = "";
            objVARIABLE_BPN_NAME01.Compulsory = false;
			objVARIABLE_BPN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_BPN_NAME01");
			// The name fields span four columns. NEW_LINE false keeps each one on the same line as
			// the code field before it.
			objVARIABLE_BPN_NAME01.COLSPAN = 4;
			objVARIABLE_BPN_NAME01.ROWSPAN = 1;
            objVARIABLE_BPN_NAME01.Index = 108000;
			objVARIABLE_BPN_NAME01.NEW_LINE = false;
			objVARIABLE_BPN_NAME01.NEW_CELL = true;
			objVARIABLE_BPN_NAME01.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objVARIABLE_BPN_NAME01);
			
			
            objDORDTLM_ITEM_NO.Name = "Txt_DORDTLM_ITEM_NO";
            objDORDTLM_ITEM_NO.OnBlurEvents = "";
			objDORDTLM_ITEM_NO.Length =18;
			objDORDTLM_ITEM_NO.Height = 0;
			objDORDTLM_ITEM_NO.Decimal_Point	= 0;
			objDORDTLM_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
            // Item number, quantity and required date are the compulsory fixed fields, each
            // restricted to "ADDNEW,UPDATE".
            objDORDTLM_ITEM_NO.Compulsory = true;
			objDORDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
			objDORDTLM_ITEM_NO.COLSPAN = 1;
			objDORDTLM_ITEM_NO.ROWSPAN = 1;
            objDORDTLM_ITEM_NO.Index = 110000;
			objDORDTLM_ITEM_NO.NEW_LINE = true;
			objDORDTLM_ITEM_NO.NEW_CELL = true;
			objDORDTLM_ITEM_NO.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_ITEM_NO);
			objDORDTLM_ITEM_NO.Browser = objDORDTLM_ITEM_NOBrw;
			objDORDTLM_ITEM_NOBrw.UGET_CODE = "BXD20121A";
			objDORDTLM_ITEM_NOBrw.Data_Viewer = "";
			objDORDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objDORDTLM_ITEM_NO.OnBlurEvents = "RefreshData(\'BXD20121A\',\'XREF\',\'Txt_DORDTLM_ITEM_NO\');";
			objDORDTLM_ITEM_NO.OnBlurEvents = "RefreshData(\'BXD20121A\',\'VIEW\',\'Txt_DORDTLM_ITEM_NO\');";
			objDORDTLM_ITEM_NO.UGET_CODE = "BXD20121A";
			
			
            objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
            objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length =40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point	= 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN = 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME01.Index = 111000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			
			
            objVARIABLE_UOM_CODE.Name = "Txt_VARIABLE_UOM_CODE";
            objVARIABLE_UOM_CODE.OnBlurEvents = "";
			objVARIABLE_UOM_CODE.Length =6;
			objVARIABLE_UOM_CODE.Height = 0;
			objVARIABLE_UOM_CODE.Decimal_Point	= 0;
			objVARIABLE_UOM_CODE.STATUS_CODE = "";
            objVARIABLE_UOM_CODE.Compulsory = false;
			objVARIABLE_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
			objVARIABLE_UOM_CODE.COLSPAN = 1;
			objVARIABLE_UOM_CODE.ROWSPAN = 1;
            objVARIABLE_UOM_CODE.Index = 112000;
			objVARIABLE_UOM_CODE.NEW_LINE = true;
			objVARIABLE_UOM_CODE.NEW_CELL = true;
			objVARIABLE_UOM_CODE.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objVARIABLE_UOM_CODE);
			
			
            objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
            objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length =40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point	= 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME02.Index = 113000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			
			
            objDORDTLM_DO_REQ_QTY.Name = "Txt_DORDTLM_DO_REQ_QTY";
            objDORDTLM_DO_REQ_QTY.OnBlurEvents = "";
			objDORDTLM_DO_REQ_QTY.Length =18;
			objDORDTLM_DO_REQ_QTY.Height = 0;
			// Two decimals for the requested quantity. Every other fixed field has Decimal_Point
			// 0.
			objDORDTLM_DO_REQ_QTY.Decimal_Point	= 2;
			objDORDTLM_DO_REQ_QTY.STATUS_CODE = "ADDNEW,UPDATE";
            objDORDTLM_DO_REQ_QTY.Compulsory = true;
			objDORDTLM_DO_REQ_QTY.Caption = _Captions.Caption(UID_CODE, "lbl_DO_REQ_QTY");
			objDORDTLM_DO_REQ_QTY.COLSPAN = 1;
			objDORDTLM_DO_REQ_QTY.ROWSPAN = 1;
            objDORDTLM_DO_REQ_QTY.Index = 114000;
			objDORDTLM_DO_REQ_QTY.NEW_LINE = true;
			objDORDTLM_DO_REQ_QTY.NEW_CELL = true;
			objDORDTLM_DO_REQ_QTY.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_DO_REQ_QTY);
			
			
            objDORDTLM_DO_REQ_DATE.Name = "Txt_DORDTLM_DO_REQ_DATE";
            objDORDTLM_DO_REQ_DATE.OnBlurEvents = "";
			objDORDTLM_DO_REQ_DATE.Length =0;
			objDORDTLM_DO_REQ_DATE.Height = 0;
			objDORDTLM_DO_REQ_DATE.Decimal_Point	= 0;
			objDORDTLM_DO_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objDORDTLM_DO_REQ_DATE.Compulsory = true;
			objDORDTLM_DO_REQ_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_DO_REQ_DATE");
			objDORDTLM_DO_REQ_DATE.COLSPAN = 1;
			objDORDTLM_DO_REQ_DATE.ROWSPAN = 1;
            objDORDTLM_DO_REQ_DATE.Index = 115000;
			objDORDTLM_DO_REQ_DATE.NEW_LINE = false;
			objDORDTLM_DO_REQ_DATE.NEW_CELL = true;
			objDORDTLM_DO_REQ_DATE.LINE_REVEAL = false; //该栏位是否换行
			// The title uses the single-argument Caption overload, so its key is looked up without
			// the screen code.
			objDORDTLM_DO_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objDORDTLM_DO_REQ_DATE);
			
			
            objDORDTLM_DO_DT_RMKS.Name = "Txt_DORDTLM_DO_DT_RMKS";
            objDORDTLM_DO_DT_RMKS.OnBlurEvents = "";
			// The remarks memo is 60 long, spans four columns and starts a new line.
			objDORDTLM_DO_DT_RMKS.Length =60;
			objDORDTLM_DO_DT_RMKS.Height = 0;
			objDORDTLM_DO_DT_RMKS.Decimal_Point	= 0;
			objDORDTLM_DO_DT_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objDORDTLM_DO_DT_RMKS.Compulsory = false;
			objDORDTLM_DO_DT_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_DO_DT_RMKS");
			objDORDTLM_DO_DT_RMKS.COLSPAN =4;
			objDORDTLM_DO_DT_RMKS.ROWSPAN = 1;
            objDORDTLM_DO_DT_RMKS.Index = 118000;
			objDORDTLM_DO_DT_RMKS.NEW_LINE = true;
			objDORDTLM_DO_DT_RMKS.NEW_CELL = true;
			objDORDTLM_DO_DT_RMKS.LINE_REVEAL = false; //该栏位是否换行
			oXForm.AddObject(objDORDTLM_DO_DT_RMKS);
			
			
            //动态变量控件创建
            oXCDF.Process();
            foreach (VContexts zzRow in oXCDF.ZZCDFS)
            {
                AComponent oComponent;
                if (zzRow.getValue("CDF_TP_CODE") =="D")
                {
                    oComponent = new WebDateBox();
                }
               else  if (zzRow.getValue("CDF_TP_CODE") == "L")
                {
                    oComponent = new WebCheckBox();
                }
                else if (zzRow.getValue("CDF_TP_CODE") == "N")
                {
                    oComponent = new WebFloatBox();
                }
                else 
                {
                    oComponent = new WebTextBox();
                }
                oComponent.Name = "Txt_CDF_" + zzRow.getValue("CDF_CODE");
                // Length, decimals and status come straight from the row. Height is fixed at 1,
                // unlike the fixed controls, which use 0.
                oComponent.Length = zzRow.getInteger("CDF_LENGTH");
                oComponent.Height = 1;
                oComponent.Decimal_Point = zzRow.getInteger("DECIMAL_POINT");
                oComponent.STATUS_CODE = zzRow.getValue("STATUS_CODE");
                // A non-nullable column gives a compulsory control. When COLUMN_NULLABLE is true
                // the field is optional.
                oComponent.Compulsory = !zzRow.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is resolved through the caption table. Otherwise the row's
                // CDF_NAME01 text is used as it stands.
                if (zzRow.getValue("LABEL_ID") != "")
                {
                    oComponent.Caption = _Captions.Caption(UID_CODE, zzRow.getValue("LABEL_ID"));
                }
                else
                {
                    oComponent.Caption = zzRow.getValue("CDF_NAME01");
                }
                oComponent.COLSPAN = 1;
                oComponent.ROWSPAN = 1;
                // Index is taken from the row's ORDINAL. For example, an ORDINAL of 105500 lies
                // numerically between SO_DT (105000) and SO_NO (106000).
                oComponent.Index = zzRow.getInteger("ORDINAL");
                oComponent.NEW_LINE = true;
                oComponent.NEW_CELL = true;
                oComponent.LINE_REVEAL = false; //该栏位是否换行
                // The created controls are kept in _ZZCDFComponents as well as on the form, so they
                // can be reached after setup.
                _ZZCDFComponents.Add(oComponent);
                oXForm.AddObject(oComponent);
            }
			
			
			
            // 如果权限允许,显示审核相关数据
                if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE") == true)
                {
                  objDORDTLM_USECURITY_CODE1.NEW_LINE = true;
                  objDORDTLM_USECURITY_CODE1.Name = "Txt_DORDTLM_USECURITY_CODE1";
                  objDORDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE1);

                  objDORDTLM_USECURITY_CODE2.Name = "Txt_DORDTLM_USECURITY_CODE2";
                  objDORDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE2);

                  objDORDTLM_USECURITY_CODE3.NEW_LINE = true;
                  objDORDTLM_USECURITY_CODE3.Name = "Txt_DORDTLM_USECURITY_CODE3";
                  objDORDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE3);

                  objDORDTLM_USECURITY_CODE4.Name = "Txt_DORDTLM_USECURITY_CODE4";
                  objDORDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE4);

                  objDORDTLM_USECURITY_CODE5.NEW_LINE = true;
                  objDORDTLM_USECURITY_CODE5.Name = "Txt_DORDTLM_USECURITY_CODE5";
                  objDORDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE5);

                  objDORDTLM_USECURITY_CODE6.Name = "Txt_DORDTLM_USECURITY_CODE6";
                  objDORDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
                  oXForm.AuthObject(objDORDTLM_USECURITY_CODE6);

                  objDORDTLM_USECURITY_RIGHT.NEW_LINE = true;
                  objDORDTLM_USECURITY_RIGHT.Name = "Txt_DORDTLM_USECURITY_RIGHT";
                  objDORDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
                  oXForm.AuthObject(objDORDTLM_USECURITY_RIGHT);

                  // The stage caption continues the line of USECURITY_RIGHT. Render sets its text
                  // from ZZVIEW_STAGEU_CODE.
                  objDORDTLM_USTAGE_CODE.NEW_LINE = false;
                  objDORDTLM_USTAGE_CODE.Name = "Txt_DORDTLM_USTAGE_CODE";
                  objDORDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
                  oXForm.AuthObject(objDORDTLM_USTAGE_CODE);

                  objDORDTLM_UZADD_DATE.NEW_LINE = true;
                  objDORDTLM_UZADD_DATE.Name = "Txt_DORDTLM_UZADD_DATE";
                  objDORDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
                  oXForm.AuthObject(objDORDTLM_UZADD_DATE);

                  objDORDTLM_UZADD_USER.Name = "Txt_DORDTLM_UZADD_USER";
                  objDORDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
                  oXForm.AuthObject(objDORDTLM_UZADD_USER);

                  objDORDTLM_UZCHG_DATE.NEW_LINE = true;
                  objDORDTLM_UZCHG_DATE.Name = "Txt_DORDTLM_UZCHG_DATE";
                  objDORDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
                  oXForm.AuthObject(objDORDTLM_UZCHG_DATE);

                  objDORDTLM_UZCHG_USER.Name = "Txt_DORDTLM_UZCHG_USER";
                  objDORDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
                  oXForm.AuthObject(objDORDTLM_UZCHG_USER);
                }
			
			// The hidden box's Index of 102002 lies numerically between DO_NO (102000) and DO_DT
			// (103000).
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			
			
			
            objDORDTLM_XUID_CODE.NEW_LINE = true;
            objDORDTLM_XUID_CODE.Name = "Txt_DORDTLM_XUID_CODE";
            objDORDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            // The caption's text is the screen code itself. It is added to the form whatever the
            // permission result.
            objDORDTLM_XUID_CODE.Text = UID_CODE;
            oXForm.AuthObject(objDORDTLM_XUID_CODE);

            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			


            //依赖属性加载
            oXDepend.Process();
            oXForm.AddXDepend(oXDepend.Depends);

            //XRender主工作区加载
            oWindow.AddWebForm(oXForm);


            // The grid gets its edition, name, screen and query codes, a "VIEW" status and 15 rows
            // per page before its own OnInit runs. WxfLook_Up is set after that call.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02804B";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // USQL_CODE was just set to "QID02804B", so this check passes and the grid is added to
            // the window.
            if (_WebCellsPanel.USQL_CODE !="")
            {
              oWindow.AddWxfPanel(_WebCellsPanel);
            }



            // The window is initialised last, after the panels, the lookup, the form and the grid
            // have all been registered on it.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }
        #endregion

        #region" 系统渲染"
        /// <summary>
        /// 系统渲染输出
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
           // The grid's view status and the current stage are published on this screen's panel
           // before the toolbar and grid are built.
           objWebPanels.setValue("UID02804B","view_status",_WebCellsPanel.VIEW_STATUS);
           objWebPanels["UID02804B","stage"] = ZZVIEW_STAGEU_CODE;
			#region "工具条"
			
			// The toolbar buttons depend on the entity's DATA_STATUS_CODE, so the entity should
			// hold the current record before Render is called.
			dbToolbar oTab_ToolBar = new dbToolbar();
            oTab_ToolBar.BTNS_CODE = "BASIC;";
            oTab_ToolBar.UID_CODE = UID_CODE;
            oTab_ToolBar.Trans = Trans;
			oTab_ToolBar.DATA_STATUS_CODE =_UID02804BEntity.DATA_STATUS_CODE;
            oTab_ToolBar.Process();
            objWebBTNS = oTab_ToolBar.XWebBTNS;
			
			ZZBTNS zzbtns = new ZZBTNS(); //以行类全局注册
			zzbtns.BTNS_CODE = "UID02804B_FUNS;Basic_VFS";
            zzbtns.UID_CODE = UID_CODE;
            zzbtns.BTN_CLASS_CODE = "FUNS";
			zzbtns.Trans = Trans;
			zzbtns.DATA_STATUS_CODE =_UID02804BEntity.DATA_STATUS_CODE;
            zzbtns.Process();
           if (zzbtns.BTNS != null)
            {
            }
			
			zzbtns = new ZZBTNS(); //以用户类定制，注册在工具条之后
            zzbtns.BTNS_CODE = "ADVANCE;UID02804B";
            zzbtns.UID_CODE = UID_CODE;
			zzbtns.BTN_CLASS_CODE = "PRINT";
			zzbtns.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			zzbtns.Trans = Trans;
			zzbtns.DATA_STATUS_CODE =_UID02804BEntity.DATA_STATUS_CODE;
            zzbtns.Process();
            if (zzbtns.BTNS != null)
            {
            }
			// The window receives the button set produced by the dbToolbar.
			oWindow.AddToolBar(objWebBTNS);
			#endregion
									// Sets the text of the stage caption that OnInit placed on the
									// form when permission allowed.
									objDORDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // The view codes are written back to the status bag so the next request's OnInit reads
            // them. The window and the grid get the same codes.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The grid receives the entity's PK_DATA as its pointer value.
            _WebCellsPanel.Pointer_Value = _UID02804BEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
              // The grid is limited to rows whose DO_NO equals XDO_NO on the "UID02804A" panel. If
              // that panel entry is not filled, this clause does not match the header's DO_NO.
              _WebCellsPanel.AddSimpleWhereClause("DORDTLM", "DO_NO",objWebPanels["UID02804A", "XDO_NO"]);
                // A lookup filter is added only when both a column choice and search text are
                // present. If either is empty, the grid shows only the DO_NO filter.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Builds the any-column list with a leading ';', giving
                    // ";DORDTLM.DO_NO;DORDTLM.DO_DT;DORDTLM.SO_DT;DORDTLM.SO_NO;DORDTLM.ITEM_NO;DORDTLM.DO_DT_RMKS".
                    string wOption = "";
                    wOption += ";DORDTLM.DO_NO";
										wOption += ";DORDTLM.DO_DT";
										wOption += ";DORDTLM.SO_DT";
										wOption += ";DORDTLM.SO_NO";
										wOption += ";DORDTLM.ITEM_NO";
										wOption += ";DORDTLM.DO_DT_RMKS";

                    ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
                    // There are three cases. Option text containing ';' is passed as a ready
                    // column list in any-column mode. Exactly "ZZLOOKUP_ANY_COLUMN" expands to the
                    // six-column list. Anything else, such as "DORDTLM.SO_NO" with text "S1",
                    // becomes AddXWhereClause("", "DORDTLM.SO_NO", "S1").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", wOption, _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // The grid is processed only after all of its where clauses are added.
            _WebCellsPanel.Process();
            // The window gets the updated status bag, the exception list and an empty template
            // before it writes its output.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02804B";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }
        #endregion

        #region "公共属性 Property"
        /// <summary>
        /// 定义实体属性
        /// </summary>
        public UID02804BE Entity
        {
            // Replacing the entity changes what getValue reads and what Render uses for button
            // status and the grid pointer.
            get { return _UID02804BEntity; }
            set { _UID02804BEntity = value; }
        }
        /// <summary>
        /// Passes through to the lookup control's text. Setting it before Render, together with
        /// ZZWebOption, filters the grid.
        /// </summary>
        public string ZZLookup
        {
            get
            {
                return _WebLookup.Text;
            }
            set
            {
                _WebLookup.Text = value;
            }
        }

        /// <summary>
        /// Passes through to the option control's Text. See the three cases in Render for how the
        /// value is read.
        /// </summary>
        public string ZZWebOption
        {
            get
            {
                return _WebOption.Text;
            }
            set
            {
                _WebOption.Text = value;
            }
        }
        /// <summary>
        /// The grid that Render draws, so a view status restored on ACTIVETAB reaches it.
        /// </summary>
        public WebCellsPanel ZZWxfPanel
        {
            get
            {
                return _WebCellsPanel;
            }
        }
        /// <summary>
        /// OnInit overwrites this with the dbTab panels, so a value set before OnInit is discarded.
        /// </summary>
        public WebPanels ZZPanels
        {
            get
            {
                return objWebPanels;
            }
            set
            {
                objWebPanels = value;
            }
        }

        /// <summary>
        /// OnInit overwrites this from ZZGeneral.DbName(), so an earlier value is not kept.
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
        /// <summary>
        /// OnInit overwrites this from the status bag, then uses it to read LOGON_ID and LOGON_LANG
        /// from live management.
        /// </summary>
        public string ZZLiveBlock
        {
            get
            {
                return _ZZLiveBlock;
            }
            set
            {
                _ZZLiveBlock = value;
            }
        }
        /// <summary>
        /// OnInit sets this from the live block. It is the user id used in the permission check for
        /// the audit captions.
        /// </summary>
        public string ZZLOGON_ID
        {
            get
            {
                return _ZZLOGON_ID;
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
                return _ZZEventOpts;
            }
            set
            {
                _ZZEventOpts = value;
            }
        }
        /// <summary>
        /// Read from the status bag in OnInit and written back in Render. Setting it in between
        /// changes what the window and the grid receive.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get
            {
                return _ZZVIEW_STATUS_CODE;
            }
            set
            {
                _ZZVIEW_STATUS_CODE = value;
            }
        }
        /// <summary>
        /// Also becomes the stage caption's text, the panel "stage" entry, and the VIEW_STAGEU_CODE
        /// of the print buttons.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get
            {
                return _ZZVIEW_STAGEU_CODE;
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
                return _ZZEventStatus;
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
                return _ZZEventStage;
            }
            set
            {
                _ZZEventStage = value;
            }
        }
        public string ZZEventArgs
        {
            get
            {
                return _ZZEventArgs;
            }
            set
            {
                _ZZEventArgs = value;
            }
        }
        public string LOGON_LANG
        {
            get
            {
                return _LOGON_LANG;
            }
            set
            {
                _LOGON_LANG = value;
            }
        }
		/// <summary>
		/// Only stored. No method here reads it.
		/// </summary>
		public string ATVT_CODE
		{
			 get
            {
                return _ATVT_CODE;
            }
            set
            {
                _ATVT_CODE = value;
            }
		}
		 /// <summary>
		 /// Kept apart from the entity's own DATA_STATUS_CODE, which is the value Render's toolbars
		 /// use.
		 /// </summary>
		 public string DATA_STATUS_CODE
		{
			get
            {
                return _DATA_STATUS_CODE;
            }
            set
            {
                _DATA_STATUS_CODE = value;
            }
		}
		#endregion
    }
}
