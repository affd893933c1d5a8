#!/bin/bash
# Starts the machine's PostgreSQL 15, creates role and database gnet where missing
# and loads src/Source/schema.sql afresh.
set -e
cd "$(dirname "$0")/.."
if [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
  apt-get update && apt-get install -y postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ "$(admin -c "SELECT 1 FROM pg_roles WHERE rolname = 'gnet'")" = 1 ] || admin -c "CREATE ROLE gnet LOGIN PASSWORD 'gnet'"
[ "$(admin -c "SELECT 1 FROM pg_database WHERE datname = 'gnet'")" = 1 ] || admin -c "CREATE DATABASE gnet OWNER gnet"
admin -d gnet -c "DROP OWNED BY gnet"
PGPASSWORD=gnet psql -h localhost -U gnet -d gnet -v ON_ERROR_STOP=1 -q -f src/Source/schema.sql
