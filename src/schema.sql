-- The portal's tables: one a DTO, its columns named like the DTO's properties.
CREATE TABLE IF NOT EXISTS Province (Id serial PRIMARY KEY, Code text, Name text);
CREATE TABLE IF NOT EXISTS Department (Id serial PRIMARY KEY, Code text, Name text);
CREATE TABLE IF NOT EXISTS District (Id serial PRIMARY KEY, Code text, Name text, ProvinceId int);
CREATE TABLE IF NOT EXISTS Commune (Id serial PRIMARY KEY, Code text, Name text, DistrictId int);
CREATE TABLE IF NOT EXISTS Basin (Id serial PRIMARY KEY, Code text, Name text, Description text, Status boolean);
CREATE TABLE IF NOT EXISTS StationType (Id serial PRIMARY KEY, Code text, Name text, Status boolean);
CREATE TABLE IF NOT EXISTS TypeOfConstruction (Id serial PRIMARY KEY, Code text, Name text, ParentId int, Status boolean);
CREATE TABLE IF NOT EXISTS Construction (Id serial PRIMARY KEY, Code text, Name text, TypeOfConstructionId int, LicenseId int, ProvinceId int,
    DistrictId int, CommuneId int, BasinId int, StartDate timestamp, Status boolean, LicensingAuthorities int, DamType text, IssueState int);
CREATE TABLE IF NOT EXISTS Station (Id serial PRIMARY KEY, Code text, Name text, DistrictId int, CommuneId int, StationTypeId int, Status boolean,
    StartDate timestamp, FileName1 text, FileName2 text);
CREATE TABLE IF NOT EXISTS StationData (StationCode text, Time timestamp, Value double precision);
CREATE TABLE IF NOT EXISTS StoragePreData (ConstructionCode text, Time timestamp, Value double precision);
CREATE TABLE IF NOT EXISTS KTTVDoc (Id serial PRIMARY KEY, Code text, Name text, TypeId int, AgencyIssued text, IssueDate timestamp, Status boolean, FileName text);
CREATE TABLE IF NOT EXISTS BDKHDoc (Id serial PRIMARY KEY, Code text, Name text, TypeId int, Status boolean, FileName text);
CREATE TABLE IF NOT EXISTS GreenhouseGas (Id serial PRIMARY KEY, Code text, Name text, Status boolean, FileName text);
CREATE TABLE IF NOT EXISTS OzonInformation (Id serial PRIMARY KEY, Code text, Name text, Status boolean, FileName text);
CREATE TABLE IF NOT EXISTS LicenseKTTV (Id serial PRIMARY KEY, Code text, Name text, Status boolean, FileName1 text, FileName2 text, FileName3 text);
CREATE TABLE IF NOT EXISTS Dashboard (Id serial PRIMARY KEY, Code text, Name text, PortalId int);
CREATE TABLE IF NOT EXISTS AspNetRoles (Id text PRIMARY KEY, Name text UNIQUE);
CREATE TABLE IF NOT EXISTS AspNetUsers (Id text PRIMARY KEY, UserName text UNIQUE, Email text, FullName text, IsApproved boolean NOT NULL DEFAULT false,
    PasswordHash text, SecurityStamp text);
CREATE TABLE IF NOT EXISTS AspNetUserRoles (UserId text, RoleId text, PRIMARY KEY (UserId, RoleId));
CREATE TABLE IF NOT EXISTS RoleDashboard (RoleId text, DashboardId int, PRIMARY KEY (RoleId, DashboardId));
CREATE TABLE IF NOT EXISTS UserDashboard (UserId text, DashboardId int, PRIMARY KEY (UserId, DashboardId));

-- The role Admin and its first user, admin, whose password is Admin@123.
INSERT INTO AspNetRoles (Id, Name) VALUES ('admin-role', 'Admin') ON CONFLICT DO NOTHING;
INSERT INTO AspNetUsers (Id, UserName, FullName, IsApproved, PasswordHash, SecurityStamp)
    VALUES ('admin', 'admin', 'Administrator', true, 'AQIDBAUGBwgJCgsMDQ4PEJ/XBHwSa1RwEWPHkFEDPmOXnzO83M2746hqYfDKhvlT', 'admin') ON CONFLICT DO NOTHING;
INSERT INTO AspNetUserRoles (UserId, RoleId) VALUES ('admin', 'admin-role') ON CONFLICT DO NOTHING;
