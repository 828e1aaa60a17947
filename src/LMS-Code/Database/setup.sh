#!/usr/bin/env bash
# Sets up the LMS database on this machine's MariaDB (the stand-in for SQL Server):
# installs mariadb-server when it is missing, starts the server, drops and re-creates
# database lms with user lms on localhost, and loads LMS.sql. Run as root.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mariadbd > /dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server > /dev/null
fi
if ! mariadb-admin ping > /dev/null 2>&1; then
    service mariadb start
fi
mariadb <<'SQL'
DROP DATABASE IF EXISTS lms;
CREATE DATABASE lms CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'lms'@'localhost' IDENTIFIED BY 'lms';
GRANT ALL PRIVILEGES ON lms.* TO 'lms'@'localhost';
SQL
mariadb lms < LMS.sql
