/*
 * Tests the quick lookup and the grid filter. The constructor seeds three headers and gives two of
 * them a reference and a remark. Each test posts ZZLookup, and sometimes Txt_Quick_Field, with a
 * button press, then checks the shown header and the numbers left in the grid.
 */
using Xunit;

namespace UID02812A.Tests
{
    public class LookupTests : Page
    {
        public LookupTests()
        {
            Header("A1"); Header("A2"); Header("B3");
            // A2 and B3 get references PO-A2 and PO-B3 and the remark urgent; A1 keeps neither.
            Sql("UPDATE MIRHDTM SET REFX_NO = 'PO-' || MI_NO, MI_ODTP_RMKS = 'urgent' WHERE MI_NO <> 'A1'");
        }

        [Fact]
        public void LookupOnOneColumnShowsFirstMatchAndFiltersGrid()
        {
            // With ZZLOOKUP_ANY_COLUMN set to NO, the page offers a column choice whose values are
            // table-qualified column names.
            Sql("INSERT INTO ZZSETTING VALUES ('', 'ZZLOOKUP_ANY_COLUMN', 'NO')");
            string html = Open();
            Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"\"></option><option value=\"MIRHDTM.MI_NO\">Issue No.</option>", html);
            // PO-B matches only B3's reference, so B3 is shown and the grid is cut down to it.
            html = Click(html, "Lookup", "ZZLookup=PO-B", "Txt_Quick_Field=MIRHDTM.REFX_NO");
            Assert.Equal("B3", Field(html, "MI_NO"));
            Assert.Equal(new[] { "B3" }, Grid(html));
        }

        [Fact]
        public void LookupOnAnyColumnAndEditRestoresIt()
        {
            // With no column chosen and the setting absent, urgent is matched in every column: A2
            // and B3 match, and the first match, A2, is shown.
            string html = Click(Open(), "Lookup", "ZZLookup=urgent");
            Assert.Equal("A2", Field(html, "MI_NO"));
            Assert.Equal(new[] { "A2", "B3" }, Grid(html));
            // Edit is posted with both lookup fields blank, yet the page restores the earlier term
            // and keeps the grid filtered.
            html = Click(html, "Edit", "ZZLookup=", "Txt_Quick_Field=");
            Assert.Contains("<h1>UID02812A (UPDATE)</h1>", html);
            Assert.Contains("<input name=\"ZZLookup\" value=\"urgent\">", html);
            Assert.Equal(new[] { "A2", "B3" }, Grid(html));
        }

        [Fact]
        public void LookupWithNoColumnSearchesNumberAndEditKeepsThatColumn()
        {
            // With the column left empty, B is matched against the issue number only, which leaves
            // B3.
            string html = Click(Open(), "Lookup", "ZZLookup=B", "Txt_Quick_Field=");
            Assert.Equal("B3", Field(html, "MI_NO"));
            html = Click(html, "Edit", "ZZLookup=", "Txt_Quick_Field=");
            // The number column is then kept in a hidden field, so the filter survives Edit.
            Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"MI_NO\">", html);
            Assert.Equal(new[] { "B3" }, Grid(html));
            Assert.Empty(Errors(html));
        }

        [Fact]
        public void FailedLookupKeepsTheRecordOnScreen()
        {
            // When nothing matches, A1 stays on screen, the grid is empty and no error is shown.
            string html = Click(Open(), "Lookup", "ZZLookup=nothing");
            Assert.Equal("A1", Field(html, "MI_NO"));
            Assert.Empty(Grid(html));
            Assert.Empty(Errors(html));
        }

        [Fact]
        public void GridFiltersOnAPostedColumnList()
        {
            // Txt_Quick_Field may hold several columns separated by semicolons. PO-A matches A2's
            // reference and no issue number, so the grid shows only A2.
            string html = Click(Open(), "First", "ZZLookup=PO-A", "Txt_Quick_Field=MIRHDTM.MI_NO;MIRHDTM.REFX_NO");
            Assert.Equal(new[] { "A2" }, Grid(html));
        }
    }
}
