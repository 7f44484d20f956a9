-- Site administration, part one: admin menu and user rights, banner admin, content admin.
DELIMITER //

-- Admin menu and user rights

CREATE OR REPLACE PROCEDURE sp_GetMenuMaster()
SELECT m.MenuId, m.ParentId, m.MenuName, m.PageURL, m.DisplayOrder
FROM MenuMaster m
ORDER BY m.DisplayOrder, m.MenuId//

CREATE OR REPLACE PROCEDURE GetMenuName()
SELECT m.MenuId, m.MenuName
FROM MenuMaster m
ORDER BY m.DisplayOrder, m.MenuId//

CREATE OR REPLACE PROCEDURE GetSubMenuCombo(IN ParentID INT)
SELECT m.MenuId, m.MenuName
FROM MenuMaster m
WHERE m.ParentId = ParentID
ORDER BY m.DisplayOrder, m.MenuId//

CREATE OR REPLACE PROCEDURE GetUserName()
SELECT u.UserID, u.UserName
FROM UserMaster u
ORDER BY u.UserName//

CREATE OR REPLACE PROCEDURE GetUserMst(IN UserId INT)
SELECT u.UserID, u.UserName, u.EmailID, u.FirstName, u.LastName, u.IsAdmin, u.IsActive
FROM UserMaster u
WHERE u.UserID = UserId//

CREATE OR REPLACE PROCEDURE Upd_IsActiveUser(IN UserId INT, IN IsActive INT)
UPDATE UserMaster u SET u.IsActive = IsActive WHERE u.UserID = UserId//

-- The menu rows under ParentId with the user's rights; UserId 0 where the user has no record.
CREATE OR REPLACE PROCEDURE GetUserMenuRights(IN UserId INT, IN ParentId INT)
SELECT IFNULL(r.UserId, 0) AS UserId, m.MenuId AS PageId, m.MenuName,
       IFNULL(r.ViewRights, FALSE) AS ViewRights, IFNULL(r.AddRights, FALSE) AS AddRights,
       IFNULL(r.DeleteRights, FALSE) AS DeleteRights, IFNULL(r.EditRights, FALSE) AS EditRights,
       IFNULL(r.PrintRights, FALSE) AS PrintRights, IFNULL(r.MailRights, FALSE) AS MailRights,
       IFNULL(r.Approval1, FALSE) AS Approval1, IFNULL(r.Approval2, FALSE) AS Approval2,
       IFNULL(r.AuditRights, FALSE) AS AuditRights
FROM MenuMaster m
LEFT JOIN UserMenuRights r ON r.MenuId = m.MenuId AND r.UserId = UserId
WHERE m.ParentId = ParentId
ORDER BY m.DisplayOrder, m.MenuId//

-- The rights of the user to copy from, in the same shape.
CREATE OR REPLACE PROCEDURE GetFromUserMenuRights(IN UserId INT, IN ParentId INT)
CALL GetUserMenuRights(UserId, ParentId)//

CREATE OR REPLACE PROCEDURE Ins_UserMenuRights(IN UserId INT, IN MenuId INT, IN ViewRights BOOLEAN,
  IN AddRights BOOLEAN, IN DeleteRights BOOLEAN, IN EditRights BOOLEAN, IN PrintRights BOOLEAN,
  IN MailRights BOOLEAN, IN Approval1 BOOLEAN, IN Approval2 BOOLEAN, IN AuditRights BOOLEAN)
INSERT INTO UserMenuRights (UserId, MenuId, ViewRights, AddRights, DeleteRights, EditRights,
  PrintRights, MailRights, Approval1, Approval2, AuditRights)
VALUES (UserId, MenuId, ViewRights, AddRights, DeleteRights, EditRights,
  PrintRights, MailRights, Approval1, Approval2, AuditRights)//

