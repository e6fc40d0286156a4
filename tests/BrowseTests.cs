/*
 * Drives delivery-line browsing, quick search, the paged grid and the model's Search, and reads
 * every result from the rendered HTML or the returned rows. Each test starts on the reset seed
 * data. There DEMO sees DO00010001, DO00010002 and DO00020001, and VIEW also sees DO00020002. Some
 * tests first change a ZZSETTING row or insert ExtraLines so the screen takes another path.
 */
using System;
using Ixlelin.Framework.Util;
using Xunit;

namespace UID02804B.Tests
{
    public class BrowseTests : PageTests
    {
        /// <summary>
        /// Adds twenty DO0001 lines, serials 3 to 22 (DO00010003 to DO00010022), on item P-100 and
        /// code HQ, so header DO0001 holds 22 lines and needs more than one grid page.
        /// </summary>
        private const string ExtraLines = "WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i + 1 FROM n WHERE i < 22) "
            + "INSERT INTO DORDTLM (DO_DT, DO_NO, SERIAL_NO, SO_DT, SO_NO, ITEM_NO, DO_REQ_QTY, ZSECURITY_CODE1) "
            + "SELECT printf('DO0001%04d', i), 'DO0001', i, 'SO00010001', 'SO0001', 'P-100', i, 'HQ' FROM n";

        public BrowseTests(SiteFixture site) : base(site) { }

        private static string Shown(string cHtml)
        {
            return Field(cHtml, "Txt_DORDTLM_DO_DT");
        }

        [Fact]
        public void BrowsingMovesByLineKeyAndStopsAtTheEnds()
        {
            string cHtml = Get("ZZLiveBlock=DEMO");
            cHtml = Click(cHtml, "RETRIEVE:NEXT");
            Assert.Equal("DO00010002", Shown(cHtml));
            Assert.Equal("Hex nut M8", Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
            // The first NEXT reaches DO00020001; the second finds nothing further that DEMO may
            // see, so the line stays and the end-of-data message is listed.
            cHtml = Click(Click(cHtml, "RETRIEVE:NEXT"), "RETRIEVE:NEXT");
            Assert.Equal("DO00020001", Shown(cHtml));
            Assert.Contains("<li>DO_DT: no line after this one DataEOF</li>", cHtml);
            cHtml = Click(cHtml, "RETRIEVE:PREV");
            Assert.Equal("DO00010002", Shown(cHtml));
            Assert.Equal("DO00020001", Shown(Click(cHtml, "RETRIEVE:LAST")));
            // Stepping back from the first line keeps it on screen and reports the start of data
            // instead of wrapping round.
            cHtml = Click(Click(cHtml, "RETRIEVE:FIRST"), "RETRIEVE:PREV");
            Assert.Equal("DO00010001", Shown(cHtml));
            Assert.Contains("<li>DO_DT: no line before this one DataBOF</li>", cHtml);
        }

        [Fact]
        public void BrowsingKeepsToTheHeaderAndTheUsersSecurityCodes()
        {
            // XDO_NO=DO0002 confines browsing to that order, where DEMO sees only DO00020001, so
            // NEXT ends at once while VIEW's LAST reaches DO00020002.
            string cHtml = Get("ZZLiveBlock=DEMO&PNL.UID02804A.XDO_NO=DO0002");
            Assert.Equal("DO00020001", Shown(cHtml));
            Assert.Contains("no line after this one", Click(cHtml, "RETRIEVE:NEXT"));
            Assert.Equal("DO00020001", Shown(Click(cHtml, "RETRIEVE:LAST")));
            Assert.Equal("DO00020002", Shown(Click(Get("ZZLiveBlock=VIEW&PNL.UID02804A.XDO_NO=DO0002"), "RETRIEVE:LAST")));
        }

        [Fact]
        public void TheOrderSettingTurnsBrowsingAroundAndNoLinesShowBlank()
        {
            // With ZZOrderByAsc set to NO the order is reversed: the screen opens on the highest
            // visible key and LAST lands on the lowest.
            Site.Host.Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZOrderByAsc'");
            string cHtml = Get("ZZLiveBlock=DEMO");
            Assert.Equal("DO00020001", Shown(cHtml));
            Assert.Equal("DO00010002", Shown(Click(cHtml, "RETRIEVE:NEXT")));
            Assert.Equal("DO00010001", Shown(Click(cHtml, "RETRIEVE:LAST")));

            // FIRST and LAST are clicked on the page rendered before the delete, so both run
            // against an empty table.
            Site.Host.Exec("DELETE FROM DORDTLM");
            Assert.Contains("<li>DO_DT: no lines DataBlank</li>", Click(cHtml, "RETRIEVE:FIRST"));
            Assert.Contains("<li>DO_DT: no lines DataBlank</li>", Click(cHtml, "RETRIEVE:LAST"));
        }

        [Fact]
        public void QuickSearchOnAnyColumnShowsTheFirstMatchAndFiltersTheGrid()
        {
            string cHtml = Get("ZZLiveBlock=DEMO&PNL.UID02804A.XDO_NO=DO0002");
            Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\"/>", cHtml);
            string cFound = Click(cHtml, "RETRIEVE:LOOKUP", "Txt_Quick_Lookup=Branch");
            Assert.Equal("DO00020001", Shown(cFound));
            cFound = Click(cHtml, "RETRIEVE:LOOKUP", "Txt_Quick_Lookup=P-100");
            Assert.Equal("DO00020001", Shown(cFound));
            // The match also filters the grid: DO00010001 lies outside header DO0002, and
            // DO00020002 lies outside what DEMO may see.
            Assert.Contains("<td>DO00020001", cFound);
            Assert.DoesNotContain("<td>DO00010001", cFound);
            Assert.DoesNotContain("<td>DO00020002", cFound);

            // NEXT is posted with the key forced to DO00010001, then a lookup that matches
            // nothing; the form still ends on DO00020001 with its item name filled in.
            string cNone = Click(Click(cHtml, "RETRIEVE:NEXT", "Txt_DORDTLM_DO_DT=DO00010001"), "RETRIEVE:LOOKUP", "Txt_Quick_Lookup=nothing like it");
            Assert.Equal("DO00020001", Shown(cNone));
            Assert.Equal("Steel bolt M8", Field(cNone, "Txt_VARIABLE_ITEM_NAME01"));
        }

