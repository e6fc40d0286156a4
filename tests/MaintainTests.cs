/*
 * Exercises adding, changing and deleting delivery lines through the screen's buttons, then checks
 * both the page and the DORDTLM table. Each test begins on the four seed lines, so the COUNT query
 * shows whether a refused or failed action wrote anything. New lines start from NewLine.
 */
using Xunit;

namespace UID02804B.Tests
{
    public class MaintainTests : PageTests
    {
        private const string Count = "SELECT COUNT(*) FROM DORDTLM";

        public MaintainTests(SiteFixture site) : base(site) { }

        /// <summary>
        /// Builds the SQL by concatenation and returns the first selected column as text, or an
        /// empty string when no line has that key.
        /// </summary>
        private string Row(string cDO_DT, string cColumns)
        {
            return Site.Host.Exec("SELECT " + cColumns + " FROM DORDTLM WHERE DO_DT = '" + cDO_DT + "'");
        }

        private string NewLine()
        {
            // These fields replace what the page would post. The new line therefore starts with no
            // key, order, item, quantity, date or remarks, and points at sales-order line
            // SO00010002.
            return Click(Get("ZZLiveBlock=DEMO"), "value=\"DEFAULT\"", "Txt_DORDTLM_DO_DT=", "Txt_DORDTLM_SO_NO=", "Txt_DORDTLM_ITEM_NO=",
                "Txt_DORDTLM_SO_DT=SO00010002", "Txt_DORDTLM_DO_REQ_QTY=", "Txt_DORDTLM_DO_REQ_DATE=", "Txt_DORDTLM_DO_DT_RMKS=");
        }