CREATE OR REPLACE PROCEDURE Upd_UserMenuRights(IN UserId INT, IN MenuId INT, IN ViewRights BOOLEAN,
  IN AddRights BOOLEAN, IN DeleteRights BOOLEAN, IN EditRights BOOLEAN, IN PrintRights BOOLEAN,
  IN MailRights BOOLEAN, IN Approval1 BOOLEAN, IN Approval2 BOOLEAN, IN AuditRights BOOLEAN)
UPDATE UserMenuRights r
SET r.ViewRights = ViewRights, r.AddRights = AddRights, r.DeleteRights = DeleteRights,
    r.EditRights = EditRights, r.PrintRights = PrintRights, r.MailRights = MailRights,
    r.Approval1 = Approval1, r.Approval2 = Approval2, r.AuditRights = AuditRights
WHERE r.UserId = UserId AND r.MenuId = MenuId//

CREATE OR REPLACE PROCEDURE Del_UserMenuRights(IN UserId INT)
DELETE r FROM UserMenuRights r WHERE r.UserId = UserId//

-- Banner admin

CREATE OR REPLACE PROCEDURE GetBanner_admin()
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, p.PageName, b.ProductID, pr.Product, b.DisplayOrder
FROM BannerMaster b
LEFT JOIN WebsitePageMaster p ON p.WebsitePageMasterId = b.WebsitePageMasterID
LEFT JOIN ProductMaster pr ON pr.ProductId = b.ProductID
ORDER BY b.WebsitePageMasterID, b.ProductID, b.DisplayOrder, b.BannerID//

CREATE OR REPLACE PROCEDURE sp_FillPageMaster()
SELECT p.WebsitePageMasterId, p.PageName
FROM WebsitePageMaster p
ORDER BY p.DisplayOrder, p.WebsitePageMasterId//

CREATE OR REPLACE PROCEDURE sp_FillProductMaster()
SELECT p.ProductId, p.Product
FROM ProductMaster p
ORDER BY p.DisplayOrder, p.ProductId//

CREATE OR REPLACE PROCEDURE GetSearchBanner(IN text VARCHAR(150))
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
FROM BannerMaster b
WHERE b.BannerToolTip LIKE CONCAT('%', text, '%')
ORDER BY b.DisplayOrder, b.BannerID//

CREATE OR REPLACE PROCEDURE sp_getBannerMaster(IN WebsitePageMasterId INT)
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
FROM BannerMaster b
WHERE b.WebsitePageMasterID = WebsitePageMasterId
ORDER BY b.DisplayOrder, b.BannerID//

CREATE OR REPLACE PROCEDURE sp_getBannerMasterByProduct(IN WebsitePageMasterId INT, IN ProductID INT)
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
FROM BannerMaster b
WHERE b.WebsitePageMasterID = WebsitePageMasterId AND b.ProductID = ProductID
ORDER BY b.DisplayOrder, b.BannerID//

CREATE OR REPLACE PROCEDURE sp_getBannerMasterByBannerID(IN BannerID INT)
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
FROM BannerMaster b
WHERE b.BannerID = BannerID//

-- The category is the product that the banner belongs to.
CREATE OR REPLACE PROCEDURE sp_getBannerByCategory(IN CategoryID INT, IN webPageID INT)
SELECT b.BannerID, b.BannerToolTip, b.BannerImage, b.BackgroundImage, b.IsActive,
       b.WebsitePageMasterID, b.ProductID, b.DisplayOrder
FROM BannerMaster b
WHERE b.WebsitePageMasterID = webPageID AND b.ProductID = CategoryID
ORDER BY b.DisplayOrder, b.BannerID//

