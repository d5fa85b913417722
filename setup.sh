#!/usr/bin/env bash
# Installs what the service needs, starts Firebird with the database the code names, and builds.
# Idempotent: run it again after a restart of the machine.
set -euo pipefail
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
packages="mono-runtime libmono-system-web4.0-cil libmono-system-web-services4.0-cil libmono-system-web-extensions4.0-cil
  libmono-system-data-linq4.0-cil libmono-sqlite4.0-cil mono-fastcgi-server4 nginx-light firebird3.0-server
  firebird3.0-utils sqlite3"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update -q && apt-get install -y -q $packages; }

# Firebird: src/Web.config connects the code to localhost:c:\sanejament\dbnetsanea01.gdb as sysdba.
conf=/etc/firebird/3.0/databases.conf
alias='c:\sanejament\dbnetsanea01.gdb'
grep -qF "$alias" "$conf" || echo "$alias = /var/lib/firebird/3.0/data/dbnetsanea01.fdb" >> "$conf"
/etc/init.d/firebird3.0 start
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
password='<PASSWORD>'
. /etc/firebird/3.0/SYSDBA.password
isql() { isql-fb -q -user sysdba -password "$ISC_PASSWORD" "$@"; }
if ! echo 'select 1 from rdb$database;' | isql "localhost:$alias" >/dev/null 2>&1; then
  { echo "create database 'localhost:$alias' default character set WIN1252;"; cat src/cl_t_node.sql; } | isql
fi
if [ "$ISC_PASSWORD" != "$password" ]; then
  echo "alter user sysdba password '$password';" | isql "localhost:$alias"
  sed -i "s/^ISC_PASSWORD=.*/ISC_PASSWORD=\"$password\"/" /etc/firebird/3.0/SYSDBA.password
fi

# The Oracle stand-in (stubs/OracleClient) reads MAXIMOPROGRESS.db in the folder start.sh runs in: this one.
[ -f MAXIMOPROGRESS.db ] || sqlite3 MAXIMOPROGRESS.db < src/maximoprogress.sql

dotnet build src/NETSanea.csproj