        [Fact]
        public void NewOnTheShownLineFillsDefaultsAndLooksUpItsSalesOrderLine()
        {
            string cOpen = Get("ZZLiveBlock=DEMO");
            // The sales-order item is changed after the page opened. The P-300 that appears on the
            // new line shows that DEFAULT reads the sales-order line at click time.
            Site.Host.Exec("UPDATE SORDTLM SET ITEM_NO = 'P-300' WHERE SO_DT = 'SO00010001'");
            string cHtml = Click(cOpen, "value=\"DEFAULT\"");
            Assert.Equal("ADDNEW", Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("P-300", Field(cHtml, "Txt_DORDTLM_ITEM_NO"));
            Assert.Equal("SO0001", Field(cHtml, "Txt_DORDTLM_SO_NO"));
            Assert.Equal("Washer 8 mm", Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Equal("Stainless", Field(cHtml, "Txt_VARIABLE_ITEM_NAME02"));
            Assert.Equal("1", Field(cHtml, "Txt_DORDTLM_DO_REQ_QTY"));
            Assert.Equal("Standard delivery", Field(cHtml, "Txt_DORDTLM_DO_DT_RMKS"));
            Assert.Equal("2026-12-20", Field(cHtml, "Txt_DORDTLM_DO_REQ_DATE"));
            // Unlike in VIEW, SO_DT is editable in ADDNEW, because the tag ends without readonly.
            Assert.Contains("name=\"Txt_DORDTLM_SO_DT\" value=\"SO00010001\" maxlength=\"16\"/>", cHtml);
        }

        [Fact]
        public void SavingANewLineNumbersItAndStampsIt()
        {
            string cHtml = Click(NewLine(), "value=\"ADDNEW\"", "Txt_DORDTLM_DO_NO=DO0002", "Txt_DORDTLM_DO_REQ_QTY=7.5", "Txt_DORDTLM_DO_REQ_DATE=2027-01-05");
            // Header DO0002 already has serials 1 and 2, so the saved line gets serial 3 and key
            // DO00020003.
            Assert.Equal("DO00020003", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Equal("Acme Trading Co.", Field(cHtml, "Txt_VARIABLE_BPN_NAME01"));
            Assert.Equal("Hex nut M8", Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
            // The row keeps the looked-up item P-200 and the default remarks. It is stamped with
            // the user, code HQ, right 50 and an add date.
            Assert.Equal("DO0002|3|SO00010002|P-200|7.5|2027-01-05|Standard delivery|ADMIN|HQ|50|1",
                Row("DO00020003", "DO_NO||'|'||SERIAL_NO||'|'||SO_DT||'|'||ITEM_NO||'|'||DO_REQ_QTY||'|'||substr(DO_REQ_DATE, 1, 10)||'|'||DO_DT_RMKS"
                    + "||'|'||ZADD_USER||'|'||ZSECURITY_CODE1||'|'||ZSECURITY_RIGHT||'|'||(ZADD_DATE IS NOT NULL)"));

            // This row takes key DO00020004 under another order number, so the next save under
            // DO0002 computes that same key and is refused. The count 6 is the four seed lines,
            // the first save and this insert.
            Site.Host.Exec("INSERT INTO DORDTLM (DO_DT, DO_NO, SERIAL_NO) VALUES ('DO00020004', 'ELSEWHERE', 1)");
            cHtml = Click(cHtml, "value=\"ADDNEW\"");
            Assert.Contains("<li>DO_DT: exists already DO00020004</li>", cHtml);
            Assert.Equal("6", Site.Host.Exec(Count));
        }

        [Fact]
        public void AFailedSaveCommitsNothingAndShowsEachError()
        {
            string cHtml = Click(NewLine(), "value=\"ADDNEW\"", "Txt_DORDTLM_SO_DT=", "Txt_DORDTLM_ITEM_NO=P-999", "Txt_DORDTLM_DO_REQ_QTY=",
                "Txt_DORDTLM_DO_NO=DO9999", "Txt_DORDTLM_SO_NO=SO9999");
            // All six errors come back in one list, the required checks first and then each
            // unknown reference, and nothing is written.
            Assert.Contains("<li>SO_DT: is required </li><li>DO_REQ_QTY: is required </li><li>DO_REQ_DATE: is required </li>"
                + "<li>DO_NO: was not found DO9999</li><li>SO_NO: was not found SO9999</li><li>ITEM_NO: was not found P-999</li>", cHtml);
            Assert.Equal("4", Site.Host.Exec(Count));

            cHtml = Click(Get("ZZLiveBlock=VIEW"), "value=\"ADDNEW\"", "Txt_DORDTLM_DO_REQ_DATE=2027-01-05");
            Assert.Contains("<li>UID02804B: you may not add lines </li>", cHtml);
            Assert.Equal("4", Site.Host.Exec(Count));
        }

        [Fact]
        public void SavingChangesUpdatesTheLineAndStampsIt()
        {
            string cHtml = Click(Get("ZZLiveBlock=DEMO"), "value=\"RETRIEVE\"");
            Assert.Equal("UPDATE", Field(cHtml, "ZZVIEW_STATUS_CODE"));
            cHtml = Click(cHtml, "value=\"UPDATE\"", "Txt_DORDTLM_DO_REQ_QTY=80", "Txt_DORDTLM_DO_DT_RMKS=Afternoon slot");
            Assert.Contains("<span id=\"Txt_DORDTLM_UZCHG_USER\">ADMIN</span>", cHtml);
            Assert.Equal("80|Afternoon slot|ADMIN|1", Row("DO00010001", "DO_REQ_QTY||'|'||DO_DT_RMKS||'|'||ZCHG_USER||'|'||(ZCHG_DATE IS NOT NULL)"));

            Assert.Contains("<li>DO_DT: was not found </li>", Click(cHtml, "value=\"UPDATE\"", "Txt_DORDTLM_DO_DT=DO00019999"));
            // Moving the line to code BR hides it from DEMO, so saving it now reports not found
            // and the quantity stays 80.
            Site.Host.Exec("UPDATE DORDTLM SET ZSECURITY_CODE1 = 'BR' WHERE DO_DT = 'DO00010001'");
            Assert.Contains("<li>DO_DT: was not found </li>", Click(cHtml, "value=\"UPDATE\"", "Txt_DORDTLM_DO_REQ_QTY=90"));
            Assert.Contains("<li>UID02804B: you may not change lines </li>", Click(Get("ZZLiveBlock=VIEW"), "value=\"UPDATE\"", "Txt_DORDTLM_DO_REQ_QTY=1"));
            Assert.Equal("80", Row("DO00010001", "DO_REQ_QTY"));
        }

        [Fact]
        public void DeletingRemovesTheLineAndShowsTheNext()
        {
            string cOpen = Get("ZZLiveBlock=DEMO");
            // Deleting the first line shows the next one, and Row returns an empty string once the
            // key is gone.
            string cHtml = Click(cOpen, "value=\"DELETE\"");
            Assert.Equal("DO00010002", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Equal("", Row("DO00010001", "DO_DT"));

            Assert.Contains("<li>DO_DT: is required </li>", Click(cHtml, "value=\"DELETE\"", "Txt_DORDTLM_DO_DT="));
            // DO00020002 exists but lies outside what DEMO may see, so it is reported as not
            // found.
            Assert.Contains("<li>DO_DT: was not found </li>", Click(cHtml, "value=\"DELETE\"", "Txt_DORDTLM_DO_DT=DO00020002"));
            Assert.Contains("<li>UID02804B: you may not delete lines </li>", Click(Get("ZZLiveBlock=VIEW"), "value=\"DELETE\""));
            Assert.Equal("3", Site.Host.Exec(Count));
        }

        [Fact]
        public void AUserDefinedActionKeepsTheShownLineAndSavesNothing()
        {
            // Posts an event that is none of the built-in actions. The typed remarks stay on the
            // page, no error is listed and the table keeps its old value.
            string cHtml = Post(Get("ZZLiveBlock=DEMO"), "ZZEventArgs=PRINT:LABEL", "ZZEventStatus=VIEW", "Txt_DORDTLM_DO_DT_RMKS=Typed");
            Assert.Equal("DO00010001", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Equal("Typed", Field(cHtml, "Txt_DORDTLM_DO_DT_RMKS"));
            Assert.Contains("<ul class=\"exceptions\"></ul>", cHtml);
            Assert.Equal("Morning slot", Row("DO00010001", "DO_DT_RMKS"));
        }
    }
}
