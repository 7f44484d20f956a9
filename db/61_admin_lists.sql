-- Admin lists (jobs 29-32): FAQ and articles, events and gallery, products and their features, users and team members.
CREATE OR REPLACE TABLE ProductFeatureMaster (
  ProductFeaturesID INT AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  IsOptional BOOLEAN NOT NULL DEFAULT FALSE,
  ImagePath VARCHAR(250),
  Description TEXT,
  DisplayOrder INT NOT NULL DEFAULT 0
);

DELIMITER //

-- FAQ and articles. A move swaps DisplayOrder with the neighbour: MoveWhat 1 up (the next smaller
-- DisplayOrder), 2 down (the next larger).
CREATE OR REPLACE PROCEDURE sp_GetFAQMaster()
SELECT f.FAQID, f.FAQQuestion, f.FAQAnswer, f.Activate, f.DisplayOrder
FROM FAQMaster f
ORDER BY f.DisplayOrder, f.FAQID//

CREATE OR REPLACE PROCEDURE sp_SearchByQuestion(IN FAQQuestion VARCHAR(500))
SELECT f.FAQID, f.FAQQuestion, f.FAQAnswer, f.Activate, f.DisplayOrder
FROM FAQMaster f
WHERE f.FAQQuestion LIKE CONCAT('%', FAQQuestion, '%')
ORDER BY f.DisplayOrder, f.FAQID//

CREATE OR REPLACE PROCEDURE DeleteFAQByID(IN FAQID INT)
DELETE f FROM FAQMaster f WHERE f.FAQID = FAQID//

CREATE OR REPLACE PROCEDURE Sp_MoveUpDownFAQ(IN ID INT, IN MoveWhat INT)
BEGIN
  DECLARE Cur, OtherID, OtherOrder INT;
  SELECT f.DisplayOrder INTO Cur FROM FAQMaster f WHERE f.FAQID = ID;
  SELECT f.FAQID, f.DisplayOrder INTO OtherID, OtherOrder FROM FAQMaster f
  WHERE IF(MoveWhat = 1, f.DisplayOrder < Cur, MoveWhat = 2 AND f.DisplayOrder > Cur)
  ORDER BY IF(MoveWhat = 1, -f.DisplayOrder, f.DisplayOrder), f.FAQID LIMIT 1;
  IF OtherID IS NOT NULL THEN
    UPDATE FAQMaster f SET f.DisplayOrder = OtherOrder WHERE f.FAQID = ID;
    UPDATE FAQMaster f SET f.DisplayOrder = Cur WHERE f.FAQID = OtherID;
  END IF;
END//

CREATE OR REPLACE PROCEDURE Sp_MoveUpDownEcomFAQ(IN ID INT, IN MoveWhat INT)
CALL Sp_MoveUpDownFAQ(ID, MoveWhat)//

CREATE OR REPLACE PROCEDURE sp_SearchByTitle(IN Title VARCHAR(500))
SELECT a.ArticleID, a.Title, a.ArticleText, a.Activate, a.DisplayOrder
FROM ArticleMaster a
WHERE a.Title LIKE CONCAT('%', Title, '%')
ORDER BY a.DisplayOrder, a.ArticleID//

CREATE OR REPLACE PROCEDURE DeleteArticleByID(IN ArticleID INT)
DELETE a FROM ArticleMaster a WHERE a.ArticleID = ArticleID//

CREATE OR REPLACE PROCEDURE sp_ArticleUpDown(IN ID INT, IN MoveWhat INT)
BEGIN
  DECLARE Cur, OtherID, OtherOrder INT;
  SELECT a.DisplayOrder INTO Cur FROM ArticleMaster a WHERE a.ArticleID = ID;
  SELECT a.ArticleID, a.DisplayOrder INTO OtherID, OtherOrder FROM ArticleMaster a
  WHERE IF(MoveWhat = 1, a.DisplayOrder < Cur, MoveWhat = 2 AND a.DisplayOrder > Cur)
  ORDER BY IF(MoveWhat = 1, -a.DisplayOrder, a.DisplayOrder), a.ArticleID LIMIT 1;
  IF OtherID IS NOT NULL THEN
    UPDATE ArticleMaster a SET a.DisplayOrder = OtherOrder WHERE a.ArticleID = ID;
    UPDATE ArticleMaster a SET a.DisplayOrder = Cur WHERE a.ArticleID = OtherID;
  END IF;
