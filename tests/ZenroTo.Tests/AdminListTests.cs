/*
 * Checks AdminCommonFunctions' list, search, save, reorder and delete calls for FAQs, articles,
 * events and their images, products with features and sizes, admin users and team members against
 * the database behind Db.Dal. Rows are seeded with SQL through Db.Exec or through the save calls
 * themselves, and each test finds its own rows by id or by a Db.Unique name. Moves are checked by
 * reading DisplayOrder directly with Order.
 */
using System.Data;
using System.Linq;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class AdminListTests
    {
        /// <summary>
        /// Expression-bodied, so each use builds a new AdminCommonFunctions over the shared Db.Dal.
        /// </summary>
        static AdminCommonFunctions Admin => new AdminCommonFunctions(Db.Dal);

        /// <summary>
        /// SingleOrDefault gives null when the id is absent and throws if the filter matches more
        /// than one row.
        /// </summary>
        static DataRow Row(DataTable Table, string Column, int Id) => Table.Select(Column + " = " + Id).SingleOrDefault();

        // A row that goes last in its table's order.
        static int Add(string Table, string Column, string Value) => Db.Exec("INSERT INTO " + Table + " (" + Column
            + ", DisplayOrder) SELECT @p0, COALESCE(MAX(DisplayOrder), 0) + 1 FROM " + Table, Value);

        /// <summary>
        /// Db.Exec's result is read here as the DisplayOrder of the row with that id.
        /// </summary>
        static int Order(string Table, string Column, int Id) => Db.Exec("SELECT DisplayOrder FROM " + Table + " WHERE " + Column + " = @p0", Id);

        [Fact]
        public void FaqAndArticlesAreListedSearchedAndDeleted()
        {
            string Question = Db.Unique("q");
            int Faq = Add("FAQMaster", "FAQQuestion", Question);
            Assert.NotNull(Row(Admin.GetFAQMaster(), "FAQID", Faq));
            // Drops the first two characters of the question, so the search must match on part of
            // the text to find the one row.
            Assert.Equal(Faq, (int)Admin.SearchMemberByQuestion(Question.Substring(2)).Rows.Cast<DataRow>().Single()["FAQID"]);
            Assert.True(Admin.DeleteFAQBYID(Faq));
            Assert.Null(Row(Admin.GetFAQMaster(), "FAQID", Faq));

            string Title = Db.Unique("t");
            // Both articles share Title and Next is added straight after Article, so their
            // DisplayOrder values are adjacent.
            int Article = Add("ArticleMaster", "Title", Title), Next = Add("ArticleMaster", "Title", Title);
            int Top = Order("ArticleMaster", "ArticleID", Article);
            Assert.NotNull(Row(Admin.GetArticleMaster(), "ArticleID", Article));
            Assert.Equal(2, Admin.SearchByTitle(Title).Rows.Count);
            // With 2, the assertion expects Article to move down one place, to Top + 1, Next's old
            // place.
            Admin.MoveUpDownByDisplayOrder1(Article, 2);
            Assert.Equal(Top + 1, Order("ArticleMaster", "ArticleID", Article));
            Assert.True(Admin.DeleteArticleByID(Article) && Admin.DeleteArticleByID(Next));
            Assert.Equal(0, Admin.SearchByTitle(Title).Rows.Count);
        }

        [Fact]
        public void FaqMovesUpAndDownBySwappingWithItsNeighbour()
        {
            // Added back to back at the end of the order, so First has Top and Second Top + 1.
            int First = Add("FAQMaster", "FAQQuestion", Db.Unique("q")), Second = Add("FAQMaster", "FAQQuestion", Db.Unique("q"));
            int Top = Order("FAQMaster", "FAQID", First);
            // With 1, Second swaps with First above it; MoveUpDownByOrder with 2 then swaps them
            // back.
            Admin.MoveUpDownByDisplayOrder(Second, 1);
            Assert.Equal(Top, Order("FAQMaster", "FAQID", Second));
            Assert.Equal(Top + 1, Order("FAQMaster", "FAQID", First));
            Admin.MoveUpDownByOrder(Second, 2);
            Assert.Equal(Top + 1, Order("FAQMaster", "FAQID", Second));
            Assert.Equal(Top, Order("FAQMaster", "FAQID", First));
            // Second is now last, so moving it down again leaves its order at Top + 1.
            Admin.MoveUpDownByDisplayOrder(Second, 2);
            Assert.Equal(Top + 1, Order("FAQMaster", "FAQID", Second));
        }

        [Fact]
        public void EventsAndTheirImagesAreSavedListedOrderedAndDeleted()
        {
            string Title = Db.Unique("ev");
            Admin.SaveEvent(Title, true);
            DataRow Saved = Admin.GetEvent().Select("EventTitle = '" + Title + "'").Single();
            int Event = (int)Saved["EventID"];
            Assert.True((bool)Saved["Activate"]);
            Assert.Equal(Title, Admin.GetEventById(Event).Tables[0].Rows[0]["EventTitle"]);

            // -1 and 0 both add a new image here; passing an existing ImageID, as below, updates
            // that image instead.
            Assert.True(Admin.SaveEventGallery(Event, -1, Title, "one", true, "1.jpg"));
            Admin.SaveEventGallery(Event, 0, Title, "two", true, "2.jpg");
            DataTable Images = Admin.GetEventImages(Title);
            Assert.Equal(new[] { "1.jpg", "2.jpg" }, Images.Rows.Cast<DataRow>().Select(r => (string)r["ImageName"]));
            int One = (int)Images.Rows[0]["ImageID"], Two = (int)Images.Rows[1]["ImageID"];
            Assert.Equal(Title, Row(Admin.GetEventandImages(), "ImageID", Two)["EventTitle"]);

            Admin.SaveEventGallery(Event, Two, Title, "second", true, "b.jpg");
            // Moving Two to position 1 puts it before image one, so the list reads b.jpg, 1.jpg
            // after the update renamed it.
            Admin.ChangeImagesOrder(Two, 1);
            Images = Admin.GetEventImages(Title);
            Assert.Equal(new[] { "b.jpg", "1.jpg" }, Images.Rows.Cast<DataRow>().Select(r => (string)r["ImageName"]));
            Assert.Equal("second", Images.Rows[0]["Description"]);

            Assert.True(Admin.DeleteImageByID(One));
            Assert.Equal(1, Admin.GetEventImages(Title).Rows.Count);
            Assert.True(Admin.DeleteEventByID(Event));
            Assert.Equal(0, Admin.GetEventById(Event).Tables[0].Rows.Count);
        }

        [Fact]
        public void ProductsFeaturesAndSizesAreListedOrderedAndDeleted()
        {
            int Product = Db.Exec("INSERT INTO ProductMaster (Product, HasSizes) VALUES (@p0, TRUE)", Db.Unique("p"));
            Assert.NotNull(Row(Admin.GetProductsMaster(), "ProductId", Product));

            // The save returns a DataSet whose first row carries the feature's id; -1 and 0 both
            // add.
            int A = (int)Admin.SaveProductFeatureMaster(-1, Product, false, "a.png", "A").Tables[0].Rows[0]["ProductFeaturesID"];
            int B = (int)Admin.SaveProductFeatureMasterIsOptional(0, Product, false, "b.png", "B").Tables[0].Rows[0]["ProductFeaturesID"];
            // Moving B to 1 puts it ahead of A, which was saved first.
            Admin.ChangeOrderProductFeatureMaster(B, Product, false, 1);
            DataTable Features = Admin.GetProductFeatureMaster(Product).Tables[0];
            Assert.Equal(new[] { B, A }, Features.Rows.Cast<DataRow>().Select(r => (int)r["ProductFeaturesID"]));
            Assert.True(Admin.DeleteProductFeaturesID(B));
            Assert.Equal(1, Admin.GetProductFeatureMaster(Product).Tables[0].Rows.Count);

            // Size rows carry their own ProductId, the value the save returns and the order and
            // delete calls take.
            int S = (int)Admin.SaveHasSizeaProducts(-1, Product, "small", "S1", "S", 10, 100, "s.png", "use", "f").Tables[0].Rows[0]["ProductId"];
            int L = (int)Admin.SaveHasSizeaProducts(0, Product, "large", "L1", "L", 20, 50, "l.png", "use", "f").Tables[0].Rows[0]["ProductId"];
            Admin.ChangeOrderProductHasSizes(S, Product, 2);
            Assert.Equal(new[] { L, S }, Admin.GetHasSizesProducts(Product).Rows.Cast<DataRow>().Select(r => (int)r["ProductId"]));
            Assert.True(Admin.DeleteHasSizesProductById(S));
            Assert.Equal(new[] { L }, Admin.GetHasSizesProducts(Product).Rows.Cast<DataRow>().Select(r => (int)r["ProductId"]));
            Assert.True(Admin.DeleteProductById(Product));
            Assert.Null(Row(Admin.GetProductsMaster(), "ProductId", Product));
        }

        [Fact]
        public void FeatureAndSizeSavesAddThenUpdate()
        {
            int Product = Db.Exec("INSERT INTO ProductMaster (Product) VALUES (@p0)", Db.Unique("p"));
            int F = (int)Admin.SaveProductFeatureMaster(0, Product, false, "a.png", "A").Tables[0].Rows[0]["ProductFeaturesID"];
            // Saving with F's id updates that feature instead of adding one, so exactly one
            // feature remains, now optional with C and c.png.
            DataRow Updated = Admin.SaveProductFeatureMasterIsOptional(F, Product, true, "c.png", "C").Tables[0].Rows[0];
            Assert.Equal(F, (int)Updated["ProductFeaturesID"]);
            DataRow Read = Admin.GetProductFeatureMaster(Product).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.True((bool)Read["IsOptional"]);
            Assert.Equal("C", Read["Description"]);
            Assert.Equal("c.png", Read["ImagePath"]);

            int S = (int)Admin.SaveHasSizeaProducts(-1, Product, "small", "S1", "S", 10, 100, "s.png", "use", "f").Tables[0].Rows[0]["ProductId"];
            // Saving with S's id replaces all eight size fields, which the comparison below reads
            // back column by column.
            Admin.SaveHasSizeaProducts(S, Product, "medium", "M1", "M", 15, 80, "m.png", "uses", "g");
            DataRow Size = Admin.GetHasSizesProducts(Product).Rows.Cast<DataRow>().Single();
            Assert.Equal(S, (int)Size["ProductId"]);
            // 15 and 80 are boxed ints, so Assert.Equal passes only if Guage and PackQty come back
            // as Int32.
            Assert.Equal(new object[] { "medium", "M1", "M", 15, 80, "m.png", "uses", "g" },
                new[] { "Product", "ProductCode", "Size", "Guage", "PackQty", "UsedForImage", "UsedForText", "Feature" }.Select(c => Size[c]));
        }

        [Fact]
        public void AdminUsersAndMembersAreListedSearchedAndDeleted()
        {
            string Name = Db.Unique("u");
            int User = Db.Exec("INSERT INTO UserMaster (UserName, Password) VALUES (@p0, 'pw')", Name);
            Assert.NotNull(Row(Admin.GetAdminUsers(), "UserID", User));
            // Searches by the name without its first character, so a partial match must find the
            // user.
            Assert.Equal(User, (int)Admin.SearchUserByName(Name.Substring(1)).Rows[0]["UserID"]);
            Assert.True(Admin.DeleteUser(User));
            Assert.Equal(0, Admin.SearchUserByName(Name).Rows.Count);

            string Member = Db.Unique("m");
            int Team = Db.Exec("INSERT INTO TeamMaster (MemberName) VALUES (@p0)", Member);
            Assert.NotNull(Row(Admin.GetAdminMembers(), "TeamID", Team));
            // Members are searched by part of the name in the same way as users.
            Assert.Equal(Team, (int)Admin.SearchMemberByName(Member.Substring(1)).Rows[0]["TeamID"]);
            Assert.True(Admin.DeleteMember(Team));
            Assert.Null(Row(Admin.GetAdminMembers(), "TeamID", Team));
        }
    }
}
