/*
 * xUnit tests that drive the screen only through its rendered HTML: each test seeds header rows or
 * other table rows with Header and Sql, renders the page with Open, posts it back with Click or
 * Pick, and reads fields, grid keys, captions and error lines out of the returned HTML with the
 * base class's helpers.
 */
using Xunit;

namespace UID02812A.Tests
{
    public class BrowseTests : Page
    {
        [Fact]
        public void OpenShowsFirstHeaderWithCaptionsGridAndToolbar()
        {
            // A2 is inserted before A1, so the asserts show that the first header and the grid
            // order follow MI_NO rather than insertion order.
            Header("A2"); Header("A1", right: 10);
            string html = Open();
            Assert.Equal("A1", Field(html, "MI_NO"));
            Assert.Contains("<th>Transaction Code *</th>", html);
            Assert.Equal(new[] { "A1", "A2" }, Grid(html));
            // The ptr class marks the grid row whose key equals the grid's Pointer_Value, so this
            // checks that the opened header A1 is the marked row.
            Assert.Contains("<tr class=\"ptr\"><td><button type=\"submit\" onclick=\"zz('RETRIEVE:PICKUP','VIEW','TUlfTk89QTE=',0)\">", html);
            Assert.Contains(">Edit<", html);
            Assert.Equal("10", Caption(html, "USECURITY_RIGHT"));
            Assert.Equal("UID02812A", Caption(html, "XUID_CODE"));
        }

        [Fact]
        public void OpenShowsUserDefinedFieldsInOrdinalOrder()
        {
            Sql("INSERT INTO ZZCAPTION VALUES ('UID02812A', 'lbl_CDF_LOT', 'Lot');"
                + "INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_LENGTH, STATUS_CODE, COLUMN_NULLABLE, LABEL_ID, CDF_NAME01, ORDINAL) VALUES"
                + " ('UID02812A', 'LOT', '', 6, 'ADDNEW', 'NO', 'lbl_CDF_LOT', '', 103500),"
                + " ('UID02812A', 'DUE', 'D', 0, '', 'YES', '', 'Due', 104500),"
                + " ('UID02812A', 'OK', 'L', 0, '', 'YES', '', 'Checked', 104600)");
            string html = Open();
            // LOT is editable only in ADDNEW, so it is readonly in VIEW; COLUMN_NULLABLE 'NO' adds
            // the star, and size is Math.Max(6, 4) = 6.
            Assert.Contains("<th>Lot *</th><td colspan=\"1\"><input type=\"text\" class=\"zf\" name=\"Txt_CDF_LOT\" readonly value=\"\" size=\"6\">", html);
            Assert.Contains("<th>Due</th><td colspan=\"1\"><input type=\"date\" class=\"zf\" name=\"Txt_CDF_DUE\"", html);
            Assert.Contains("<input type=\"checkbox\" class=\"zf\" name=\"Txt_CDF_OK\"", html);
            Assert.True(html.IndexOf("Txt_CDF_LOT") < html.IndexOf("Txt_MIRHDTM_ODTP_STATUS"));
        }

        [Fact]
        public void FirstPrevNextLastStopAtTheEnds()
        {
            Header("A1"); Header("A2"); Header("A3");
            string html = Click(Open(), "Next");
            Assert.Equal("A2", Field(html, "MI_NO"));
            // From A2, the first Next reaches A3 and the second stays on A3 and reports DataEOF.
            html = Click(Click(html, "Next"), "Next");
            Assert.Equal("A3", Field(html, "MI_NO"));
            Assert.Equal(new[] { "MI_NO: DataEOF DataEOF" }, Errors(html));
            html = Click(Click(html, "First"), "Prev");
            Assert.Equal("A1", Field(html, "MI_NO"));
            Assert.Equal(new[] { "MI_NO: DataBOF DataBOF" }, Errors(html));
            // Last goes to A3, so Prev lands on A2.
            html = Click(Click(html, "Last"), "Prev");
            Assert.Equal("A2", Field(html, "MI_NO"));
        }

        [Fact]
        public void DescendingOrderSettingReversesBrowsing()
        {
            Header("A1"); Header("A2"); Header("A3");
            // With ZZOrderByAsc set to NO, the page opens on A3, Next goes down to A2, and Last
            // reaches A1.
            Sql("INSERT INTO ZZSETTING VALUES ('ADMIN', 'ZZOrderByAsc', 'NO')");
            string html = Open();
            Assert.Equal("A3", Field(html, "MI_NO"));
            Assert.Equal("A2", Field(Click(html, "Next"), "MI_NO"));
            Assert.Equal("A1", Field(Click(html, "Last"), "MI_NO"));
        }

        [Fact]
        public void EmptyTableGivesDataBlank()
        {
            string html = Click(Open(), "First");
            Assert.Equal(new[] { "MI_NO: DataBlank DataBlank" }, Errors(html));
            Assert.DoesNotContain(">Edit<", html);
        }

        [Fact]
        public void GridRowAndDeepLinkOpenTheirHeader()
        {
            Header("A1"); Header("A2"); Header("A3");
            string html = Pick(Open(), "A2");
            Assert.Equal("A2", Field(html, "MI_NO"));
            Assert.Equal("A3", Field(Open(more: "lnk_MIRHDTM_MI_NO=A3"), "MI_NO"));
            // Next after picking A2 gives A3, so a grid pick also sets the browsing position.
            Assert.Equal("A3", Field(Click(html, "Next"), "MI_NO"));
        }
    }
}
