/*
 * Checks what the screen renders on a GET: the opened line with its looked-up names, the grid, a
 * link from a calling page, the refusal for an unknown block, and which audit and custom fields
 * each block sees.
 */
using Xunit;

namespace UID02804B.Tests
{
    public class OpenScreenTests : PageTests
    {
        public OpenScreenTests(SiteFixture site) : base(site) { }

        [Fact]
        public void OpeningShowsTheFirstLineWithItsNamesAndTheGrid()
        {
            string cHtml = Get("ZZLiveBlock=DEMO");
            Assert.Equal("DO00010001", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Equal("Acme Trading Co.", Field(cHtml, "Txt_VARIABLE_BPN_NAME01"));
            Assert.Equal("Steel bolt M8", Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Equal("PCS", Field(cHtml, "Txt_VARIABLE_UOM_CODE"));
            // Required columns get an asterisk in their caption.
            Assert.Contains("<th>Requested quantity<span class=\"req\">*</span></th>", cHtml);
            Assert.Contains("value=\"RETRIEVE:FIRST\"", cHtml);
            Assert.Contains("name=\"Txt_Quick_Lookup\"", cHtml);
            Assert.Contains("<td>DO00020001", cHtml);
            // The first grid row is marked current, and its button carries that row's key in
            // ZZEventOpts.
            Assert.Contains("<tr class=\"current\"><td><button type=\"submit\" name=\"ZZEventArgs\" value=\"RETRIEVE:PICKUP\" formaction=\"?ZZEventStatus=VIEW&amp;ZZEventOpts=RE9fRFQ9RE8wMDAxMDAwMQ%3d%3d\">", cHtml);
        }

        [Fact]
        public void TheFirstRequestOpensTheLinkedLineAndTheHeaderScopesTheGrid()
        {
            // A lnk_DORDTLM_DO_DT link opens that line, while PNL.UID02804A.XDO_NO limits the grid
            // to order DO0001.
            string cHtml = Get("ZZLiveBlock=DEMO&lnk_DORDTLM_DO_DT=DO00010002&PNL.UID02804A.XDO_NO=DO0001");
            Assert.Equal("DO00010002", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Equal("Hex nut M8", Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Contains("<td>DO00010001", cHtml);
            Assert.DoesNotContain("<td>DO00020001", cHtml);

            // With IsPostBack=1 the link is ignored and the first line is shown.
            cHtml = Get("ZZLiveBlock=DEMO&IsPostBack=1&lnk_DORDTLM_DO_DT=DO00010002");
            Assert.Equal("DO00010001", Field(cHtml, "Txt_DORDTLM_DO_DT"));
        }

        [Fact]
        public void AnUnknownBlockRendersTheRefusalInsteadOfALine()
        {
            string cHtml = Get("ZZLiveBlock=NOBODY");
            Assert.Contains("<li>UID02804B: you may not open this screen </li>", cHtml);
            // The refusal leaves the key blank and disables RETRIEVE, which Click would reject.
            Assert.Equal("", Field(cHtml, "Txt_DORDTLM_DO_DT"));
            Assert.Contains("value=\"RETRIEVE\" formaction=\"?ZZEventStatus=UPDATE\" disabled=\"disabled\"", cHtml);
        }

        [Fact]
        public void AuditCaptionsNeedTheSecurityRightAndCustomFieldsFollowTheirTable()
        {
            string cHtml = Get("ZZLiveBlock=DEMO");
            Assert.Contains("<th>Added by</th><td colspan=\"1\"><span id=\"Txt_DORDTLM_UZADD_USER\">ADMIN</span>", cHtml);
            Assert.Contains("<span id=\"Txt_DORDTLM_USECURITY_CODE1\">HQ</span>", cHtml);
            Assert.Contains("<th>Packing note (custom)</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_PACK_NOTE\"", cHtml);
            Assert.Contains("<th>Dock date<span class=\"req\">*</span></th><td colspan=\"1\"><input type=\"date\" name=\"Txt_CDF_DOCK_DATE\"", cHtml);
            // PACK_NOTE is placed between the quantity and requested-date fields, so custom fields
            // take their position among the table's columns.
            Assert.True(cHtml.IndexOf("Txt_DORDTLM_DO_REQ_QTY") < cHtml.IndexOf("Txt_CDF_PACK_NOTE")
                && cHtml.IndexOf("Txt_CDF_PACK_NOTE") < cHtml.IndexOf("Txt_DORDTLM_DO_REQ_DATE"));

            // VIEW lacks the right for the add-user and security-code captions, but still sees the
            // screen code and the first line.
            cHtml = Get("ZZLiveBlock=VIEW");
            Assert.DoesNotContain("Txt_DORDTLM_UZADD_USER", cHtml);
            Assert.DoesNotContain("Txt_DORDTLM_USECURITY_CODE1", cHtml);
            Assert.Contains("<span id=\"Txt_DORDTLM_XUID_CODE\">UID02804B</span>", cHtml);
            Assert.Equal("DO00010001", Field(cHtml, "Txt_DORDTLM_DO_DT"));
        }
    }
}