END//

-- Events and their gallery. Added rows go last in their list.
CREATE OR REPLACE PROCEDURE sp_SaveEvent(IN EventName VARCHAR(500), IN Activate BOOLEAN)
BEGIN
  DECLARE NextOrder INT;
  SELECT COALESCE(MAX(e.DisplayOrder), 0) + 1 INTO NextOrder FROM EventMaster e;
  INSERT INTO EventMaster (EventTitle, Activate, DisplayOrder) VALUES (EventName, Activate, NextOrder);
END//

CREATE OR REPLACE PROCEDURE sp_GetEvent()
SELECT e.EventID, e.EventTitle, e.Activate, e.DisplayOrder
FROM EventMaster e
ORDER BY e.DisplayOrder, e.EventID//

CREATE OR REPLACE PROCEDURE sp_GetEventById(IN EventId INT)
SELECT e.EventID, e.EventTitle, e.Activate, e.DisplayOrder
FROM EventMaster e
WHERE e.EventID = EventId//

CREATE OR REPLACE PROCEDURE DeleteEventByID(IN EventID INT)
DELETE e FROM EventMaster e WHERE e.EventID = EventID//

CREATE OR REPLACE PROCEDURE sp_GetAdminEventandImages()
SELECT i.ImageID, i.EventID, e.EventTitle, i.ImageName, i.Description, i.Activate, i.DisplayOrder
FROM EventImages i JOIN EventMaster e ON e.EventID = i.EventID
ORDER BY e.DisplayOrder, e.EventID, i.DisplayOrder, i.ImageID//

CREATE OR REPLACE PROCEDURE sp_saveEventandImage(IN EventID INT, IN ImageID INT, IN EventTitle VARCHAR(500),
  IN Description VARCHAR(1000), IN Activate BOOLEAN, IN ImageName VARCHAR(150))
CALL sp_saveEventandImageDetails(EventID, ImageID, EventTitle, Description, Activate, ImageName)//

CREATE OR REPLACE PROCEDURE sp_getEventImages(IN EventTitle VARCHAR(500))
SELECT i.ImageID, i.EventID, e.EventTitle, i.ImageName, i.Description, i.Activate, i.DisplayOrder
FROM EventImages i JOIN EventMaster e ON e.EventID = i.EventID
WHERE e.EventTitle = EventTitle
ORDER BY i.DisplayOrder, i.ImageID//

CREATE OR REPLACE PROCEDURE Sp_MoveUpDownImageGallery(IN ID INT, IN MoveWhat INT)
BEGIN
  DECLARE Cur, Ev, OtherID, OtherOrder INT;
  SELECT i.DisplayOrder, i.EventID INTO Cur, Ev FROM EventImages i WHERE i.ImageID = ID;
  SELECT i.ImageID, i.DisplayOrder INTO OtherID, OtherOrder FROM EventImages i
  WHERE i.EventID = Ev AND IF(MoveWhat = 1, i.DisplayOrder < Cur, MoveWhat = 2 AND i.DisplayOrder > Cur)
  ORDER BY IF(MoveWhat = 1, -i.DisplayOrder, i.DisplayOrder), i.ImageID LIMIT 1;
  IF OtherID IS NOT NULL THEN
    UPDATE EventImages i SET i.DisplayOrder = OtherOrder WHERE i.ImageID = ID;
    UPDATE EventImages i SET i.DisplayOrder = Cur WHERE i.ImageID = OtherID;
  END IF;
END//

CREATE OR REPLACE PROCEDURE DeleteImageByID(IN ImageId INT)
DELETE i FROM EventImages i WHERE i.ImageID = ImageId//

-- Products, their features (ProductFeatureMaster) and their sizes (child rows of ProductMaster).
CREATE OR REPLACE PROCEDURE sp_getProdyctMaster()
SELECT p.ProductId, p.ParentId, p.Product, p.HasChild, p.ProductCode, p.HasSizes, p.ProductDescription,
       p.UsedForImage, p.IsFastMoversOnHome, p.UsedForText, p.Feature, p.OptionalFeatures, p.Size,
       p.Guage, p.PackQty, p.DisplayOrder
