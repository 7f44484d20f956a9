-- The editing screens (users, team members, banners, page content, events and images, FAQ,
-- products), and the lists of those tables that the website and the admin share.
DELIMITER //

CREATE OR REPLACE PROCEDURE sp_getCategory(IN WebsitePageMasterId INT)
SELECT p.WebsitePageMasterId, p.PageName
FROM WebsitePageMaster p
WHERE WebsitePageMasterId < 0 OR p.WebsitePageMasterId = WebsitePageMasterId
ORDER BY p.DisplayOrder, p.WebsitePageMasterId//

CREATE OR REPLACE PROCEDURE sp_getBanner(IN PageID INT, IN ProductID INT)
BEGIN
  SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
         b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
  FROM BannerMaster b
  WHERE b.WebsitePageMasterID = PageID AND b.ProductID = ProductID
  ORDER BY b.DisplayOrder, b.BannerID;
  SELECT p.WebsitePageMasterId, p.PageName FROM WebsitePageMaster p ORDER BY p.DisplayOrder, p.WebsitePageMasterId;
END//

CREATE OR REPLACE PROCEDURE sp_GetTeamMaster()
SELECT t.TeamID, t.MemberName, t.Designation, t.Photograph, t.Description, t.Activate, t.DisplayOrder
FROM TeamMaster t
ORDER BY t.DisplayOrder, t.TeamID//

CREATE OR REPLACE PROCEDURE sp_GetArticleMaster()
SELECT a.ArticleID, a.Title, a.ArticleText, a.Activate, a.DisplayOrder
FROM ArticleMaster a
ORDER BY a.DisplayOrder, a.ArticleID//

CREATE OR REPLACE PROCEDURE Sp_GetUserById(IN UserID INT)
SELECT u.UserID, u.UserName, u.Password, u.IsActive, u.FirstName, u.LastName
FROM UserMaster u WHERE u.UserID = UserID//

CREATE OR REPLACE PROCEDURE sp_AddorUpdateUser(IN UserID INT, IN UserName VARCHAR(50), IN Password VARCHAR(250),
  IN Activate BOOLEAN, IN FirstName VARCHAR(1000), IN LastName VARCHAR(1000), IN UID INT)
IF UserID IN (0, -1) THEN
  INSERT INTO UserMaster (UserName, Password, IsActive, FirstName, LastName, CreatedBy)
  VALUES (UserName, Password, Activate, FirstName, LastName, UID);
ELSE
  UPDATE UserMaster u SET u.UserName = UserName, u.Password = Password, u.IsActive = Activate,
    u.FirstName = FirstName, u.LastName = LastName
  WHERE u.UserID = UserID;
END IF//

CREATE OR REPLACE PROCEDURE Sp_GetTeamMemberById(IN TeamID INT)
SELECT t.TeamID, t.MemberName, t.Designation, t.Photograph, t.Description, t.Activate
FROM TeamMaster t WHERE t.TeamID = TeamID//

CREATE OR REPLACE PROCEDURE sp_AddorUpdateMember(IN TeamID INT, IN MemberName VARCHAR(50), IN Designation VARCHAR(250),
  IN Photograph VARCHAR(250), IN Description VARCHAR(1000), IN Activate BOOLEAN, IN UserID INT)
IF TeamID IN (0, -1) THEN
  INSERT INTO TeamMaster (MemberName, Designation, Photograph, Description, Activate, DisplayOrder, CreatedBy)
  SELECT MemberName, Designation, Photograph, Description, Activate, COALESCE(MAX(t.DisplayOrder), 0) + 1, UserID
  FROM TeamMaster t;
ELSE
  UPDATE TeamMaster t SET t.MemberName = MemberName, t.Designation = Designation, t.Photograph = Photograph,
    t.Description = Description, t.Activate = Activate
  WHERE t.TeamID = TeamID;
END IF//

CREATE OR REPLACE PROCEDURE sp_SaveBannerMaster(IN BannerID INT, IN BannerToolTip VARCHAR(250), IN BannerImage VARCHAR(250),
  IN BackgroundImage VARCHAR(150), IN CreatedBy INT, IN EditedBy INT, IN IsActivate BOOLEAN,
  IN WebsitePageMasterID INT, IN ProductID INT)
IF BannerID IN (0, -1) THEN
  INSERT INTO BannerMaster (BannerToolTip, BannerImage, BackgroundImage, IsActive, WebsitePageMasterID, ProductID,
    DisplayOrder, CreatedBy)
  SELECT BannerToolTip, BannerImage, BackgroundImage, IsActivate, WebsitePageMasterID, ProductID,
    COALESCE(MAX(b.DisplayOrder), 0) + 1, CreatedBy
  FROM BannerMaster b;
ELSE
  UPDATE BannerMaster b SET b.BannerToolTip = BannerToolTip, b.BannerImage = BannerImage,
    b.BackgroundImage = BackgroundImage, b.IsActive = IsActivate, b.WebsitePageMasterID = WebsitePageMasterID,
    b.ProductID = ProductID, b.EditedBy = EditedBy
  WHERE b.BannerID = BannerID;
END IF//

CREATE OR REPLACE PROCEDURE sp_GetContentMaster(IN ContentMasterID INT)
SELECT c.ContentMasterID, c.PageID, c.ProductID, c.ProductName, c.ContentText, c.Section
FROM ContentMaster c WHERE c.ContentMasterID = ContentMasterID//

