/*
 * Tests adding, editing, deleting and user-defined actions on the header page. Each test seeds
 * rows with Header or Sql, and the database is rebuilt for every test. It then drives the page by
 * clicking captions found in the returned HTML. Finally it checks the shown fields, the error list
 * and the stored rows, so the tests cover both the screen and the database.
 */
using Xunit;

namespace UID02812A.Tests
{
    public class EditTests : Page
    {
        /// <summary>
        /// Name=value pairs that Click posts over the form's fields when saving. They supply the
        /// company, date and reference, while New supplies the transaction, order type and
        /// warehouse defaults.
        /// </summary>
        private static readonly string[] NewHeader = { "Txt_MIRHDTM_COMP_CODE=C01", "Txt_MIRHDTM_TRANS_DATE=2026-12-14", "Txt_MIRHDTM_REFX_NO=R1" };

        [Fact]
        public void NewClearsTheFormAndFillsDefaults()
        {
            // A shown header is needed so that Cancel has a record to return to.
            Header("A1");
            string html = Click(Open(), "New");
            Assert.Contains("<h1>UID02812A (ADDNEW)</h1>", html);
            Assert.Equal("", Field(html, "MI_NO"));
            Assert.Equal("MI01", Field(html, "TRANS_CODE"));
            Assert.Equal("MI", Field(html, "ODTP_CODE"));
            Assert.Equal("WH01", Field(html, "WH_CODE"));
            Assert.Contains(">Save<", html);
            // Cancel leaves ADDNEW mode and brings back the header shown before New, not an empty
            // form.
            html = Click(html, "Cancel");
            Assert.Contains("<h1>UID02812A (VIEW)</h1>", html);
            Assert.Equal("A1", Field(html, "MI_NO"));
        }

        [Fact]
        public void SaveAddsDraftWithNumberPerCompanyAndOrderType()
        {
            // Adds a second company for the last save, and an ADMIN permission row whose security
            // code and right are stamped on the new header.
            Sql("INSERT INTO ZNCOMPTM (COMP_CODE) VALUES ('C02'); INSERT INTO ZZDATAPERM (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'MIRHDTM', 'S1', 10)");
            string html = Click(Click(Open(), "New"), "Save", NewHeader);
            Assert.Empty(Errors(html));
            Assert.Contains("<h1>UID02812A (VIEW)</h1>", html);
            Assert.Equal("C01MI000001", Field(html, "MI_NO"));
            Assert.Equal("Draft", Field(html, "ODTP_STATUS"));
            Assert.Equal("2026-12-14", Field(html, "TRANS_DATE"));
            Assert.Equal("ADMIN", Caption(html, "UZADD_USER"));
            Assert.Equal("10", Caption(html, "USECURITY_RIGHT"));
            // The stored date carries a 00:00:00 time part, while the form shows only the date.
            Assert.Equal(new[] { "ADMIN S1 10 2026-12-14 00:00:00" }, Sql("SELECT ZADD_USER || ' ' || ZSECURITY_CODE1 || ' ' || ZSECURITY_RIGHT || ' ' || TRANS_DATE FROM MIRHDTM"));
            // The number is company code, order type code and a six-digit counter, so a second C01
            // save gives C01MI000002.
            Assert.Equal("C01MI000002", Field(Click(Click(html, "New"), "Save", NewHeader), "MI_NO"));
            // C02 keeps its own counter and starts at C02MI000001. No reference is posted here, so
            // the reference is optional.
            Assert.Equal("C02MI000001", Field(Click(Click(html, "New"), "Save", "Txt_MIRHDTM_COMP_CODE=C02", "Txt_MIRHDTM_TRANS_DATE=2026-12-14"), "MI_NO"));
        }

        [Fact]
        public void SaveReportsMissingAndUnknownCodes()
        {
            // Without NewHeader the company and date are missing. The warehouse is blanked
            // explicitly and the order type is set to a code with no master row.
            string html = Click(Click(Open(), "New"), "Save", "Txt_MIRHDTM_WH_CODE=", "Txt_MIRHDTM_ODTP_CODE=XX");
            // Errors come in this order as "column: logistic refx"; only the unknown code carries
            // the posted value.
            Assert.Equal(new[] { "COMP_CODE: DataMiss", "WH_CODE: DataMiss", "TRANS_DATE: DataMiss", "ODTP_CODE: DataNotFd XX" }, Errors(html));
            Assert.Contains("<h1>UID02812A (ADDNEW)</h1>", html);
            // A failed check writes neither the header nor a ZZHDKEY row, so no number is used up.
            Assert.Equal(new[] { "0", "0" }, Sql("SELECT COUNT(*) FROM MIRHDTM UNION ALL SELECT COUNT(*) FROM ZZHDKEY"));
        }

