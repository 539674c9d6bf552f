#!/usr/bin/env bash
# Stand-in for the sign-in MySQL server: creates the database and user that src/Program.cs names
# in a local MariaDB and loads schema.sql. Run as root with the server started.
set -e
cd "$(dirname "$0")"
mysql -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS app_db CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'app_db'@'localhost' IDENTIFIED BY '<DB_PASSWORD>';
CREATE USER IF NOT EXISTS 'app_db'@'127.0.0.1' IDENTIFIED BY '<DB_PASSWORD>';
GRANT ALL ON app_db.* TO 'app_db'@'localhost';
GRANT ALL ON app_db.* TO 'app_db'@'127.0.0.1';
SQL
mysql -u root app_db < schema.sql
