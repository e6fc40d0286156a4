/*
 * Runs one web panel that reads and maintains DORDTLM detail rows. The panel class moves data
 * between a view object and a model object. On each request, OnInit loads state from the HTTP
 * context, and Process opens a writable StreamContext and hands it to the model. base.Process then
 * runs, and every On* handler sends the view's entity to the model, takes the entity the model
 * returns, and publishes that entity's Exceptions to the view. Lookup text, chosen column and view
 * status are kept in ZZPanels slots under "UID02804B", so returning to the tab can restore them.
 * The DO_NO key is always read from the "UID02804A" slot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;

using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Data;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each handler follows one pattern: call the model with the view's entity, commit only when
    /// the returned entity has no exceptions, then copy the event status and stage into the view.
    /// The view's Exceptions are replaced either way.
    /// </summary>
    public class UID02804BUI : BaseAction
    {
        /// <summary>
        /// Tag passed to every ZZTrace call, so this panel's trace lines can be picked out.
        /// </summary>
        private const string ZFILE_NAME = "UID02804BC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// One instance per panel object, filled again by OnRetrieve and OnUserDef. Keys written
        /// into Data stay in the instance for any later call on the same object.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        /// <summary>
        /// Model that does the data work. Its Trans and ZZLiveBlock are set in Process before
        /// Initialize, so it needs Process to have run first.
        /// </summary>
        private UID02804BM _UID02804BM = new UID02804BM();

        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();

        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
        /// <summary>
        /// View state holder: the current Entity, the Exceptions shown to the user, the ZZPanels
        /// store and the event status and stage codes.
        /// </summary>
        private UID02804BV _UID02804BV = new UID02804BV();

        #region Override Methods

        /// <summary>
        /// cDefined_Code decides how the search key is built. LOOKUP passes free-text search data,
        /// PICKUP decodes a picked row's key, and ACTIVETAB restores saved panel state. Any other
        /// code, such as "NEXT" from OnDelete, goes straight to the retrieve with the current
        /// entity. The view adopts the result only when it comes back "Verified".
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            // UID02804BE is a class, so oSource is the view's own entity, not a copy. Keys
            // assigned to it below change _UID02804BV.Entity even when the retrieve is not
            // adopted.
            UID02804BE oSource = _UID02804BV.Entity;

            if (cDefined_Code == "LOOKUP")
            {
                // An empty ZZWebOption means the user picked no column, and the search falls back
                // to DO_DT in the else branch.
                if (_UID02804BV.ZZWebOption != "")
                {
                    // ZZLOOKUP_ANY_COLUMN is a sentinel that expands into a list of several
                    // columns. Any other value is passed through as a single column name.
                    if (_UID02804BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02804BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02804BV.ZZWebOption;

                        // The lookup text and column are saved per panel so that a later ACTIVETAB
                        // call can put them back into the view.
                        _UID02804BV.ZZPanels["UID02804B", "lookup"] = _UID02804BV.ZZLookup;
                        _UID02804BV.ZZPanels["UID02804B", "column"] = _UID02804BV.ZZWebOption;
                    }
                    else
                    {
                        // The list is built with a leading separator, giving
                        // ";DORDTLM.DO_NO;DORDTLM.DO_DT;DORDTLM.SO_DT;DORDTLM.SO_NO;DORDTLM.ITEM_NO;DORDTLM.DO_DT_RMKS",
                        // six columns in all.
                        string cColumnName = "";
                        cColumnName += ";" + "DORDTLM.DO_NO";
                        cColumnName += ";" + "DORDTLM.DO_DT";
                        cColumnName += ";" + "DORDTLM.SO_DT";
                        cColumnName += ";" + "DORDTLM.SO_NO";
                        cColumnName += ";" + "DORDTLM.ITEM_NO";
                        cColumnName += ";" + "DORDTLM.DO_DT_RMKS";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02804BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cColumnName;

                        _UID02804BV.ZZPanels["UID02804B", "lookup"] = _UID02804BV.ZZLookup;
                        // The sentinel is stored instead of the expanded list. Restoring it
                        // through ACTIVETAB therefore brings back ZZLOOKUP_ANY_COLUMN, and the
                        // next LOOKUP rebuilds the list.
                        _UID02804BV.ZZPanels["UID02804B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    // With no column chosen, the search runs on DO_DT alone.
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02804BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "DO_DT";

                    _UID02804BV.ZZPanels["UID02804B", "lookup"] = _UID02804BV.ZZLookup;
                    // The column slot keeps the DO_DT column that was searched, which ACTIVETAB
                    // restores into ZZWebOption.
                    _UID02804BV.ZZPanels["UID02804B", "column"] = "DO_DT";
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts holds pairs such as "DO_DT=<value>" separated by '|', each pair
                // Base64-encoded whole. This matches the format PK_DATA produces, so a picked
                // row's key is read back the same way it was written.
                Spliter oEventOpts = new Spliter(_UID02804BV.ZZEventOpts);
                oEventOpts.Separator = '|';
                oEventOpts.Separatorb = '=';
                oEventOpts.DecodeBase64 = true;
                oEventOpts.Split();

                // Only the DO_DT pair is read from the picked options. DO_NO is set after the
                // branches from the UID02804A slot, not from the pick.
                oSource.DO_DT = oEventOpts["DO_DT"];
            }
			else if (cDefined_Code == "ACTIVETAB")
			{
				// ACTIVETAB reads back the lookup text, column, stage and view status saved in
				// this panel's ZZPanels slots. The panel then shows the state it had before the
				// tab was left.
				_UID02804BV.ZZLookup = _UID02804BV.ZZPanels["UID02804B", "lookup"];
				_UID02804BV.ZZWebOption = _UID02804BV.ZZPanels["UID02804B", "column"];
				_UID02804BV.ZZEventStage = _UID02804BV.ZZPanels["UID02804B", "stage"];
				_UID02804BV.ZZWxfPanel.VIEW_STATUS = _UID02804BV.ZZPanels.getVContexts("UID02804B", "view_status");

				oSource.DO_NO = _UID02804BV.ZZPanels["UID02804A", "XDO_NO"];
			}
            // This runs for every code, so each retrieve is scoped to the XDO_NO held by panel
            // UID02804A. A DO_NO already in the entity is overwritten.
            oSource.DO_NO = _UID02804BV.ZZPanels["UID02804A", "XDO_NO"];               

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");

            // The model gets the shared _XEventArgs, which carries UDEF_CODE and, after a LOOKUP,
            // the LOOKUP_DATA and LOOKUP_COLUMN_NAME entries. It also gets oSource with the keys
            // set above.
            UID02804BE oEntity = _UID02804BM.Retrieves(_XEventArgs, oSource);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            // Exceptions are only traced here. They do not stop the steps that follow.
            foreach (LogisticException oException in oEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, oEntity.DO_DT);

            // In both branches the returned entity replaces the view's entity only when
            // DATA_STATUS_CODE is "Verified". A result left at the entity's "Unproven" default
            // keeps the existing view entity and status codes.
            if (cDefined_Code == "LOOKUP")
            {
				if (oEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02804BV.Entity = oEntity;
                    _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                    _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
                }
            }
            else
            {
                if (oEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02804BV.Entity = oEntity;
                    _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                    _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
                }
            }

            // This assignment runs whether or not the result was adopted, so the view always shows
            // the exceptions from this retrieve.
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        /// <summary>
        /// Asks the model for default values based on the current entity. The result is committed
        /// and shown only when it has no exceptions; otherwise nothing is committed and the view
        /// keeps its entity.
        /// </summary>
        public override void OnDefault()
        {
            UID02804BE oEntity = _UID02804BM.Default(_UID02804BV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                // Commit goes through the Trans context that Process opened. This is why handlers
                // must run inside Process.
                Trans.Commit();

                _UID02804BV.Entity = oEntity;
                _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
            }
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        public override void OnUpdate()
        {
            // Update gets the view's entity. On success the returned entity becomes the view's
            // entity, so any values the model filled in become visible.
            UID02804BE oEntity = _UID02804BM.Update(_UID02804BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            foreach (LogisticException oException in oEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);

            // Any exception skips the commit and keeps the view's old entity and status codes. The
            // error list is still published below.
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                _UID02804BV.Entity = oEntity;
                _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
            }
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        public override void OnAddNew()
        {
            // AddNew follows the same pattern as OnUpdate. On failure the new-record input stays
            // in the view for correction, because the view's entity is not replaced.
            UID02804BE oEntity = _UID02804BM.AddNew(_UID02804BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEntity.DATA_STATUS_CODE);
            foreach (LogisticException oException in oEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oException.Name + " - " + oException.Logistic + " - " + oException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEntity.Exceptions.Count);

            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                _UID02804BV.Entity = oEntity;
                _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
            }
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        /// <summary>
        /// After a successful delete, the panel reloads through OnRetrieve("NEXT"). That call
        /// adopts whatever the retrieve finds for the UID02804A key and then sets the status codes
        /// again.
        /// </summary>
        public override void OnDelete()
        {
            UID02804BE oEntity = _UID02804BM.Delete(_UID02804BV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                Trans.Commit();

                // "NEXT" matches none of the OnRetrieve branches, so only the DO_NO from the
                // UID02804A slot is set before the retrieve. The retrieve runs on the same context
                // after the commit.
                OnRetrieve("NEXT");
                _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;
            }
            // This assignment replaces the exceptions that the nested OnRetrieve published, so the
            // delete's list is what the view shows last.
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        /// <summary>
        /// Passes a custom action to the model. The event args carry the action code, the defined
        /// code, the current view status and this panel's name as Sender.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02804BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02804B";

            // Unlike the other handlers, this one calls no Trans.Commit. On success it only swaps
            // in the returned entity and status codes.
            UID02804BE oEntity = _UID02804BM.UserDefine(_XEventArgs, _UID02804BV.Entity);
            if (oEntity.Exceptions.Count == 0)
            {
                _UID02804BV.Entity = oEntity;
                _UID02804BV.ZZVIEW_STATUS_CODE = _UID02804BV.ZZEventStatus;
                _UID02804BV.ZZVIEW_STAGEU_CODE = _UID02804BV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02804BV.Exceptions = oEntity.Exceptions;
        }

        /// <summary>
        /// Opens the transaction context for one request and runs the inherited processing inside
        /// it. Failures are turned into entries in the view's Exceptions instead of escaping.
        /// </summary>
        public override void Process()
        {
            try
            {
                // DbName comes from the view in OnInit, so OnInit must run before Process.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;

                _UID02804BM.Trans = Trans;
                _UID02804BM.ZZLiveBlock = _UID02804BV.ZZLiveBlock;
                // Initialize runs only after the context and ZZLiveBlock are assigned, so it can
                // rely on both.
                _UID02804BM.Initialize();

                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");

            }
            catch (LogisticException oEx)
            {
                // A LogisticException is added to the view unchanged, so its Name, Logistic and
                // Refx reach the user as the model raised them.
                _UID02804BV.Exceptions.Add(oEx);
                ZZTrace.Error(ZFILE_NAME, oEx);
                try
                {
                    // A rollback failure is traced but not rethrown. The original error stays the
                    // one shown in the view.
                    Trans.RollBack();
                }
                catch (Exception e)
                {
                    ZZTrace.Error(ZFILE_NAME, e);
                }
            }
            catch (Exception e)
            {
                // A non-logistic exception is wrapped as a LogisticException with this panel's
                // name, the exception type name and its message, so the view gets one uniform
                // error type.
                _UID02804BV.Exceptions.Add(new LogisticException("UID02804B", e.GetType().Name, e.Message));
                ZZTrace.Error(ZFILE_NAME, e);
                try
                {
                    Trans.RollBack();
                }
                catch (Exception eRollBack)
                {
                    ZZTrace.Error(ZFILE_NAME, eRollBack);
                }
            }
            finally
            {
                // Close always runs, whether the handler committed, rolled back or threw. If the
                // StreamContext constructor itself threw, there is no context to close.
                if (Trans != null) Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        /// <summary>
        /// The view must initialize from the HTTP context first, because DbName, ZZEventArgs, the
        /// status code and the logon ID are all read from it. setValue runs last, after those
        /// values are copied out.
        /// </summary>
        public override void OnInit(System.Web.HttpContext objHttpContext)
        {
            _UID02804BV.OnInit(objHttpContext);

            DbName = _UID02804BV.DbName;

            ZZEventArgs = _UID02804BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02804BV.ZZVIEW_STATUS_CODE;

            _UID02804BM.ZZLOGON_ID = _UID02804BV.ZZLOGON_ID;
            _UID02804BV.setValue();
        }

        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            // getValue runs before Render, so the view writes out its current state after the
            // handlers have changed it.
            _UID02804BV.getValue();
            _UID02804BV.Render(objTextWriter);
        }

        #endregion Override Methods
    }

    /// <summary>
    /// Record for one DORDTLM row plus display fields. Properties with AttributeMapping name their
    /// table and column; the fields tagged VARIABLE carry CUS_CODE, BPN_NAME01, ITEM_NAME01,
    /// ITEM_NAME02 and UOM_CODE. Strings start as "", numbers as 0, and the status as "Unproven".
    /// </summary>
    public class UID02804BE : EntityObject
    {
        #region General Table Attributes

        #region DORDTLM

        private string _DO_NO = "";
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
        /// SERIAL_NO is mapped but is not part of PK_DATA, which keys rows on DO_DT alone.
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

		private string _CUS_CODE = "";
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "CUS_CODE")]
		public string CUS_CODE
		{
			get
			{
				return _CUS_CODE;
			}
			set
			{
				_CUS_CODE = value;
			}
		}

		private string _BPN_NAME01 = "";
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "BPN_NAME01")]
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

		private string _ITEM_NAME01 = "";
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")]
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

		private string _UOM_CODE = "";
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "UOM_CODE")]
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

		private string _ITEM_NAME02 = "";
		[AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")]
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
		/// There is no initializer, so the field holds DateTime.MinValue until the model sets it.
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
        #endregion DORDTLM

        #endregion General Table Attributes

        #region System Attributes ( Generic - Expandable - No Tables Correlation )

        /// <summary>
        /// A new list for each entity. The panel's handlers treat Count == 0 as success, and the
        /// list is handed to the view after every call.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";
        public string DATA_ATVT_CODE
        {
            get
            {
                return _DATA_ATVT_CODE;
            }
            set
            {
                _DATA_ATVT_CODE = value;
            }
        }

        /// <summary>
        /// A new entity starts as "Unproven". OnRetrieve adopts a result only when the model has
        /// set this to "Verified".
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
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

        private string _ATVT_CODE = "";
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

        private string _P_DATA = "";
        public string P_DATA
        {
            get
            {
                return _P_DATA;
            }
            set
            {
                _P_DATA = value;
            }
        }

        private Wxf _Wxf = new Wxf();
        public Wxf Wxf
        {
            get
            {
                return _Wxf;
            }
            set
            {
                _Wxf = value;
            }
        }

        /// <summary>
        /// Rebuilt on every read and not stored. For DO_DT "A1", the whole text "DO_DT=A1" is
        /// Base64-encoded as one piece, which is the form the PICKUP branch of OnRetrieve decodes
        /// and reads by the "DO_DT" key.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("DO_DT=" + DO_DT);
            }
        }
        #endregion System Attributes

        #region Security Attributes ( Management - Relation Correlation )

        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get
            {
                return _USECURITY_CODE1;
            }
            set
            {
                _USECURITY_CODE1 = value;
            }
        }

        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get
            {
                return _USECURITY_CODE2;
            }
            set
            {
                _USECURITY_CODE2 = value;
            }
        }

        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get
            {
                return _USECURITY_CODE3;
            }
            set
            {
                _USECURITY_CODE3 = value;
            }
        }

        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get
            {
                return _USECURITY_CODE4;
            }
            set
            {
                _USECURITY_CODE4 = value;
            }
        }

        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get
            {
                return _USECURITY_CODE5;
            }
            set
            {
                _USECURITY_CODE5 = value;
            }
        }

        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get
            {
                return _USECURITY_CODE6;
            }
            set
            {
                _USECURITY_CODE6 = value;
            }
        }

        private int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT
        {
            get
            {
                return _USECURITY_RIGHT;
            }
            set
            {
                _USECURITY_RIGHT = value;
            }
        }

        /// <summary>
        /// The add and change dates are held as strings, unlike DO_REQ_DATE. Their format is
        /// whatever the setter supplies.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get
            {
                return _UZADD_DATE;
            }
            set
            {
                _UZADD_DATE = value;
            }
        }

        private string _UZADD_USER = "";
        public string UZADD_USER
        {
            get
            {
                return _UZADD_USER;
            }
            set
            {
                _UZADD_USER = value;
            }
        }

        private string _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get
            {
                return _UZCHG_DATE;
            }
            set
            {
                _UZCHG_DATE = value;
            }
        }

        private string _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get
            {
                return _UZCHG_USER;
            }
            set
            {
                _UZCHG_USER = value;
            }
        }
        #endregion Security Attributes
    }
}
