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

DELIMITER ;
