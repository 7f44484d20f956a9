-- The website's content reads (FAQ, events and gallery, pages, products, tabs, awards) and the made-to-order enquiry.

CREATE OR REPLACE TABLE InfrastructureTabs (
  TabID INT AUTO_INCREMENT PRIMARY KEY,
  TabName VARCHAR(100),
  TabText TEXT,
  TabImage VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE AwardMaster (
  AwardID INT AUTO_INCREMENT PRIMARY KEY,
  AwardCategory VARCHAR(100),
  AwardTitle VARCHAR(250),
  AwardImage VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE CaltatorGallery (
  GalleryID INT AUTO_INCREMENT PRIMARY KEY,
  ImageName VARCHAR(150),
  Description VARCHAR(1000),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE MadeToOrder (
  MadeToOrderID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(50),
  Company VARCHAR(100),
  Address VARCHAR(250),
  City VARCHAR(50),
  Country VARCHAR(50),
  State VARCHAR(50),
  Phone VARCHAR(10),
  ZipCode VARCHAR(50),
  Fax VARCHAR(50),
  Mobile VARCHAR(10),
  WebSite VARCHAR(50),
  Email VARCHAR(50),
  FindUs VARCHAR(50),
  Product VARCHAR(50),
  EnvelopLength INT,
  Thickness INT,
  EnvelopWidth INT,
  FlapLength INT,
  NumberOfSides INT,
  NumberOfColor INT,
  QualityInPic INT,
  Image VARCHAR(150),
  AnyOtherSpecifications VARCHAR(250),
  Captcha VARCHAR(20),
  EnvelopLengthM VARCHAR(10),
  EnvelopWidthM VARCHAR(20),
  ThicknessM VARCHAR(20),
  FlagLengthM VARCHAR(20)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE sp_WebFaq()
SELECT f.FAQID, f.FAQQuestion, f.FAQAnswer, f.Activate, f.DisplayOrder
FROM FAQMaster f
ORDER BY f.DisplayOrder, f.FAQID//

CREATE OR REPLACE PROCEDURE sp_getEventMaster()
SELECT e.EventID, e.EventTitle, e.Activate, e.DisplayOrder
FROM EventMaster e
ORDER BY e.DisplayOrder, e.EventID//

CREATE OR REPLACE PROCEDURE sp_getWebMenuMaster()
SELECT p.WebsitePageMasterId, p.PageName, p.DisplayOrder
FROM WebsitePageMaster p
ORDER BY p.DisplayOrder, p.WebsitePageMasterId//

CREATE OR REPLACE PROCEDURE sp_getPageContents(IN PageID INT, IN CategoryID INT)
SELECT c.ContentMasterID, c.PageID, c.ProductID, c.ProductName, c.ContentText, c.Section
FROM ContentMaster c
WHERE c.PageID = PageID AND c.ProductID = CategoryID
ORDER BY c.ContentMasterID//

CREATE OR REPLACE PROCEDURE sp_getInfrastructureTabs()
SELECT t.TabID, t.TabName, t.TabText, t.TabImage, t.DisplayOrder
FROM InfrastructureTabs t
ORDER BY t.DisplayOrder, t.TabID//

CREATE OR REPLACE PROCEDURE sp_getHomeFastMovers()
SELECT p.ProductId, p.ParentId, p.Product, p.ProductCode, p.UsedForImage, p.DisplayOrder
FROM ProductMaster p
WHERE p.IsFastMoversOnHome
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE sp_getParentProducts()
SELECT p.ProductId, p.Product, p.HasChild, p.ProductCode, p.UsedForImage, p.DisplayOrder
FROM ProductMaster p
WHERE p.ParentId = 0
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE sp_getCategoryWiseProductData(IN CategoryId INT)
SELECT p.ProductId, p.ParentId, p.Product, p.HasChild, p.ProductCode, p.UsedForImage, p.DisplayOrder
FROM ProductMaster p
WHERE p.ParentId = CategoryId
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE sp_getGallery(IN EventID INT)
SELECT i.ImageID, i.EventID, i.ImageName, i.Description, i.Activate, i.DisplayOrder
FROM EventImages i
WHERE i.EventID = EventID
ORDER BY i.DisplayOrder, i.ImageID//

CREATE OR REPLACE PROCEDURE sp_getproductimage()
SELECT p.ProductId, p.Product, p.UsedForImage, p.OptionalFeatures
FROM ProductMaster p
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE sp_FillDropProduct()
SELECT p.ProductId, p.Product
FROM ProductMaster p
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE spx_Pager(IN PageNo INT, IN ItemsPerPage INT, OUT TotalRows INT)
BEGIN
  DECLARE Skip INT DEFAULT (PageNo - 1) * ItemsPerPage;
  SELECT COUNT(*) INTO TotalRows FROM EventImages;
  SELECT i.ImageID, i.EventID, i.ImageName, i.Description, i.Activate, i.DisplayOrder
  FROM EventImages i
  ORDER BY i.EventID, i.DisplayOrder, i.ImageID
  LIMIT Skip, ItemsPerPage;
END//

CREATE OR REPLACE PROCEDURE sp_GetRandomProducts()
SELECT p.ProductId, p.Product, p.ProductCode, p.UsedForImage
FROM ProductMaster p
ORDER BY RAND()//

CREATE OR REPLACE PROCEDURE sp_getAwardGategory()
SELECT a.AwardID, a.AwardCategory, a.AwardTitle, a.AwardImage, a.DisplayOrder
FROM AwardMaster a
ORDER BY a.AwardCategory, a.DisplayOrder, a.AwardID//

CREATE OR REPLACE PROCEDURE sp_getCaltatorGallery()
SELECT g.GalleryID, g.ImageName, g.Description, g.DisplayOrder
FROM CaltatorGallery g
ORDER BY g.DisplayOrder, g.GalleryID//

CREATE OR REPLACE PROCEDURE Sp_AddOrUdateMadeToOrder(IN MadeToOrderID INT, IN Name VARCHAR(50),
  IN Company VARCHAR(100), IN Address VARCHAR(250), IN City VARCHAR(50), IN Country VARCHAR(50),
  IN State VARCHAR(50), IN Phone VARCHAR(10), IN ZipCode VARCHAR(50), IN Fax VARCHAR(50),
  IN Mobile VARCHAR(10), IN WebSite VARCHAR(50), IN Email VARCHAR(50), IN FindUs VARCHAR(50),
  IN Product VARCHAR(50), IN EnvelopLength INT, IN Thickness INT, IN EnvelopWidth INT,
  IN FlapLength INT, IN NumberOfSides INT, IN NumberOfColor INT, IN QualityInPic INT,
  IN image VARCHAR(150), IN AnyOtherSpecifications VARCHAR(250), IN Captcha VARCHAR(20),
  IN EnvelopLengthM VARCHAR(10), IN EnvelopWidthM VARCHAR(20), IN ThicknessM VARCHAR(20),
  IN FlagLengthM VARCHAR(20))
IF MadeToOrderID IN (0, -1) THEN
  INSERT INTO MadeToOrder (Name, Company, Address, City, Country, State, Phone, ZipCode, Fax, Mobile,
    WebSite, Email, FindUs, Product, EnvelopLength, Thickness, EnvelopWidth, FlapLength, NumberOfSides,
    NumberOfColor, QualityInPic, Image, AnyOtherSpecifications, Captcha, EnvelopLengthM, EnvelopWidthM,
    ThicknessM, FlagLengthM)
  VALUES (Name, Company, Address, City, Country, State, Phone, ZipCode, Fax, Mobile,
    WebSite, Email, FindUs, Product, EnvelopLength, Thickness, EnvelopWidth, FlapLength, NumberOfSides,
    NumberOfColor, QualityInPic, image, AnyOtherSpecifications, Captcha, EnvelopLengthM, EnvelopWidthM,
    ThicknessM, FlagLengthM);
ELSE
  UPDATE MadeToOrder m SET m.Name = Name, m.Company = Company, m.Address = Address, m.City = City,
    m.Country = Country, m.State = State, m.Phone = Phone, m.ZipCode = ZipCode, m.Fax = Fax,
    m.Mobile = Mobile, m.WebSite = WebSite, m.Email = Email, m.FindUs = FindUs, m.Product = Product,
    m.EnvelopLength = EnvelopLength, m.Thickness = Thickness, m.EnvelopWidth = EnvelopWidth,
    m.FlapLength = FlapLength, m.NumberOfSides = NumberOfSides, m.NumberOfColor = NumberOfColor,
    m.QualityInPic = QualityInPic, m.Image = image, m.AnyOtherSpecifications = AnyOtherSpecifications,
    m.Captcha = Captcha, m.EnvelopLengthM = EnvelopLengthM, m.EnvelopWidthM = EnvelopWidthM,
    m.ThicknessM = ThicknessM, m.FlagLengthM = FlagLengthM
  WHERE m.MadeToOrderID = MadeToOrderID;
END IF//

DELIMITER ;