-- MoveWhat 1 swaps the banner's DisplayOrder with the one before it among the banners of the
-- product (or of the page, where ProductID is NULL), 2 with the one after it.
CREATE OR REPLACE PROCEDURE Sp_MoveBanner(IN ID INT, IN MoveWhat INT, IN ProductID INT, IN WebsitePageMasterID INT)
BEGIN
  DECLARE Mine INT;
  DECLARE OtherId INT;
  DECLARE OtherOrder INT;
  SET Mine = (SELECT b.DisplayOrder FROM BannerMaster b WHERE b.BannerID = ID);
  IF MoveWhat = 1 THEN
    SET OtherId = (SELECT b.BannerID FROM BannerMaster b
                   WHERE IFNULL(b.ProductID = ProductID, b.WebsitePageMasterID = WebsitePageMasterID) AND b.DisplayOrder < Mine
                   ORDER BY b.DisplayOrder DESC, b.BannerID DESC LIMIT 1);
  ELSEIF MoveWhat = 2 THEN
    SET OtherId = (SELECT b.BannerID FROM BannerMaster b
                   WHERE IFNULL(b.ProductID = ProductID, b.WebsitePageMasterID = WebsitePageMasterID) AND b.DisplayOrder > Mine
                   ORDER BY b.DisplayOrder, b.BannerID LIMIT 1);
  END IF;
  IF OtherId IS NOT NULL THEN
    SET OtherOrder = (SELECT b.DisplayOrder FROM BannerMaster b WHERE b.BannerID = OtherId);
    UPDATE BannerMaster b SET b.DisplayOrder = OtherOrder WHERE b.BannerID = ID;
    UPDATE BannerMaster b SET b.DisplayOrder = Mine WHERE b.BannerID = OtherId;
  END IF;
END//

CREATE OR REPLACE PROCEDURE Sp_ChangeBannerOrder(IN ID INT, IN MoveWhat INT, IN ProductID INT)
CALL Sp_MoveBanner(ID, MoveWhat, ProductID, NULL)//

CREATE OR REPLACE PROCEDURE Sp_ChangeBannerOrderwithWebsitePageID(IN ID INT, IN MoveWhat INT, IN WebsitePageMasterID INT)
CALL Sp_MoveBanner(ID, MoveWhat, NULL, WebsitePageMasterID)//

CREATE OR REPLACE PROCEDURE sp_DeleteBanner(IN BannerID INT)
DELETE b FROM BannerMaster b WHERE b.BannerID = BannerID//

CREATE OR REPLACE PROCEDURE DeleteBannerByID(IN BannerId INT)
DELETE b FROM BannerMaster b WHERE b.BannerID = BannerId//

-- Content admin

-- The content of the page named Home.
CREATE OR REPLACE PROCEDURE sp_GetHomeContentmaster()
SELECT c.ContentMasterID, c.PageID, p.PageName, c.ProductID, c.ProductName, c.ContentText, c.Section
FROM ContentMaster c
JOIN WebsitePageMaster p ON p.WebsitePageMasterId = c.PageID
WHERE p.PageName = 'Home'
ORDER BY c.ContentMasterID//

CREATE OR REPLACE PROCEDURE sp_GetConMaster()
SELECT c.ContentMasterID, c.PageID, p.PageName, c.ProductID, c.ProductName, c.ContentText, c.Section
FROM ContentMaster c
LEFT JOIN WebsitePageMaster p ON p.WebsitePageMasterId = c.PageID
ORDER BY c.PageID, c.ContentMasterID//

CREATE OR REPLACE PROCEDURE SearchContent(IN ContentText VARCHAR(7000))
SELECT c.ContentMasterID, c.PageID, p.PageName, c.ProductID, c.ProductName, c.ContentText, c.Section
FROM ContentMaster c
LEFT JOIN WebsitePageMaster p ON p.WebsitePageMasterId = c.PageID
WHERE c.ContentText LIKE CONCAT('%', ContentText, '%')
ORDER BY c.PageID, c.ContentMasterID//

-- The categories (products) that the page has content for.
CREATE OR REPLACE PROCEDURE sp_getCategoryforContent(IN WebsitePageMasterId INT)
SELECT c.ContentMasterID, c.PageID, c.ProductID, c.ProductName, c.Section
FROM ContentMaster c
WHERE c.PageID = WebsitePageMasterId
ORDER BY c.ProductID, c.ContentMasterID//

CREATE OR REPLACE PROCEDURE sp_DeleteContent(IN ContentMasterID INT)
DELETE c FROM ContentMaster c WHERE c.ContentMasterID = ContentMasterID//

DELIMITER ;
