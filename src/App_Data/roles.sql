CREATE TABLE IF NOT EXISTS Roles (Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL, PRIMARY KEY (Rolename, ApplicationName));
CREATE TABLE IF NOT EXISTS UsersInRoles (Username TEXT NOT NULL, Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL, PRIMARY KEY (Username, Rolename, ApplicationName));
