-- Login screen: reading a user's credentials and recording a login. Passwords compare byte for byte.
DELIMITER //

CREATE OR REPLACE PROCEDURE sp_ReadLoginDetails(IN LoginID VARCHAR(50), IN Password VARCHAR(250), IN RequireAdmin BOOLEAN)
SELECT u.UserID AS UserId, u.UserName, u.IsAdmin, NOW() AS LoginTime
FROM UserMaster u
WHERE u.UserName = LoginID AND BINARY u.Password = BINARY Password AND (u.IsAdmin OR NOT RequireAdmin)//

CREATE OR REPLACE PROCEDURE sp_SaveLoginDetails(IN LoginID INT, IN UserID INT, IN IPAddress VARCHAR(50), OUT CurrentLoginId INT)
BEGIN
  IF LoginID IN (0, -1) THEN
    INSERT INTO LoginDetails (UserID, IPAddress, LoginTime) VALUES (UserID, IPAddress, NOW());
    SET CurrentLoginId = LAST_INSERT_ID();
  ELSE
    UPDATE LoginDetails l SET l.UserID = UserID, l.IPAddress = IPAddress WHERE l.LoginID = LoginID;
    SET CurrentLoginId = LoginID;
  END IF;
END//

DELIMITER ;