FROM ProductMaster p
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE DeleteProductByID(IN PID INT)
DELETE p FROM ProductMaster p WHERE p.ProductId = PID//

CREATE OR REPLACE PROCEDURE sp_readProductFeatures(IN ProductId INT)
SELECT f.ProductFeaturesID, f.ProductID, f.IsOptional, f.ImagePath, f.Description, f.DisplayOrder
FROM ProductFeatureMaster f
WHERE f.ProductID = ProductId
ORDER BY f.IsOptional, f.DisplayOrder, f.ProductFeaturesID//

CREATE OR REPLACE PROCEDURE sp_saveOrUpdateFeatureData(IN ProductFeaturesID INT, IN ProductID INT,
  IN IsOptional BOOLEAN, IN ImagePath VARCHAR(250), IN Description TEXT)
BEGIN
  DECLARE NextOrder INT;
  IF ProductFeaturesID IN (0, -1) THEN
    SELECT COALESCE(MAX(f.DisplayOrder), 0) + 1 INTO NextOrder FROM ProductFeatureMaster f
    WHERE f.ProductID = ProductID AND f.IsOptional = IsOptional;
    INSERT INTO ProductFeatureMaster (ProductID, IsOptional, ImagePath, Description, DisplayOrder)
    VALUES (ProductID, IsOptional, ImagePath, Description, NextOrder);
    SET ProductFeaturesID = LAST_INSERT_ID();
  ELSE
    UPDATE ProductFeatureMaster f SET f.ProductID = ProductID, f.IsOptional = IsOptional,
      f.ImagePath = ImagePath, f.Description = Description
    WHERE f.ProductFeaturesID = ProductFeaturesID;
  END IF;
  SELECT f.ProductFeaturesID, f.ProductID, f.IsOptional, f.ImagePath, f.Description, f.DisplayOrder
  FROM ProductFeatureMaster f WHERE f.ProductFeaturesID = ProductFeaturesID;
END//

CREATE OR REPLACE PROCEDURE sp_saveOrUpdateFeatureDataIsOptional(IN ProductFeaturesID INT, IN ProductID INT,
  IN IsOptional BOOLEAN, IN ImagePath VARCHAR(250), IN Description TEXT)
CALL sp_saveOrUpdateFeatureData(ProductFeaturesID, ProductID, IsOptional, ImagePath, Description)//

CREATE OR REPLACE PROCEDURE sp_DeleteProductFeatureById(IN ProductFeaturesID INT)
DELETE f FROM ProductFeatureMaster f WHERE f.ProductFeaturesID = ProductFeaturesID//

CREATE OR REPLACE PROCEDURE Sp_MoveProductFeature(IN FeatureId INT, IN ProductID INT, IN Isoptional BOOLEAN,
  IN MoveWhat INT)
BEGIN
  DECLARE Cur, OtherID, OtherOrder INT;
  SELECT f.DisplayOrder INTO Cur FROM ProductFeatureMaster f WHERE f.ProductFeaturesID = FeatureId;
  SELECT f.ProductFeaturesID, f.DisplayOrder INTO OtherID, OtherOrder FROM ProductFeatureMaster f
  WHERE f.ProductID = ProductID AND f.IsOptional = Isoptional
    AND IF(MoveWhat = 1, f.DisplayOrder < Cur, f.DisplayOrder > Cur)
  ORDER BY IF(MoveWhat = 1, -f.DisplayOrder, f.DisplayOrder), f.ProductFeaturesID LIMIT 1;
  IF OtherID IS NOT NULL THEN
    UPDATE ProductFeatureMaster f SET f.DisplayOrder = OtherOrder WHERE f.ProductFeaturesID = FeatureId;
    UPDATE ProductFeatureMaster f SET f.DisplayOrder = Cur WHERE f.ProductFeaturesID = OtherID;
  END IF;
END//

CREATE OR REPLACE PROCEDURE sp_getProductofIsSizes(IN ProductID INT)
SELECT p.ProductId, p.ParentId, p.Product, p.ProductCode, p.Size, p.Guage, p.PackQty, p.UsedForImage,
       p.UsedForText, p.Feature, p.DisplayOrder
FROM ProductMaster p
WHERE p.ParentId = ProductID
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE sp_saveProductsHasSizes(IN ProductID INT, IN ParentID INT, IN Product VARCHAR(250),
  IN ProductCode VARCHAR(50), IN Size VARCHAR(50), IN Guage INT, IN PackQty INT, IN UsedForImage VARCHAR(250),
  IN UsedForText TEXT, IN Feature TEXT)
