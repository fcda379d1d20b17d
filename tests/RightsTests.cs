/*
 * Checks access rights and data permission rules. A user with no rights is tested through the
 * page, and the model class is called directly on a StreamContext over the test database. Both
 * routes must refuse or hide the same records, and the model must build grid rows and keys for
 * search results.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02812A.Tests
{
    public class RightsTests : Page
    {
        [Fact]
        public void UserWithoutRightsIsRefusedEveryEvent()
        {
            Header("A1");
            // Block LIVE0002 signs in as GUEST, who has no rights rows.
            Sql("INSERT INTO ZZLIVE VALUES ('LIVE0002', 'GUEST', 'EN')");
            string html = Open("LIVE0002");
            Assert.Equal(new[] { "UID02812A: NotAccessRight" }, Errors(html));
            // Without access no header is loaded, and the audit captions are not rendered at all.
            Assert.Equal("", Field(html, "MI_NO"));
            Assert.Null(Caption(html, "UZADD_USER"));
            // Each event is refused with its own right name before any data is touched, so A1
            // survives.
            Assert.Equal(new[] { "UID02812A: NotAddnewRight" }, Errors(Submit(html, "ADDNEW", "VIEW")));
            Assert.Equal(new[] { "UID02812A: NotUpdateRight" }, Errors(Submit(html, "UPDATE", "VIEW", set: "Txt_MIRHDTM_MI_NO=A1")));
            Assert.Equal(new[] { "UID02812A: NotDeleteRight" }, Errors(Submit(html, "DELETE", "VIEW", set: "Txt_MIRHDTM_MI_NO=A1")));
            Assert.Equal(new[] { "A1" }, Sql("SELECT MI_NO FROM MIRHDTM"));
        }

        [Fact]
        public void DataPermissionRuleHidesHeadersAboveTheUsersRight()
        {
            // The headers carry security rights 50, 10 and 50.
            Header("A1", right: 50); Header("A2", right: 10); Header("A3", right: 50);
            // The rule lets ADMIN see only headers whose right is not above 10, which leaves A2
            // alone.
            Sql("INSERT INTO ZZDATAPERM (LOGON_ID, TABLE_NAME, SECURITY_RIGHT) VALUES ('ADMIN', 'MIRHDTM', 10)");
            string html = Open();
            Assert.Equal("A2", Field(html, "MI_NO"));
            // Next from A2 hits the end, because A3 is hidden rather than refused.
            Assert.Equal(new[] { "MI_NO: DataEOF DataEOF" }, Errors(Click(html, "Next")));
            // Opening A3 by its link loads an empty form.
            Assert.Equal("", Field(Open(more: "lnk_MIRHDTM_MI_NO=A3"), "TRANS_CODE"));
            html = Submit(html, "UPDATE", "VIEW", set: "Txt_MIRHDTM_MI_NO=A3");
            Assert.Equal(new[] { "MI_NO: DataNotFd" }, Errors(html));
            Assert.Equal(new[] { "MI_NO: DataNotFd" }, Errors(Submit(html, "DELETE", "VIEW", set: "Txt_MIRHDTM_MI_NO=A3")));
            // None of the three rows was stamped as changed.
            Assert.Equal(new[] { "3" }, Sql("SELECT COUNT(*) FROM MIRHDTM WHERE ZCHG_DATE IS NULL"));
            UID02812AM model = Model("ADMIN");
            // The test resets the entity with Default before each direct model call.
            model.Default(new UID02812AE());
            Assert.Equal("DataNotFd", model.Delete(new UID02812AE { MI_NO = "A3" }).Exceptions[0].Logistic);
            model.Default(new UID02812AE());
            Assert.Equal("A2", model.Retrieves(new XEventArgs { UDEF_CODE = "FIRST" }, new UID02812AE()).MI_NO);
        }

        /// <summary>
        /// Trans and ZZLOGON_ID are set in the initializer, so both exist when Initialize runs.
        /// </summary>
        private static UID02812AM Model(string logonId)
        {
            UID02812AM model = new UID02812AM { Trans = new StreamContext(ZZGeneral.DbName()), ZZLOGON_ID = logonId };
            model.Initialize();
            return model;
        }

        /// <summary>
        /// A fresh model per search keeps one call's state out of the next.
        /// </summary>
        private static UID02812AE Search(string logonId, XEventArgs args)
        {
            return Model(logonId).Search(args, new UID02812AE());
        }

        [Fact]
        public void SearchFiltersAndMakesKeysOfTheQuery()
        {
            Header("A1"); Header("A2"); Header("B1");
            // T1 and V1 pair a column with a search value; Top caps the rows.
            XEventArgs args = new XEventArgs { Top = 5 };
            args.Data["T1"] = "MIRHDTM.MI_NO";
            args.Data["V1"] = "A";
            Wxf rows = Search("ADMIN", args).Wxf;
            Assert.Equal(new object[] { "A1", "A2" }, rows.Rows.ConvertAll(r => r["MI_NO"]));
            // PK_DATA is the base64 of the row key, here "MI_NO=A2".
            Assert.Equal(ZZGeneral.Base64Encoder("MI_NO=A2"), rows.Rows[1]["PK_DATA"]);
            for (int inx = 10; inx < 20; inx++) Header("C" + inx);
            // With 13 headers, Top 11 yields 12 rows.
            Assert.Equal(12, Search("ADMIN", new XEventArgs { Top = 11 }).Wxf.Rows.Count);
            // GUEST's refusal carries no refx, which leaves the trailing space.
            Assert.Equal(new[] { "UID02812A: NotAccessRight " }, Search("GUEST", args).Exceptions.ConvertAll(e => e.Name + ": " + e.Logistic + " " + e.Refx));
            // A column text carrying SQL makes Search throw instead of building the query.
            args.Data["T2"] = "MIRHDTM.MI_NO) OR (1=1";
            args.Data["V2"] = "x";
            Assert.Throws<LogisticException>(() => Search("ADMIN", args));
        }
    }
}
