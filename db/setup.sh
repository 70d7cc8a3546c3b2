#!/usr/bin/env bash
# Starts MariaDB when it is not running, then creates the database (first argument, default
# torvoza) and its user, and loads the tables of db/schema.sql and stubs/stubs.sql.
set -e
cd "$(dirname "$0")/.."
db=${1:-torvoza}
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld
  chown mysql:mysql /run/mysqld
  nohup mysqld_safe >/dev/null 2>&1 &
  for i in $(seq 60); do
    mysqladmin ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
mysql -uroot <<SQL
CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'torvoza'@'localhost' IDENTIFIED BY 'torvoza';
GRANT ALL ON $db.* TO 'torvoza'@'localhost';
SQL
cat db/schema.sql stubs/stubs.sql | mysql -uroot --default-character-set=utf8mb4 "$db"