        [Fact]
        public void QuickSearchOnAChosenColumnOrWithNoneUsesThatColumn()
        {
            // Turning ZZLOOKUP_ANY_COLUMN off replaces the hidden any-column marker with a column
            // drop-down whose first option is blank.
            Site.Host.Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZLOOKUP_ANY_COLUMN'");
            string cHtml = Get("ZZLiveBlock=DEMO");
            Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"\"></option><option value=\"DORDTLM.DO_NO\">", cHtml);
            string cFound = Click(cHtml, "RETRIEVE:LOOKUP", "Txt_Quick_Field=DORDTLM.ITEM_NO", "Txt_Quick_Lookup=P-200");
            Assert.Equal("DO00010002", Shown(cFound));
            Assert.Contains("<td>DO00010002", cFound);
            Assert.DoesNotContain("<td>DO00020001", cFound);
            Assert.Equal("DORDTLM.ITEM_NO", Field(cFound, "PNL.UID02804B.column"));
            Assert.Equal("DO00010001", Shown(Click(cHtml, "RETRIEVE:LOOKUP", "Txt_Quick_Field=DORDTLM.DO_DT_RMKS", "Txt_Quick_Lookup=P-200")));

            // With no column chosen the search uses DO_DT, where 20001 is part of DO00020001, and
            // the panel fields echo both the column and the value.
            cFound = Click(cHtml, "RETRIEVE:LOOKUP", "Txt_Quick_Lookup=20001");
            Assert.Equal("DO00020001", Shown(cFound));
            Assert.Equal("DO_DT", Field(cFound, "PNL.UID02804B.column"));
            Assert.Equal("20001", Field(cFound, "PNL.UID02804B.lookup"));
        }

