-- The exhibition portal, first part: login and session, exhibition and forms, panels and news, lookup lists, contact details.

CREATE OR REPLACE TABLE FormStatus (
  ExhibitionId INT NOT NULL,
  FormId INT NOT NULL,
  UserId INT NOT NULL,
  Status VARCHAR(50),
  PRIMARY KEY (ExhibitionId, FormId, UserId)
);

CREATE OR REPLACE TABLE AdvertisementBanner (
  AdvertisementBannerId INT AUTO_INCREMENT PRIMARY KEY,
  FormId INT NOT NULL DEFAULT 0,
  BannerImage VARCHAR(250),
  NavigateURL VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE LeftPanelLink (
  LinkId INT AUTO_INCREMENT PRIMARY KEY,
  FormId INT NOT NULL DEFAULT 0,
  Position VARCHAR(10) NOT NULL,
  LinkText VARCHAR(250),
  LinkURL VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE PresidentMessage (
  MessageId INT AUTO_INCREMENT PRIMARY KEY,
  PresidentName VARCHAR(250),
  Designation VARCHAR(250),
  Photograph VARCHAR(250),
  MessageText TEXT
);

CREATE OR REPLACE TABLE NewsMaster (
  NewsId INT AUTO_INCREMENT PRIMARY KEY,
  NewsTitle VARCHAR(500),
  NewsText TEXT,
  NewsDate DATETIME
);

CREATE OR REPLACE TABLE DirectoryCategoryMaster (
  DirectoryCategoryId INT AUTO_INCREMENT PRIMARY KEY,
  CategoryName VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE SalutationMaster (
  SalutationId INT AUTO_INCREMENT PRIMARY KEY,
  Salutation VARCHAR(20)
);

CREATE OR REPLACE TABLE WhoAmIMaster (
  WhoAmIID INT AUTO_INCREMENT PRIMARY KEY,
  WhoAmI VARCHAR(250),
  RegionId INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE ProductGroupMaster (
  ProductGroupId INT AUTO_INCREMENT PRIMARY KEY,
  ProductGroupName VARCHAR(250)
);

CREATE OR REPLACE TABLE SpecialStallMaster (
  SpecialStallID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryID INT NOT NULL,
  SpecialStallName VARCHAR(250),
  StallArea DECIMAL(18,2)
);

CREATE OR REPLACE TABLE AgentMaster (
  AgentId INT AUTO_INCREMENT PRIMARY KEY,
  AgentName VARCHAR(250),
  EmailID VARCHAR(100)
);

CREATE OR REPLACE TABLE ContactDetails (
  ContactId INT AUTO_INCREMENT PRIMARY KEY,
  CompanyName VARCHAR(250),
  Address VARCHAR(500),
  City VARCHAR(100),
  PinCode VARCHAR(20),
  State VARCHAR(100),
  CountryId INT NOT NULL DEFAULT 0,
  Telephone VARCHAR(100),
  Fax VARCHAR(100),
  Email VARCHAR(100),
  Email1 VARCHAR(100),
  Website VARCHAR(250)
);

DELIMITER //

-- Login and session
CREATE OR REPLACE PROCEDURE sp_CheckLogin(IN EmailID VARCHAR(100), IN Password VARCHAR(250))
SELECT u.UserID AS UserId, u.UserName, u.IsAdmin, u.EmailID, u.FirstName, u.LastName
FROM UserMaster u
WHERE u.EmailID = EmailID AND BINARY u.Password = BINARY Password//

CREATE OR REPLACE PROCEDURE GetAdminUserRights(IN UserID INT)
BEGIN
  SELECT m.MenuId, m.ParentId, m.MenuName, m.PageURL, m.DisplayOrder
  FROM MenuMaster m
  ORDER BY m.ParentId, m.DisplayOrder, m.MenuId;
  SELECT r.UserId, r.MenuId, r.ViewRights, r.AddRights, r.DeleteRights, r.EditRights, r.PrintRights,
         r.MailRights, r.Approval1, r.Approval2, r.AuditRights
  FROM UserMenuRights r
  WHERE r.UserId = UserID;
END//

-- Exhibition and forms
CREATE OR REPLACE PROCEDURE sp_GetCurrentExhibition()
SELECT e.ExhibitionId, e.ExhibitionName, e.IsCurrent FROM ExhibitionMaster e WHERE e.IsCurrent//

CREATE OR REPLACE PROCEDURE GetFormDetails(IN ExhibitionID INT, IN UserID INT)
SELECT f.FormId, f.ExhibitionId, f.FormName, f.FormURL, s.Status
FROM FormMaster f
LEFT JOIN FormStatus s ON s.ExhibitionId = f.ExhibitionId AND s.FormId = f.FormId AND s.UserId = UserID
WHERE ExhibitionID = 0 OR f.ExhibitionId = ExhibitionID
ORDER BY f.FormId//

CREATE OR REPLACE PROCEDURE GetFormURL(IN FormId INT)
SELECT f.FormId, f.FormName, f.FormURL FROM FormMaster f WHERE f.FormId = FormId//

CREATE OR REPLACE PROCEDURE sp_FetchFormStatus(IN ExhibitionId INT, IN FormId INT)
BEGIN
  SELECT f.FormId, f.ExhibitionId, f.FormName, f.FormURL FROM FormMaster f WHERE f.FormId = FormId;
  SELECT s.ExhibitionId, s.FormId, s.UserId, s.Status
  FROM FormStatus s
  WHERE s.ExhibitionId = ExhibitionId AND s.FormId = FormId
  ORDER BY s.UserId;
END//

CREATE OR REPLACE PROCEDURE sp_SaveFormStatus(IN ExhibitionId INT, IN FormId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(200))
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(ChildXML, CONCAT('count(/', ChildTableName, ')'));
  WHILE i <= n DO
    INSERT INTO FormStatus (ExhibitionId, FormId, UserId, Status)
    VALUES (ExhibitionId, FormId, ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/UserId')),
            ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/Status')))
    ON DUPLICATE KEY UPDATE Status = VALUES(Status);
    SET i = i + 1;
  END WHILE;
  CALL sp_FetchFormStatus(ExhibitionId, FormId);
END//

-- Portal panels and news
CREATE OR REPLACE PROCEDURE sp_GetAdvertisementBannerList(IN FormId INT)
SELECT a.AdvertisementBannerId, a.FormId, a.BannerImage, a.NavigateURL, a.DisplayOrder
FROM AdvertisementBanner a
WHERE a.FormId = FormId
ORDER BY a.DisplayOrder, a.AdvertisementBannerId//

CREATE OR REPLACE PROCEDURE sp_getLeftPannelTopLink(IN FormId INT)
SELECT l.LinkId, l.FormId, l.LinkText, l.LinkURL, l.DisplayOrder
FROM LeftPanelLink l
WHERE l.FormId = FormId AND l.Position = 'Top'
ORDER BY l.DisplayOrder, l.LinkId//

CREATE OR REPLACE PROCEDURE sp_getLeftPannelLinks(IN FormId INT)
SELECT l.LinkId, l.FormId, l.LinkText, l.LinkURL, l.DisplayOrder
FROM LeftPanelLink l
WHERE l.FormId = FormId AND l.Position = 'Middle'
ORDER BY l.DisplayOrder, l.LinkId//

CREATE OR REPLACE PROCEDURE sp_getLeftPannelBottomLink(IN FormId INT)
SELECT l.LinkId, l.FormId, l.LinkText, l.LinkURL, l.DisplayOrder
FROM LeftPanelLink l
WHERE l.FormId = FormId AND l.Position = 'Bottom'
ORDER BY l.DisplayOrder, l.LinkId//

CREATE OR REPLACE PROCEDURE sp_getPresidentMessage()
SELECT p.MessageId, p.PresidentName, p.Designation, p.Photograph, p.MessageText
FROM PresidentMessage p
ORDER BY p.MessageId DESC//

CREATE OR REPLACE PROCEDURE sp_getNews()
SELECT n.NewsId, n.NewsTitle, n.NewsText, n.NewsDate FROM NewsMaster n ORDER BY n.NewsDate DESC, n.NewsId DESC//

CREATE OR REPLACE PROCEDURE sp_GetDirectoryCategoriesList()
SELECT d.DirectoryCategoryId, d.CategoryName, d.DisplayOrder
FROM DirectoryCategoryMaster d
ORDER BY d.DisplayOrder, d.DirectoryCategoryId//

CREATE OR REPLACE PROCEDURE sp_GetHallMail(IN UserId INT)
SELECT DISTINCT h.HallId, h.HallName, h.HallMail
FROM SpaceBooking s
JOIN HallMaster h ON h.HallId = s.HallId
WHERE s.UserID = UserId//

-- Lookup lists
CREATE OR REPLACE PROCEDURE GetSalutation()
SELECT s.SalutationId, s.Salutation FROM SalutationMaster s ORDER BY s.SalutationId//

CREATE OR REPLACE PROCEDURE sp_GetCountries()
SELECT c.CountryId, c.CountryName, c.RegionId FROM CountryMaster c ORDER BY c.CountryName//

CREATE OR REPLACE PROCEDURE sp_GetStateMaster()
SELECT s.StateId, s.StateName, s.CountryId FROM StateMaster s ORDER BY s.StateName//

CREATE OR REPLACE PROCEDURE GetRegions()
SELECT r.RegionId, r.RegionName FROM RegionMaster r ORDER BY r.RegionName//

CREATE OR REPLACE PROCEDURE GetRegionFromWhoAmIMaster(IN WhoAmIID VARCHAR(50))
SELECT w.WhoAmIID, w.WhoAmI, r.RegionId, r.RegionName
FROM WhoAmIMaster w
JOIN RegionMaster r ON r.RegionId = w.RegionId
WHERE w.WhoAmIID = WhoAmIID//

CREATE OR REPLACE PROCEDURE sp_GetProductGroupMaster()
SELECT p.ProductGroupId, p.ProductGroupName FROM ProductGroupMaster p ORDER BY p.ProductGroupName//

CREATE OR REPLACE PROCEDURE GetStallCategoryMaster()
SELECT c.CategoryID, c.CategoryName, c.IsSpecial FROM StallCategoryMaster c ORDER BY c.CategoryName//

CREATE OR REPLACE PROCEDURE GetSpecialStallDetails(IN CategoryID VARCHAR(50))
SELECT s.SpecialStallID, s.CategoryID, s.SpecialStallName, s.StallArea
FROM SpecialStallMaster s
WHERE s.CategoryID = CategoryID
ORDER BY s.SpecialStallID//

CREATE OR REPLACE PROCEDURE GetCurrecnyRegionWise(IN RegionID INT)
SELECT c.CurrencyId, c.CurrencyName, c.RegionID FROM CurrencyMaster c WHERE c.RegionID = RegionID//

CREATE OR REPLACE PROCEDURE GetAgentMaster()
SELECT a.AgentId, a.AgentName, a.EmailID FROM AgentMaster a ORDER BY a.AgentName//

CREATE OR REPLACE PROCEDURE GetWhoAmIMasterRegionWise(IN RegionId INT)
SELECT w.WhoAmIID, w.WhoAmI, w.RegionId FROM WhoAmIMaster w WHERE w.RegionId = RegionId ORDER BY w.WhoAmI//

CREATE OR REPLACE PROCEDURE GetCountriesRegionWise(IN RegionId INT)
SELECT c.CountryId, c.CountryName, c.RegionId FROM CountryMaster c WHERE c.RegionId = RegionId ORDER BY c.CountryName//

CREATE OR REPLACE PROCEDURE sp_GetHallMaster()
SELECT h.HallId, h.HallName, h.HallMail FROM HallMaster h ORDER BY h.HallName//

CREATE OR REPLACE PROCEDURE sp_AdminStallCategoryMaster()
SELECT c.CategoryID, c.CategoryName, c.IsSpecial FROM StallCategoryMaster c ORDER BY c.CategoryID//

-- Contact details
CREATE OR REPLACE PROCEDURE sp_ContactDetails()
SELECT d.ContactId, d.CompanyName, d.Address, d.City, d.PinCode, d.State, c.CountryName,
       d.Telephone, d.Fax, d.Email, d.Email1, d.Website
FROM ContactDetails d
LEFT JOIN CountryMaster c ON c.CountryId = d.CountryId
ORDER BY d.ContactId//

DELIMITER ;
