-- Stand-in for the sign-in MySQL server (db.example, database app_db): the plainest tables that
-- the queries in src/mysql.cs read. The password is the lower-case hex MD5 of the user's password.
CREATE TABLE IF NOT EXISTS t_user (
  email    VARCHAR(100) NOT NULL PRIMARY KEY,
  password CHAR(32)     NOT NULL
);

-- 头像: the avatar image (NULL: the bundled default); 网卡地址/网卡名称: the adapter the account is bound to.
CREATE TABLE IF NOT EXISTS 用户 (
  账号     VARCHAR(100) NOT NULL PRIMARY KEY,
  头像     MEDIUMBLOB,
  网卡地址 VARCHAR(32),
  网卡名称 VARCHAR(100)
);