BEGIN
  DECLARE NextOrder INT;
  IF ProductID IN (0, -1) THEN
    SELECT COALESCE(MAX(p.DisplayOrder), 0) + 1 INTO NextOrder FROM ProductMaster p WHERE p.ParentId = ParentID;
    INSERT INTO ProductMaster (ParentId, Product, ProductCode, Size, Guage, PackQty, UsedForImage, UsedForText,
      Feature, DisplayOrder)
    VALUES (ParentID, Product, ProductCode, Size, Guage, PackQty, UsedForImage, UsedForText, Feature, NextOrder);
    SET ProductID = LAST_INSERT_ID();
  ELSE
    UPDATE ProductMaster p SET p.ParentId = ParentID, p.Product = Product, p.ProductCode = ProductCode,
      p.Size = Size, p.Guage = Guage, p.PackQty = PackQty, p.UsedForImage = UsedForImage,
      p.UsedForText = UsedForText, p.Feature = Feature
    WHERE p.ProductId = ProductID;
  END IF;
  SELECT p.ProductId, p.ParentId, p.Product, p.ProductCode, p.Size, p.Guage, p.PackQty, p.UsedForImage,
         p.UsedForText, p.Feature, p.DisplayOrder
  FROM ProductMaster p WHERE p.ProductId = ProductID;
END//

CREATE OR REPLACE PROCEDURE sp_DeleteHasSizesProductById(IN ProductId INT)
DELETE p FROM ProductMaster p WHERE p.ProductId = ProductId//

CREATE OR REPLACE PROCEDURE Sp_MoveProductHasSizes(IN ProductID INT, IN ParentID INT, IN MoveWhat INT)
BEGIN
  DECLARE Cur, OtherID, OtherOrder INT;
  SELECT p.DisplayOrder INTO Cur FROM ProductMaster p WHERE p.ProductId = ProductID;
  SELECT p.ProductId, p.DisplayOrder INTO OtherID, OtherOrder FROM ProductMaster p
  WHERE p.ParentId = ParentID AND IF(MoveWhat = 1, p.DisplayOrder < Cur, MoveWhat = 2 AND p.DisplayOrder > Cur)
  ORDER BY IF(MoveWhat = 1, -p.DisplayOrder, p.DisplayOrder), p.ProductId LIMIT 1;
  IF OtherID IS NOT NULL THEN
    UPDATE ProductMaster p SET p.DisplayOrder = OtherOrder WHERE p.ProductId = ProductID;
    UPDATE ProductMaster p SET p.DisplayOrder = Cur WHERE p.ProductId = OtherID;
  END IF;
END//

-- Admin users and team members (sp_GetTeamMaster is in 20_screens.sql).
CREATE OR REPLACE PROCEDURE sp_GetUserMaster()
SELECT u.UserID, u.UserName, u.EmailID, u.FirstName, u.LastName, u.IsAdmin, u.IsActive
FROM UserMaster u
ORDER BY u.UserName, u.UserID//

CREATE OR REPLACE PROCEDURE sp_SearchUserByName(IN Name VARCHAR(50))
SELECT u.UserID, u.UserName, u.EmailID, u.FirstName, u.LastName, u.IsAdmin, u.IsActive
FROM UserMaster u
WHERE u.UserName LIKE CONCAT('%', Name, '%')
ORDER BY u.UserName, u.UserID//

CREATE OR REPLACE PROCEDURE DeleteUser(IN UserId INT)
DELETE u FROM UserMaster u WHERE u.UserID = UserId//

CREATE OR REPLACE PROCEDURE sp_SearchByMemberName(IN MemberName VARCHAR(50))
SELECT t.TeamID, t.MemberName, t.Designation, t.Photograph, t.Description, t.Activate, t.DisplayOrder
FROM TeamMaster t
WHERE t.MemberName LIKE CONCAT('%', MemberName, '%')
ORDER BY t.DisplayOrder, t.TeamID//

CREATE OR REPLACE PROCEDURE DeleteMember(IN TeamId INT)
DELETE t FROM TeamMaster t WHERE t.TeamID = TeamId//

DELIMITER ;
