#!/bin/bash
# Stand-in for the host's ODBC data sources: builds the SQLite files of DSN Composants and
# DSN Polyglotte from the scripts beside this file and writes stubs/odbc.ini naming both
# (point ODBCINI at it).
set -e
cd "$(dirname "$0")"
for BASE in composants polyglotte; do
	rm -f $BASE.db
	sqlite3 $BASE.db < $BASE.sql
done
cat > odbc.ini <<FIN
[Composants]
Driver=SQLite3
Database=$PWD/composants.db

[Polyglotte]
Driver=SQLite3
Database=$PWD/polyglotte.db
FIN
