#!/usr/bin/env bash
# Installs and starts what MoteView and MoteConfig need on Debian: Mono, Xvfb, PostgreSQL reached
# through unixODBC and psqlODBC, the PostgreSQL client tools and the AVR binutils. Idempotent.
set -euo pipefail
cd "$(dirname "$0")"
need="mono-complete xvfb xauth imagemagick postgresql postgresql-client unixodbc odbc-postgresql binutils-avr cups printer-driver-cups-pdf"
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
PGOPTIONS='-c client_min_messages=warning' psql -h localhost -U tele -d task -q -v ON_ERROR_STOP=1 -f GarveZa.lib/sql/schema.sql
# File > Import/Export SQL run psql.exe and pg_dump.exe from the bin folder beside the PostgreSQL data
# folder named in the registry (Mono's store): links to Debian's client tools.
pgbin=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
mkdir -p /opt/pgsql/bin /etc/mono/registry/LocalMachine/software/postgresql/services/pgsql-8.2
ln -sf "$pgbin/psql" /opt/pgsql/bin/psql.exe
ln -sf "$pgbin/pg_dump" /opt/pgsql/bin/pg_dump.exe
printf '<values>\n<value name="Data Directory"\ntype="string">/opt/pgsql/data/</value>\n</values>\n' \
  > /etc/mono/registry/LocalMachine/software/postgresql/services/pgsql-8.2/values.xml
# The wizard lists the serial ports named under HKLM Hardware\Devicemap\Serialcomm: COM1 for
# /dev/ttyS0, and so on.
sc=/etc/mono/registry/LocalMachine/hardware/devicemap/serialcomm
mkdir -p $sc
{ echo '<values>'
  for d in /dev/ttyS[0-9]*; do
    [ -e "$d" ] && printf '<value name="%s"\ntype="string">COM%d</value>\n' "$d" $((${d#/dev/ttyS} + 1))
  done
  echo '</values>'; } > $sc/values.xml
# Mono's file dialogs open in the Desktop folder and stop at a message box where it is missing.
mkdir -p "${HOME:-/root}/Desktop"
# File > Print and Print Preview need a printer: CUPS's PDF printer (files in ~/PDF), the default.
service cups start >/dev/null
for i in $(seq 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 ||
  lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
