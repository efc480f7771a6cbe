-- The databases that the library reads, in MariaDB's dialect (SQL Server's stand-in hands the statements on to MariaDB).
-- VEMIS_Launcher: the accounts, their groups and the modules each may use, read by Login.
CREATE DATABASE IF NOT EXISTS VEMIS_Launcher;
USE VEMIS_Launcher;

CREATE TABLE IF NOT EXISTS AccountGroup (
    GroupID VARCHAR(10) PRIMARY KEY,   -- SA: administrator, NU: normal user, anything else: guest
    GroupName VARCHAR(100) NOT NULL
);
INSERT IGNORE INTO AccountGroup VALUES ('SA', 'Quản trị hệ thống'), ('NU', 'Người dùng'), ('GU', 'Khách');

CREATE TABLE IF NOT EXISTS Account (
    Username VARCHAR(50) PRIMARY KEY,
    Password CHAR(32) NOT NULL,        -- MD5 of the password, lower-case hex
    FullName VARCHAR(100) NOT NULL,
    GroupID VARCHAR(10) NOT NULL REFERENCES AccountGroup (GroupID)
);

CREATE TABLE IF NOT EXISTS UserSystemACL (
    Username VARCHAR(50) NOT NULL REFERENCES Account (Username) ON DELETE CASCADE,
    SystemName VARCHAR(50) NOT NULL,   -- a module's name (DEFINE_VERSION.NAME_*)
    PRIMARY KEY (Username, SystemName)
);

CREATE TABLE IF NOT EXISTS Version (Version VARCHAR(20) NOT NULL);

CREATE OR REPLACE PROCEDURE CheckAccountExists(IN p_Username VARCHAR(50))
    SELECT Username FROM Account WHERE Username = p_Username;

CREATE OR REPLACE PROCEDURE GetAccount(IN p_Username VARCHAR(50), IN p_Password VARCHAR(32))
    SELECT Username, FullName FROM Account WHERE Username = p_Username AND Password = p_Password;

CREATE OR REPLACE PROCEDURE GetAccountGroup(IN p_Username VARCHAR(50))
    SELECT g.GroupID, g.GroupName FROM Account a JOIN AccountGroup g ON g.GroupID = a.GroupID WHERE a.Username = p_Username;

CREATE OR REPLACE PROCEDURE ListUserSystemACL(IN p_Username VARCHAR(50))
    SELECT SystemName FROM UserSystemACL WHERE Username = p_Username;

-- VEMIS_Student: the example module's database; the newest row of Version is its version (none: 1.0.0).
CREATE DATABASE IF NOT EXISTS VEMIS_Student;
CREATE TABLE IF NOT EXISTS VEMIS_Student.Version (Version VARCHAR(20) NOT NULL);