CREATE OR REPLACE PROCEDURE sp_AddOrUpdateContentMaster(IN PageID INT, IN ProductID INT, IN ProductName VARCHAR(250),
  IN ContentText VARCHAR(7000), IN Section VARCHAR(250))
IF EXISTS (SELECT 1 FROM ContentMaster c WHERE c.PageID = PageID AND c.ProductID = ProductID) THEN
  UPDATE ContentMaster c SET c.ProductName = ProductName, c.ContentText = ContentText, c.Section = Section
  WHERE c.PageID = PageID AND c.ProductID = ProductID;
ELSE
  INSERT INTO ContentMaster (PageID, ProductID, ProductName, ContentText, Section)
  VALUES (PageID, ProductID, ProductName, ContentText, Section);
END IF//

CREATE OR REPLACE PROCEDURE sp_getEventsandImages(IN EventId INT)
BEGIN
  SELECT i.ImageID, i.EventID, i.Description, i.ImageName, i.Activate
  FROM EventImages i WHERE i.EventID = EventId ORDER BY i.DisplayOrder, i.ImageID;
  SELECT e.EventID, e.EventTitle, e.Activate FROM EventMaster e ORDER BY e.DisplayOrder, e.EventID;
END//

CREATE OR REPLACE PROCEDURE sp_saveEventandImageDetails(IN EventID INT, IN ImageID INT, IN EventTitle VARCHAR(500),
  IN Description VARCHAR(1000), IN Activate BOOLEAN, IN ImageName VARCHAR(150))
BEGIN
  DECLARE NewEventID INT DEFAULT EventID;
  IF EventID IN (0, -1) THEN
    INSERT INTO EventMaster (EventTitle, DisplayOrder)
    SELECT EventTitle, COALESCE(MAX(e.DisplayOrder), 0) + 1 FROM EventMaster e;
    SET NewEventID = LAST_INSERT_ID();
  ELSE
    UPDATE EventMaster e SET e.EventTitle = EventTitle WHERE e.EventID = EventID;
  END IF;
  IF ImageID IN (0, -1) THEN
    INSERT INTO EventImages (EventID, ImageName, Description, Activate, DisplayOrder)
    SELECT NewEventID, ImageName, Description, Activate, COALESCE(MAX(i.DisplayOrder), 0) + 1 FROM EventImages i;
  ELSE
    UPDATE EventImages i SET i.ImageName = ImageName, i.Description = Description, i.Activate = Activate
    WHERE i.ImageID = ImageID;
  END IF;
END//

CREATE OR REPLACE PROCEDURE Sp_GetFAQById(IN FAQID INT)
SELECT f.FAQID, f.FAQQuestion, f.FAQAnswer, f.Activate FROM FAQMaster f WHERE f.FAQID = FAQID//

CREATE OR REPLACE PROCEDURE AddOrUpdateFAQMaster(IN FAQID INT, IN FAQQuestion VARCHAR(500), IN FAQAnswer TEXT,
  IN Activate BOOLEAN, IN UserID INT)
IF FAQID IN (0, -1) THEN
  INSERT INTO FAQMaster (FAQQuestion, FAQAnswer, Activate, DisplayOrder, CreatedBy)
  SELECT FAQQuestion, FAQAnswer, Activate, COALESCE(MAX(f.DisplayOrder), 0) + 1, UserID FROM FAQMaster f;
ELSE
  UPDATE FAQMaster f SET f.FAQQuestion = FAQQuestion, f.FAQAnswer = FAQAnswer, f.Activate = Activate
  WHERE f.FAQID = FAQID;
END IF//

CREATE OR REPLACE PROCEDURE sp_readProducts(IN ProductID INT)
SELECT p.ProductId, p.ParentId, p.HasSizes, p.HasChild, p.Product, p.ProductDescription, p.ProductCode,
  p.UsedForImage, p.IsFastMoversOnHome, p.UsedForText, p.Feature, p.OptionalFeatures
FROM ProductMaster p WHERE p.ProductId = ProductID//

CREATE OR REPLACE PROCEDURE sp_saveProducts(IN ProductId INT, IN ParentId INT, IN Product VARCHAR(250), IN HasChild BOOLEAN,
  IN ProductCode VARCHAR(50), IN HasSizes BOOLEAN, IN ProductDescription TEXT, IN ProductImage VARCHAR(250),
  IN IsFastMovers BOOLEAN, IN Uses TEXT, IN Features TEXT, IN OptionalFeatures TEXT)
IF ProductId IN (0, -1) THEN
  INSERT INTO ProductMaster (ParentId, Product, HasChild, ProductCode, HasSizes, ProductDescription, UsedForImage,
    IsFastMoversOnHome, UsedForText, Feature, OptionalFeatures, DisplayOrder)
  SELECT ParentId, Product, HasChild, ProductCode, HasSizes, ProductDescription, ProductImage,
    IsFastMovers, Uses, Features, OptionalFeatures, COALESCE(MAX(p.DisplayOrder), 0) + 1
  FROM ProductMaster p;
ELSE
  UPDATE ProductMaster p SET p.ParentId = ParentId, p.Product = Product, p.HasChild = HasChild,
    p.ProductCode = ProductCode, p.HasSizes = HasSizes, p.ProductDescription = ProductDescription,
    p.UsedForImage = ProductImage, p.IsFastMoversOnHome = IsFastMovers, p.UsedForText = Uses,
    p.Feature = Features, p.OptionalFeatures = OptionalFeatures
  WHERE p.ProductId = ProductId;
END IF//

DELIMITER ;
