#!/bin/sh
# Tools > Reset Database runs this in MoteView's folder: it deletes every row of every table of
# the local database that XServeConnect.xml names (readings, node health, motes); the tables stay.
value() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" XServeConnect.xml | head -n 1; }
db="psql -h localhost -p $(value DbPort) -U $(value DbUser) -d $(value DbDatabase) -v ON_ERROR_STOP=1"
$db -Atc "SELECT 'TRUNCATE ' || string_agg(quote_ident(tablename), ', ') FROM pg_tables WHERE schemaname = current_schema()" | $db
