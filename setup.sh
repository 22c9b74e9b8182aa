#!/usr/bin/env bash
# Installs and starts what MoteView and MoteConfig need on Debian: Mono, Xvfb, PostgreSQL reached
# through unixODBC and psqlODBC, the PostgreSQL client tools and the AVR binutils. Idempotent.
set -euo pipefail
cd "$(dirname "$0")"
need="mono-complete xvfb xauth imagemagick postgresql postgresql-client unixodbc odbc-postgresql binutils-avr"
missing=""
for p in $need; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
# The code connects with Driver={PostgreSQL}.
if ! grep -q '^\[PostgreSQL\]' /etc/odbcinst.ini; then
  printf '\n[PostgreSQL]\nDescription=PostgreSQL ODBC driver\nDriver=psqlodbcw.so\nSetup=libodbcpsqlS.so\n' >> /etc/odbcinst.ini
fi
# The role tele logs in by local trust: the code's placeholder passwords differ from file to file.
hba=$(ls /etc/postgresql/*/main/pg_hba.conf | head -n 1)
if ! grep -q '^host all tele 127.0.0.1/32 trust' "$hba"; then
  sed -i '1i local all tele trust\nhost all tele 127.0.0.1/32 trust\nhost all tele ::1/128 trust' "$hba"
fi
service postgresql restart >/dev/null
for i in $(seq 30); do su postgres -c "psql -qtAc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='tele'\"" | grep -q 1 ||
  su postgres -c "psql -qc 'create role tele login superuser'"
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='task'\"" | grep -q 1 ||
  su postgres -c "psql -qc 'create database task owner tele'"
# The tables MoteView reads (CREATE TABLE IF NOT EXISTS, so loading again changes nothing).
PGOPTIONS='-c client_min_messages=warning' psql -h localhost -U tele -d task -q -v ON_ERROR_STOP=1 -f 004_GarveZalib/sql/schema.sql