        [Fact]
        public void SaveOfATakenNumberKeepsNothing()
        {
            // Seeds the exact number the first C01 save would generate, so the new key collides.
            Header("C01MI000001");
            string html = Click(Click(Open(), "New"), "Save", NewHeader);
            Assert.Equal(new[] { "MI_NO: DataExist C01MI000001" }, Errors(html));
            // The counter row is not kept after the collision, so the next save tries the same
            // number again.
            Assert.Empty(Sql("SELECT LAST_NO FROM ZZHDKEY"));
        }

        [Fact]
        public void EditSaveUpdatesTheHeaderWithStamps()
        {
            Header("A1"); Header("A2");
            // Pick presses the Open button in A2's grid row, and Edit then switches that header to
            // UPDATE.
            string html = Click(Pick(Open(), "A2"), "Edit");
            Assert.Contains("<h1>UID02812A (UPDATE)</h1>", html);
            // The reference input needs a value attribute, because Submit only reposts what it
            // finds there.
            Assert.Contains("name=\"Txt_MIRHDTM_REFX_NO\" value", html);
            html = Click(html, "Save", "Txt_MIRHDTM_REFX_NO=R9");
            Assert.Empty(Errors(html));
            Assert.Equal("R9", Field(html, "REFX_NO"));
            Assert.Equal("ADMIN", Caption(html, "UZCHG_USER"));
            // Only the edited row gets a change date, together with the change user.
            Assert.Equal(new[] { "A2 R9 ADMIN" }, Sql("SELECT MI_NO || ' ' || REFX_NO || ' ' || ZCHG_USER FROM MIRHDTM WHERE ZCHG_DATE IS NOT NULL"));
        }

        [Fact]
        public void PostedHeaderIsRefused()
        {
            // Status C makes the header posted, which the page refuses to change.
            Header("A1", "C");
            string html = Click(Click(Open(), "Edit"), "Save", "Txt_MIRHDTM_REFX_NO=R9");
            Assert.Equal(new[] { "MI_NO: Posted A1" }, Errors(html));
            // The reference is read back still empty, so the refused update wrote nothing.
            Assert.Equal(new[] { "" }, Sql("SELECT REFX_NO FROM MIRHDTM"));
            // Delete is refused with the same Posted error.
            Assert.Equal(new[] { "MI_NO: Posted A1" }, Errors(Click(Open(), "Delete")));
        }

        [Fact]
        public void DeleteRemovesHeaderAndItsLinesAndShowsTheNext()
        {
            Header("A1"); Header("A2");
            // Two detail lines belong to A1 and one belongs to A2.
            Sql("INSERT INTO MIRDTLM VALUES ('A1', 1), ('A1', 2), ('A2', 1)");
            string html = Click(Open(), "Delete");
            Assert.Empty(Errors(html));
            Assert.Equal("A2", Field(html, "MI_NO"));
            // A1 and both of its lines are gone, A2 keeps its line, and the page moves on to A2.
            Assert.Equal(new[] { "A2", "A2" }, Sql("SELECT MI_NO FROM MIRHDTM UNION ALL SELECT MI_NO FROM MIRDTLM"));
            // Without the line table the next delete fails inside the handler, which is reported
            // as SystemError.
            Sql("DROP TABLE MIRDTLM");
            Assert.Contains("UID02812A: SystemError", Errors(Click(html, "Delete"))[0]);
            // The header survives the failed line delete, so header and lines are removed together
            // or not at all.
            Assert.Equal(new[] { "A2" }, Sql("SELECT MI_NO FROM MIRHDTM"));
        }

        [Fact]
        public void UserDefinedActionKeepsTheRecord()
        {
            Header("A1");
            // No button carries this event, so Submit posts it directly with UPDATE status. The
            // page stays in UPDATE with A1 still loaded.
            string html = Submit(Open(), "USERDEF:APPROVE:A1", "UPDATE");
            Assert.Empty(Errors(html));
            Assert.Contains("<h1>UID02812A (UPDATE)</h1>", html);
            Assert.Equal("A1", Field(html, "MI_NO"));
            Assert.Equal("MI01", Field(html, "TRANS_CODE"));
        }
    }
}