        [Fact]
        public void PickingAGridRowShowsThatLine()
        {
            string cHtml = Get("ZZLiveBlock=DEMO");
            // Uri.EscapeDataString writes %3D in upper case while the page's formaction uses %3d,
            // so the case is lowered for the selector to match the row button.
            string cPicked = Click(cHtml, "ZZEventOpts=" + Uri.EscapeDataString(ZZGeneral.Base64Encoder("DO_DT=DO00020001")).Replace("%3D", "%3d"));
            Assert.Equal("DO00020001", Shown(cPicked));
            Assert.Equal("Steel bolt M8", Field(cPicked, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Contains("<tr class=\"current\"><td><button type=\"submit\" name=\"ZZEventArgs\" value=\"RETRIEVE:PICKUP\" formaction=\"?ZZEventStatus=VIEW&amp;ZZEventOpts=RE9fRFQ9RE8wMDAyMDAwMQ%3d%3d\">", cPicked);
        }

        [Fact]
        public void TheGridListsOnlyTheLinesTheUserMaySee()
        {
            string cHtml = Get("ZZLiveBlock=DEMO");
            Assert.Contains("<td>DO00020001", cHtml);
            Assert.DoesNotContain("<td>DO00020002", cHtml);
            Assert.Contains("<td>DO00020002", Get("ZZLiveBlock=VIEW"));
            Assert.DoesNotContain("RETRIEVE:PICKUP", Get("ZZLiveBlock=NOBODY"));
        }

        [Fact]
        public void TheGridShowsFifteenRowsAPage()
        {
            Site.Host.Exec(ExtraLines);
            string cHtml = Get("ZZLiveBlock=DEMO&PNL.UID02804A.XDO_NO=DO0001");
            // Counts row buttons by splitting on their event name: the 22 lines of DO0001 give 15
            // on page 1 and 22 − 15 = 7 on page 2.
            Assert.Equal(15, cHtml.Split(new[] { "RETRIEVE:PICKUP" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(" 1 / 2 ", cHtml);
            Assert.Contains("<tr class=\"current\">", cHtml);
            // The shown line DO00010001 sits on page 1, so page 2 marks no row current while the
            // form keeps showing that line.
            string cNext = Click(cHtml, "name=\"Wxf.PAGE\" value=\"2\"");
            Assert.Equal(7, cNext.Split(new[] { "RETRIEVE:PICKUP" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<td>DO00010022", cNext);
            Assert.DoesNotContain("<tr class=\"current\">", cNext);
            Assert.Equal("DO00010001", Shown(cNext));
            Assert.Contains(" 1 / 2 ", Click(cNext, "name=\"Wxf.PAGE\" value=\"1\""));
        }

        [Fact]
        public void ReturningToTheTabRestoresTheSearchStageAndGridPage()
        {
            Site.Host.Exec(ExtraLines);
            Site.Host.Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZLOOKUP_ANY_COLUMN'");
            // With no column chosen, DO000100 matches all 22 DO0001 keys by DO_DT, which fills two
            // grid pages.
            string cHtml = Click(Get("ZZLiveBlock=DEMO&PNL.UID02804A.XDO_NO=DO0001"), "RETRIEVE:LOOKUP", "Txt_Quick_Lookup=DO000100");
            cHtml = Click(cHtml, "name=\"Wxf.PAGE\" value=\"2\"");
            // The lookup, view status and key are posted blank beside a stage code, so the values
            // checked below are restored by the screen and not echoed from the form.
            string cBack = Post(cHtml, "ZZEventArgs=RETRIEVE:ACTIVETAB", "Txt_Quick_Lookup=", "Wxf.VIEW_STATUS=", "Txt_DORDTLM_DO_DT=",
                "PNL.UID02804B.stage=PACKED");
            Assert.Equal("DO000100", Field(cBack, "Txt_Quick_Lookup"));
            Assert.Equal("PACKED", Field(cBack, "ZZVIEW_STAGEU_CODE"));
            Assert.Equal("DO00010001", Shown(cBack));
            // Page 2 holds the last seven of the 22 keys, so DO00010022 is listed and DO00010010
            // is not.
            Assert.Contains(" 2 / 2 ", cBack);
            Assert.Contains("<td>DO00010022", cBack);
            Assert.DoesNotContain("<td>DO00010010", cBack);
        }

        [Fact]
        public void CancelReturnsToViewWithTheFirstLine()
        {
            // LAST then DEFAULT opens a new line. CANCEL returns to VIEW on the first line rather
            // than on DO00020001, with SO_DT read-only again.
            string cNew = Click(Click(Get("ZZLiveBlock=DEMO"), "RETRIEVE:LAST"), "value=\"DEFAULT\"");
            Assert.Equal("ADDNEW", Field(cNew, "ZZVIEW_STATUS_CODE"));
            string cHtml = Click(cNew, "RETRIEVE:CANCEL");
            Assert.Equal("VIEW", Field(cHtml, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("DO00010001", Shown(cHtml));
            Assert.Contains("name=\"Txt_DORDTLM_SO_DT\" value=\"SO00010001\" maxlength=\"16\" readonly", cHtml);
        }

        [Fact]
        public void TheModelsSearchFillsTheGridOfMatchingRows()
        {
            // Calls the model directly. Each row string is DO_DT, ITEM_NO and PK_DATA, which is
            // the Base64Encoder output of DO_DT=key.
            string[] cRows = Site.Host.Search("DEMO", "ADMIN", "DORDTLM.ITEM_NO", "P-100", 5);
            Assert.Equal(new[] { "DO00010001 P-100 " + ZZGeneral.Base64Encoder("DO_DT=DO00010001"), "DO00020001 P-100 " + ZZGeneral.Base64Encoder("DO_DT=DO00020001") }, cRows);
            // The expected counts fit a cap of Top plus one row: Top 0 gives one row, and Top 20
            // over the 23 visible lines after ExtraLines gives 21.
            Assert.Single(Site.Host.Search("DEMO", "ADMIN", "DORDTLM.ITEM_NO", "P-100", 0));
            Assert.Equal(3, Site.Host.Search("DEMO", "ADMIN", "", "", 20).Length);
            Assert.Equal(4, Site.Host.Search("VIEW", "VIEWER", "", "", 20).Length);
            // Without access only the NotAccessRight text comes back, with no rows.
            Assert.Equal(new[] { "NotAccessRight" }, Site.Host.Search("NOBODY", "NOBODY", "", "", 5));
            Site.Host.Exec(ExtraLines);
            Assert.Equal(21, Site.Host.Search("DEMO", "ADMIN", "", "", 20).Length);
        }
    }
}
