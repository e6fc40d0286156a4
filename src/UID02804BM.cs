/*
 * Business logic for delivery-order detail rows in the DORDTLM table, keyed by DO_DT: it checks,
 * defaults, lists, pages through, adds, updates and deletes these rows for UID02804BE entities.
 * Search, Retrieves, AddNew, Update and Delete first check a document right for UID02804B through
 * _DocsPermission. Problems are reported by adding LogisticException entries to the entity's
 * Exceptions and returning it. Related fields are filled by lookups into SORDTLM, SORHDTM, BPNRTBM
 * and PARTBLM, run in a fixed chain where each step feeds the key the next one uses. Initialize
 * copies the transaction, live block and logon into the helper objects. The lookup fields and
 * _DataPermission.TABLE_NAME are shared state that each step reassigns.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;

using Ixlelin.Framework.Business;
using Ixlelin.Framework.Data;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;

using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Inherits Trans, ZZLiveBlock and ZZLOGON_ID from BLogic, and every query, save and delete in
    /// this class goes through that Trans.
    /// </summary>
    public class UID02804BM : Ixlelin.Framework.Business.BLogic
    {
        #region - Private variables   -
        /// <summary>
        /// Passed as the source name to every ZZTrace.Debug call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02804BM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch query state shared by every lookup. Each lookup builds a new CriteriaRetrieve,
        /// takes its Condition and stores its result list here, so after a call these fields hold
        /// only the last lookup's values.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        /// <summary>
        /// Supplies the per-field values used by Default. Its UID_CODE is set in the constructor,
        /// and its transaction and logon are set in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Applies row-level access filters to conditions. TABLE_NAME selects which table's rules
        /// apply and is reassigned before most lookups, so at any moment it holds whatever the last
        /// step set.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers whether the logon may ACCESS, ADDNEW, UPDATE or DELETE for the UID02804B
        /// document.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads user settings; Retrieves uses it to read ZZOrderByAsc.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the audit DateTime values into strings for the entity's UZADD_DATE and UZCHG_DATE
        /// fields.
        /// </summary>
        private XConvert _Convert = new XConvert();

        #endregion

        public UID02804BM()
        {
            // Set once per instance, so every later getDefault call in Default resolves against
            // this screen code.
            objDefault.UID_CODE = "UID02804B";
        }

        /// <summary>
        /// Wires the helper objects to the transaction, live block and logon inherited from BLogic.
        /// The helpers keep their own references, so this runs after those base values are set and
        /// before the other methods use the helpers.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = this.ZZLiveBlock;
            objDefault.Trans = this.Trans;
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;

            _Convert.ZZLiveBlock = this.ZZLiveBlock;
            _Convert.Trans = this.Trans;

            _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DataPermission.Trans = this.Trans;
            // Loads the access rights for DORDTLM up front. Later lookups switch TABLE_NAME to
            // other tables, which is why AddNew reloads the DORDTLM rights before it reads
            // ACCESS_AUTH.
            _DataPermission.TABLE_NAME = "DORDTLM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans = this.Trans;

            _Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            _Setting.Trans = this.Trans;
        }

        /// <summary>
        /// Checks one entity and records every problem it finds instead of stopping at the first.
        /// Missing required fields give DataMiss. Each key that is present is looked up in its
        /// master table and gives DataNotFd when the row is absent or not Verified. A key that is
        /// found is replaced by the stored value. The entity is changed in place, and callers
        /// decide what to do from Exceptions.Count.
        /// </summary>
        public UID02804BE Verify(UID02804BE _Entity)
        {

                // Only DO_DT is trimmed; the other fields are checked as given.
                _Entity.DO_DT = _Entity.DO_DT.Trim();

                // Four fields are required. DO_NO and SO_NO are optional and are checked against
                // their masters only when present. An empty required key gets DataMiss alone,
                // because its master lookup below is skipped.
                if (Util.IsNullOrEmpty(_Entity.SO_DT))
                {
                    _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataMiss", ""));
                }
                if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
                }
                if (Util.IsNullOrEmpty(_Entity.DO_REQ_QTY))
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_REQ_QTY", "DataMiss", ""));
                }
                if (Util.IsNullOrEmpty(_Entity.DO_REQ_DATE))
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_REQ_DATE", "DataMiss", ""));
                }
               
			// DO_NO must name a DORHDTM header row that this logon can see. Top = 1 keeps only the
			// first match.
			if (!Util.IsNullOrEmpty(_Entity.DO_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(DORHDTMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("DO_NO", _Entity.DO_NO);

               _DataPermission.TABLE_NAME = "DORHDTM";
               // The DORHDTM access filter is applied to this condition before the query runs, so
               // a row hidden from this logon counts as not found.
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

               if (objEntityContainer.Count == 0)
               {
                  _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", _Entity.DO_NO));
               }
               else
               {
                  DORHDTMEntity objBnItemEntity = (DORHDTMEntity)objEntityContainer[0];
                  // Verified is the test for a usable row. A row that comes back without Verified
                  // is reported the same way as a missing one.
                  if (objBnItemEntity.Verified)
                  {
                     // Writing back the stored key makes the entity carry the master's own value
                     // for the save that follows.
                     _Entity.DO_NO = objBnItemEntity.DO_NO;
                  }
                  else
                  {
                     _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", _Entity.DO_NO));
                  }
               }
            }
            // SO_DT is checked against the SORDTLM detail table in the same way: an absent or
            // unverified row gives DataNotFd carrying the value that was entered.
            if (!Util.IsNullOrEmpty(_Entity.SO_DT))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_DT", _Entity.SO_DT);

               _DataPermission.TABLE_NAME = "SORDTLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

               if (objEntityContainer.Count == 0)
               {
                  _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataNotFd", _Entity.SO_DT));
               }
               else
               {
                  SORDTLMEntity objBnItemEntity = (SORDTLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                     _Entity.SO_DT = objBnItemEntity.SO_DT;
                  }
                  else
                  {
                     _Entity.Exceptions.Add(new LogisticException("SO_DT", "DataNotFd", _Entity.SO_DT));
                  }
               }
            }
            // SO_NO is checked against the SORHDTM header table, with the same DataNotFd rule.
            if (!Util.IsNullOrEmpty(_Entity.SO_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_NO", _Entity.SO_NO);

               _DataPermission.TABLE_NAME = "SORHDTM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

               if (objEntityContainer.Count == 0)
               {
                  _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", _Entity.SO_NO));
               }
               else
               {
                  SORHDTMEntity objBnItemEntity = (SORHDTMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                     _Entity.SO_NO = objBnItemEntity.SO_NO;
                  }
                  else
                  {
                     _Entity.Exceptions.Add(new LogisticException("SO_NO", "DataNotFd", _Entity.SO_NO));
                  }
               }
            }
            // ITEM_NO must exist, and be Verified, in the PARTBLM part table.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

               if (objEntityContainer.Count == 0)
               {
                  _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
               }
               else
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                     _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                  }
                  else
                  {
                     _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                  }
               }
            }
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

               if (objEntityContainer.Count == 0)
               {
                  _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
               }
               else
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                     _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                  }
                  else
                  {
                     _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                  }
               }
            }

            // Returns the same instance that was passed in, now carrying any exceptions and
            // normalised keys.
            return _Entity;
        }

        /// <summary>
        /// Verifies each entity in input order and returns a new list holding the same instances.
        /// An empty input gives an empty list. A problem in one entity does not stop the others,
        /// because problems are only recorded.
        /// </summary>
        public List<UID02804BE> Verify(List<UID02804BE> _Entitys)
        {
            List<UID02804BE> _ReturnEntitys = new List<UID02804BE>();
            foreach (UID02804BE _Entity in _Entitys)
            {
                _ReturnEntitys.Add(this.Verify(_Entity));
            }
            return _ReturnEntitys;
        }

        /// <summary>
        /// Fills fields through objDefault.getDefault, one call per field, passing each field's
        /// current value in. It then derives related values from the masters. No exception is ever
        /// added here: a missing or unverified master row simply leaves the fields as they are.
        /// </summary>
        public UID02804BE Default(UID02804BE _Entity)
        {
                _Entity.DO_DT = objDefault.getDefault("DO_DT", _Entity.DO_DT);
                _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
                _Entity.SO_DT = objDefault.getDefault("SO_DT", _Entity.SO_DT);
                _Entity.SO_NO = objDefault.getDefault("SO_NO", _Entity.SO_NO);
                _Entity.CUS_CODE = objDefault.getDefault("CUS_CODE", _Entity.CUS_CODE);
                _Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01", _Entity.BPN_NAME01);
                _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
                _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
                _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
                _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);
                _Entity.DO_REQ_QTY = objDefault.getDefault("DO_REQ_QTY", _Entity.DO_REQ_QTY);
                _Entity.DO_REQ_DATE = objDefault.getDefault("DO_REQ_DATE", _Entity.DO_REQ_DATE);
                _Entity.DO_DT_RMKS = objDefault.getDefault("DO_DT_RMKS", _Entity.DO_DT_RMKS);

            // The sales-order line lookup runs before the part lookup because it can replace
            // ITEM_NO. For example, an SO_DT whose SORDTLM row holds item X makes the part lookup
            // below fetch the names and unit for X, not for the item that was typed in.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_DT=" + _Entity.SO_DT);
            if (!Util.IsNullOrEmpty(_Entity.SO_DT))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_DT", _Entity.SO_DT);

               _DataPermission.TABLE_NAME = "SORDTLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORDTLM" + objEntityContainer.Count);
               // Only the first match counts. Zero rows, or an unverified row, leave SO_DT,
               // ITEM_NO and SO_NO untouched.
               if (objEntityContainer.Count > 0)
               {
                  SORDTLMEntity objBnItemEntity = (SORDTLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_DT = objBnItemEntity.SO_DT;

                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            // The part master supplies the two item names and the unit of measure shown with the
            // line.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.ITEM_NAME01 = objBnItemEntity.ITEM_NAME01;
                     
                            _Entity.ITEM_NAME02 = objBnItemEntity.ITEM_NAME02;
                     
                            _Entity.UOM_CODE = objBnItemEntity.UOM_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }

            return _Entity;
        }

        /// <summary>
        /// Applies Default to each entity in order and returns a new list of the same instances. An
        /// empty input gives an empty list.
        /// </summary>
        public List<UID02804BE> Default(List<UID02804BE> _Entitys)
        {
            List<UID02804BE> _ReturnEntitys = new List<UID02804BE>();
            foreach (UID02804BE _Entity in _Entitys)
            {
                _ReturnEntitys.Add(Default(_Entity));
            }
            return _ReturnEntitys;
        }

        /// <summary>
        /// Builds a result grid from the QID02804B query. It loads the stored query definition,
        /// adds three filter pairs from the caller, runs the SQL, and copies each row into a Wxf
        /// grid together with an encoded primary-key string. Returns the entity with Wxf set, or
        /// with a NotAccessRight exception and no grid.
        /// </summary>
        public UID02804BE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02804BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02804B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804B", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement objZZSQL;
            ZZQLite objZZQLite;

            objZZSQL = new ZZSQLStatement();
            objZZSQL.Trans = this.Trans;
            objZZSQL.UID_CODE = "UID02804B";
            objZZSQL.ZZLiveBlock = this.ZZLiveBlock;
            // Asks for one row more than the caller's Top: with Top 20 the limit is 21. The same
            // limit is handed to QueryRows below.
            objZZSQL.Restrict = objEventArgs.Top + 1;
            objZZSQL.Process("QID02804B");

            objZZQLite = objZZSQL.oZZQLite;


            // Each Tn/Vn pair from the event data becomes one where clause. All clauses must be
            // added before Make builds the final SQL text read on the next lines.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objZZQLite.Make();

            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objZZSQL.Restrict;
            objQueryRows.Open();

            // Grid columns are declared from the same AttributeMappings, in the same order the row
            // loop reads them. Declaring must finish with XDeclareFinal before the first AddNew.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objDeclareMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objDeclareMapping);
            }
            objWxf.XDeclareFinal();

            // One ZZCOLUMN is reused for every cell, and each getDefault call reloads it for the
            // current mapping.
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = this.Trans;

            string _pkData;
            object objCellData;
            for (; !objQueryRows.EOF; )
            {
                // The key string restarts empty for every row, so each row carries only its own
                // key parts.
                _pkData = "";
                objWxf.AddNew();
                int _ColIdx = 0;
                // Columns are read by position: the nth mapping takes the nth result column, so
                // the mapping order must match the column order of the SQL that Make produced.
                foreach (AttributeMapping objMapping in objZZQLite.AttributeMappings)
                {
                    objCellData = objQueryRows[_ColIdx];
                    objWxf[objMapping.Name] = objCellData;
                    // getDefault loads the metadata for this table and column, after which
                    // PK_COLUMN_BIT says whether the column is part of the primary key.
                    objZZCOLUMN.getDefault(objMapping.TableName, objMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key parts are joined with '|', and each part is Base64 of
                        // "COLUMN=value". For key columns A holding 1 and B holding 2, the string
                        // is Base64("A=1"), then "|", then Base64("B=2"). The separator goes only
                        // between parts.
                        if (_pkData != "")
                        {
                            _pkData = _pkData + "|";
                        }
                        _pkData = _pkData + ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + objCellData);
                    }
                    _ColIdx++;
                }
                // PK_DATA must be set before Update commits the new row into the grid.
                objWxf.PK_DATA = _pkData;
                objWxf.Update();
                // MoveNext advances the cursor and the loop ends when EOF turns true, so an empty
                // result leaves the grid with only its column declarations.
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();



            _Entity.Wxf = objWxf;
            return _Entity;
        }

        /// <summary>
        /// Loads one DORDTLM row picked by the navigation code in objEventArgs.UDEF_CODE, then
        /// copies it, with related master values, into the entity. Only the first row of the
        /// ordered, filtered result is used. Empty results give DataEOF for NEXT, DataBOF for PREV
        /// and DataBlank for FIRST or LAST. Other codes return the entity unchanged.
        /// </summary>
        public UID02804BE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02804BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02804B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804B", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02804BE> _Entitys = new List<UID02804BE>();

            CriteriaRetrieve objCriteriaRetrieve;
            objCriteriaRetrieve = new CriteriaRetrieve(typeof(DORDTLMEntity));
            // Top comes from the caller, but only the first returned row is used below.
            objCriteriaRetrieve.Top = objEventArgs.Top;
            objCondition = objCriteriaRetrieve.NewCondition();

            // This setting sets the direction of every ordering below. FIRST and LAST build the
            // same query and differ only in direction, so the first row LAST returns is the last
            // row in setting order.
            bool objOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST": objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc); break;
                case "LAST": objCriteriaRetrieve.OrderBy("DO_DT", !objOrderByAsc); break;
                // NEXT starts from P_DATA when it is set and from DO_DT otherwise. With ascending
                // order, rows A, B and C, and current key B, the condition is DO_DT > B ordered
                // ascending, so the first row returned is C.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (objOrderByAsc)
                        {
                            objCondition.GreaterThan("DO_DT", _Entity.DO_DT);
                        }
                        else
                        {
                            objCondition.LessThan("DO_DT", _Entity.DO_DT);       
                        }
                    }
                    else
                    {
                        if (objOrderByAsc)
                        {
                            objCondition.GreaterThan("DO_DT", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("DO_DT", _Entity.P_DATA);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc);
                    break;
                // PREV always starts from DO_DT and inverts both the comparison and the order, so
                // the nearest earlier row comes first. With ascending order, rows A, B and C, and
                // current B, it asks for DO_DT < B ordered descending and gets A.
                case "PREV":
                    if (objOrderByAsc)
                    {
                        objCondition.LessThan("DO_DT", _Entity.DO_DT);
                    }
                    else
                    {
                        objCondition.GreaterThan("DO_DT", _Entity.DO_DT);
                    }
                    objCriteriaRetrieve.OrderBy("DO_DT", !objOrderByAsc);
                    break;
                // CANCEL adds no key filter, so it returns the first row in setting order, not the
                // current one.
                case "CANCEL" :
                    objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc);
                    break;
                // LOOKUP applies LOOKUP_DATA to every column listed in LOOKUP_COLUMN_NAME, with
                // the names separated by ';'.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string objColumnNames = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string objLookupData = objEventArgs.Data["LOOKUP_DATA"];
                    // Appending ';' before Split leaves an empty last element. "DO_DT;ITEM_NO"
                    // becomes "DO_DT;ITEM_NO;" and splits into three parts, the third of them
                    // empty, and the loop passes that empty part to Expression as well.
                    objColumnNames = objColumnNames + ";";
                    string[] objColumnName = objColumnNames.Split(';');
                    
                    for (int _inx = 0; _inx < objColumnName.Length; _inx++)
                    {
                        string objEachColumnName = objColumnName[_inx];
                        // When the event data holds more than one entry, each column gets its own
                        // nested condition from NewCondition. Otherwise the expressions are added
                        // straight to the main condition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objConditionOR = objCondition.NewCondition();
                            objConditionOR.Expression(objEachColumnName, objLookupData);
                        }
                        else
                        {
                            objCondition.Expression(objEachColumnName, objLookupData);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc);
                    break;
                // ACTIVETAB and the default branch both narrow to the current DO_DT when one is
                // set; otherwise they return the first row in setting order.
                case "ACTIVETAB":
                    if (_Entity.DO_DT != "") { objCondition.Equals("DO_DT", _Entity.DO_DT); }
                    objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc);
                    break;
                default:
                    if (_Entity.DO_DT != "") { objCondition.Equals("DO_DT", _Entity.DO_DT); }
                    objCriteriaRetrieve.OrderBy("DO_DT", objOrderByAsc);
                    break;
            }; // end of case

            // The data-permission filter is added after the navigation filter and before the DO_NO
            // filter, all on the same condition.
            _DataPermission.AccessCondition(objCondition);

            // A non-empty DO_NO limits every navigation code to rows of that delivery order, so
            // NEXT and PREV move only within one order.
            if (!Util.IsNullOrEmpty(_Entity.DO_NO))
            {
               objCondition.Equals("DO_NO", _Entity.DO_NO);
            }
            List<DORDTLMEntity> objDORDTLMEntitys;
           objDORDTLMEntitys = Trans.RetrieveEntitys<DORDTLMEntity>(objCriteriaRetrieve);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objDORDTLMEntitys.Count);

            // Every empty-result branch returns before the copy below. Only NEXT, PREV, FIRST and
            // LAST report an exception.
            if (objDORDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objDORDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objDORDTLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objDORDTLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {
                return _Entity;
            }
            else if (objDORDTLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
                return _Entity;
            }
            else if (objDORDTLMEntitys.Count == 0)
            {
                // An empty CANCEL result still marks the entity Verified. Other codes that reach
                // this branch leave DATA_STATUS_CODE as it was.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                    {
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
                return _Entity;
            }

            // Only the first row is used; the ordering chosen above decides which row that is.
            DORDTLMEntity objDORDTLMEntity = objDORDTLMEntitys[0];
            ZZTrace.IXLELIN_DEBUG_LOG = true;
            _Entity.DO_NO = objDORDTLMEntity.DO_NO;
            _Entity.DO_DT = objDORDTLMEntity.DO_DT;
            _Entity.SERIAL_NO = objDORDTLMEntity.SERIAL_NO;
            _Entity.SO_DT = objDORDTLMEntity.SO_DT;
            _Entity.SO_NO = objDORDTLMEntity.SO_NO;
            _Entity.ITEM_NO = objDORDTLMEntity.ITEM_NO;
            _Entity.DO_REQ_QTY = objDORDTLMEntity.DO_REQ_QTY;
            _Entity.DO_REQ_DATE = objDORDTLMEntity.DO_REQ_DATE;
            _Entity.DO_DT_RMKS = objDORDTLMEntity.DO_DT_RMKS;
            
            // Audit dates are turned into strings through _Convert. The audit users and the six
            // security codes are copied as they are.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objDORDTLMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objDORDTLMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objDORDTLMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objDORDTLMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objDORDTLMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objDORDTLMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objDORDTLMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objDORDTLMEntity.ZSECURITY_CODE6;

            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_DT=" + _Entity.SO_DT);
            // Enrichment chain: SO_DT gives SO_NO and ITEM_NO; SO_NO gives CUS_CODE from the
            // header's BPN_CODE; CUS_CODE gives BPN_NAME01; ITEM_NO gives the item names and unit.
            // Each step reads a value the step before may just have replaced, so the steps must
            // stay in this order.
            if (!Util.IsNullOrEmpty(_Entity.SO_DT))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_DT", _Entity.SO_DT);

               _DataPermission.TABLE_NAME = "SORDTLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORDTLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORDTLMEntity objBnItemEntity = (SORDTLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_DT = objBnItemEntity.SO_DT;

                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_NO=" + _Entity.SO_NO);
            // The sales-order header's BPN_CODE is stored as the entity's CUS_CODE, which the next
            // lookup then matches against BPN_CODE.
            if (!Util.IsNullOrEmpty(_Entity.SO_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_NO", _Entity.SO_NO);

               _DataPermission.TABLE_NAME = "SORHDTM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORHDTM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORHDTMEntity objBnItemEntity = (SORHDTMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
            // The customer name comes from the BPNRTBM row whose BPN_CODE equals CUS_CODE.
            if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);

               _DataPermission.TABLE_NAME = "BPNRTBM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  BPNRTBMEntity objBnItemEntity = (BPNRTBMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                            _Entity.BPN_NAME01 = objBnItemEntity.BPN_NAME01;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.ITEM_NAME01 = objBnItemEntity.ITEM_NAME01;
                     
                            _Entity.ITEM_NAME02 = objBnItemEntity.ITEM_NAME02;
                     
                            _Entity.UOM_CODE = objBnItemEntity.UOM_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            // Reached only after a row was found and copied, so Verified here means the entity
            // mirrors a stored row.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        /// <summary>
        /// Inserts a new DORDTLM row. It checks the ADDNEW right, runs Verify, generates the DO_DT
        /// key and serial, rejects a key that already exists, stamps the audit and security fields,
        /// saves, and then enriches the returned entity. Any Verify problem stops the insert before
        /// a key is generated.
        /// </summary>
        public UID02804BE AddNew(UID02804BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02804B", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804B", "NotAddnewRight", ""));
                return _Entity;
            }

            // ATVT_CODE is set before Verify, so the entity carries the action while it is
            // checked.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            DORDTLMEntity objDORDTLMEntity = new DORDTLMEntity();
            // ZZHDKeyLib produces the new key. It is linked to DO_NO, given the UID02804B prefix
            // and asked for the next DORDTLM serial; afterwards LAST_NO holds the serial number
            // and DT_NO holds the detail key.
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            objZZHDKeyLib.Trans = this.Trans;
            objZZHDKeyLib.LNK_COLUMN("DO_NO", _Entity.DO_NO);
            objZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.DO_NO;
            objZZHDKeyLib.PREFIX_CODE = "UID02804B";
            objZZHDKeyLib.getSerial("DORDTLM");
            Int32 objLAST_NO = objZZHDKeyLib.LAST_NO;
            // Any DO_DT the caller supplied is replaced by the generated key.
            _Entity.DO_DT = objZZHDKeyLib.DT_NO;
            
            objDORDTLMEntity.DO_DT = _Entity.DO_DT;


            // RetrieveEntity fills the entity by its DO_DT. If it comes back Verified, a row with
            // that key already exists, and nothing is saved.
            Trans.RetrieveEntity(objDORDTLMEntity);
            if (objDORDTLMEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataExist", _Entity.DO_DT));
                return _Entity;
            }


            objDORDTLMEntity.ZADD_DATE = System.DateTime.Now;
            objDORDTLMEntity.ZADD_USER = ZZLOGON_ID;

            // Rights are reloaded for DORDTLM because Verify leaves TABLE_NAME set to another
            // table. ACCESS_AUTH then supplies the six security codes and the security right for
            // the new row.
            _DataPermission.TABLE_NAME = "DORDTLM";
            _DataPermission.DataAccessRight();
            objDORDTLMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objDORDTLMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objDORDTLMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objDORDTLMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objDORDTLMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objDORDTLMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objDORDTLMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objDORDTLMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objDORDTLMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objDORDTLMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objDORDTLMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objDORDTLMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objDORDTLMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objDORDTLMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objDORDTLMEntity.ZSECURITY_CODE6;


            objDORDTLMEntity.DO_NO = _Entity.DO_NO;
            objDORDTLMEntity.DO_DT = _Entity.DO_DT;
            objDORDTLMEntity.SO_DT = _Entity.SO_DT;
            objDORDTLMEntity.SO_NO = _Entity.SO_NO;
            objDORDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
            objDORDTLMEntity.DO_REQ_QTY = _Entity.DO_REQ_QTY;
            objDORDTLMEntity.DO_REQ_DATE = _Entity.DO_REQ_DATE;
            objDORDTLMEntity.DO_DT_RMKS = _Entity.DO_DT_RMKS;
            // The same generated serial goes to both the stored row and the returned entity.
            objDORDTLMEntity.SERIAL_NO = objLAST_NO;
            _Entity.SERIAL_NO = objLAST_NO;
            // Saved before the lookups below, so any value those lookups replace reaches only the
            // returned entity, not the stored row.
            Trans.SaveChanges(objDORDTLMEntity);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_DT=" + _Entity.SO_DT);
            if (!Util.IsNullOrEmpty(_Entity.SO_DT))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_DT", _Entity.SO_DT);

               _DataPermission.TABLE_NAME = "SORDTLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORDTLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORDTLMEntity objBnItemEntity = (SORDTLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_DT = objBnItemEntity.SO_DT;

                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_NO=" + _Entity.SO_NO);
            if (!Util.IsNullOrEmpty(_Entity.SO_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_NO", _Entity.SO_NO);

               _DataPermission.TABLE_NAME = "SORHDTM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORHDTM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORHDTMEntity objBnItemEntity = (SORHDTMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
            if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);

               _DataPermission.TABLE_NAME = "BPNRTBM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  BPNRTBMEntity objBnItemEntity = (BPNRTBMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                            _Entity.BPN_NAME01 = objBnItemEntity.BPN_NAME01;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.ITEM_NAME01 = objBnItemEntity.ITEM_NAME01;
                     
                            _Entity.ITEM_NAME02 = objBnItemEntity.ITEM_NAME02;
                     
                            _Entity.UOM_CODE = objBnItemEntity.UOM_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            // Reached only after the save, so Verified marks a completed insert.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        /// <summary>
        /// Updates the DORDTLM row named by DO_DT. It checks the UPDATE right, requires DO_DT, runs
        /// Verify, fetches the row under the update permission filter, copies the editable fields,
        /// saves, enriches the entity and copies the audit and security fields back. A missing or
        /// unverified row gives DataNotFd.
        /// </summary>
        public UID02804BE Update(UID02804BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02804B", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804B", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";

            // An empty DO_DT is recorded but does not return at once. Verify still runs and adds
            // its own problems, and the Exceptions check after it returns them all together.
            if (_Entity.DO_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataMiss", ""));
            }

            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(DORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            // UpdateCondition applies the DORDTLM update-rights filter, so a row this logon may
            // not change is not returned and is reported as DataNotFd.
            objCondition.Equals("DO_DT", _Entity.DO_DT);
            _DataPermission.TABLE_NAME = "DORDTLM";
            _DataPermission.UpdateCondition(objCondition);
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (!(objEntity == null))
            {
                DORDTLMEntity objDORDTLMEntity = (DORDTLMEntity)objEntity;
                if (objDORDTLMEntity.Verified)
                {
                    // Writes the change stamp and the editable fields. The stored row's add stamp,
                    // serial number and security codes are left as they were.
                    objDORDTLMEntity.ZCHG_DATE = System.DateTime.Now;
                    objDORDTLMEntity.ZCHG_USER = ZZLOGON_ID;
                    objDORDTLMEntity.DO_NO = _Entity.DO_NO;
                    objDORDTLMEntity.DO_DT = _Entity.DO_DT;
                    objDORDTLMEntity.SO_DT = _Entity.SO_DT;
                    objDORDTLMEntity.SO_NO = _Entity.SO_NO;
                    objDORDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
                    objDORDTLMEntity.DO_REQ_QTY = _Entity.DO_REQ_QTY;
                    objDORDTLMEntity.DO_REQ_DATE = _Entity.DO_REQ_DATE;
                    objDORDTLMEntity.DO_DT_RMKS = _Entity.DO_DT_RMKS;
                    // Saved before enrichment, as in AddNew, so enriched values reach only the
                    // returned entity.
                    Trans.SaveChanges(objDORDTLMEntity);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_DT=" + _Entity.SO_DT);
            if (!Util.IsNullOrEmpty(_Entity.SO_DT))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORDTLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_DT", _Entity.SO_DT);

               _DataPermission.TABLE_NAME = "SORDTLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORDTLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORDTLMEntity objBnItemEntity = (SORDTLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_DT = objBnItemEntity.SO_DT;

                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.SO_NO=" + _Entity.SO_NO);
            if (!Util.IsNullOrEmpty(_Entity.SO_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(SORHDTMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("SO_NO", _Entity.SO_NO);

               _DataPermission.TABLE_NAME = "SORHDTM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "SORHDTM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  SORHDTMEntity objBnItemEntity = (SORHDTMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.SO_NO = objBnItemEntity.SO_NO;
                     
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CUS_CODE=" + _Entity.CUS_CODE);
            if (!Util.IsNullOrEmpty(_Entity.CUS_CODE))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("BPN_CODE", _Entity.CUS_CODE);

               _DataPermission.TABLE_NAME = "BPNRTBM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  BPNRTBMEntity objBnItemEntity = (BPNRTBMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.CUS_CODE = objBnItemEntity.BPN_CODE;
                     
                            _Entity.BPN_NAME01 = objBnItemEntity.BPN_NAME01;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
               objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
               objRetrieveEntity.Top = 1;
               objCondition = objRetrieveEntity.NewCondition();
               objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

               _DataPermission.TABLE_NAME = "PARTBLM";
               _DataPermission.AccessCondition(objCondition);
               objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
               ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
               if (objEntityContainer.Count > 0)
               {
                  PARTBLMEntity objBnItemEntity = (PARTBLMEntity)objEntityContainer[0];
                  if (objBnItemEntity.Verified)
                  {
                            _Entity.ITEM_NO = objBnItemEntity.ITEM_NO;
                     
                            _Entity.ITEM_NAME01 = objBnItemEntity.ITEM_NAME01;
                     
                            _Entity.ITEM_NAME02 = objBnItemEntity.ITEM_NAME02;
                     
                            _Entity.UOM_CODE = objBnItemEntity.UOM_CODE;
                     
                  }
                  else
                  {
                  }
               }
               else
               {
               }
            }
                    // The audit fields shown to the caller are read from the saved row, including
                    // the change stamp just written.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objDORDTLMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objDORDTLMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objDORDTLMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objDORDTLMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objDORDTLMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objDORDTLMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objDORDTLMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objDORDTLMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objDORDTLMEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Deletes the DORDTLM row named by DO_DT after checking the DELETE right. An empty DO_DT,
        /// a missing row or an unverified row adds an exception. A successful delete returns the
        /// entity with DATA_STATUS_CODE unchanged.
        /// </summary>
        public UID02804BE Delete(UID02804BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02804B", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804B", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";

            // Unlike Update, an empty key returns at once, so no query runs.
            if (_Entity.DO_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataMiss", ""));
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(DORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("DO_DT", _Entity.DO_DT);

            // DeleteCondition applies the delete-rights filter, so rows the logon may not delete
            // come back as not found.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);

            if (!(objEntity == null))
            {
                // A returned object that is not Verified is treated as absent, and nothing is
                // deleted.
                if (objEntity.Verified)
                {
                    Trans.DeleteEntity(objEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("DO_DT", "DataNotFd", ""));
            }

            return _Entity;
    
        }

        /// <summary>
        /// Returns the entity unchanged; cMethod is not read.
        /// </summary>
        public UID02804BE UserDefine(XEventArgs cMethod, UID02804BE _Entity)
        {
            return _Entity;
        }


    }
}
