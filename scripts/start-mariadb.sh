#!/usr/bin/env bash
# Starts MariaDB on this machine's loopback (127.0.0.1:3306) unless a server already answers there,
# then creates the database and user of the MySqlConnStr setting and loads src/Database/fatca.sql.
# Each step keeps what is there, so running it again does no harm.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
DATADIR=${FATCA_DB_DIR:-/var/tmp/fatca-mariadb}
SOCK=${FATCA_DB_SOCK:-/var/tmp/fatca-mariadb.sock}
DB=${FATCA_DB:-fatca}

if ! mariadb-admin --protocol=tcp -h127.0.0.1 -P3306 ping >/dev/null 2>&1; then
    if [ ! -d "$DATADIR/mysql" ]; then
        mkdir -p "$DATADIR"
        mariadb-install-db --user=root --datadir="$DATADIR" --lower-case-table-names=1 >/dev/null
    fi
    nohup mariadbd --user=root --datadir="$DATADIR" --socket="$SOCK" --bind-address=127.0.0.1 --port=3306 \
        --lower-case-table-names=1 >"$DATADIR.log" 2>&1 &
    for _ in $(seq 60); do
        mariadb-admin -S "$SOCK" ping >/dev/null 2>&1 && break
        sleep 1
    done
fi

if [ -S "$SOCK" ]; then root=(mariadb -S "$SOCK" -uroot); else root=(mariadb -uroot); fi
"${root[@]}" <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\`;
CREATE USER IF NOT EXISTS 'fatca'@'localhost' IDENTIFIED BY 'fatca';
CREATE USER IF NOT EXISTS 'fatca'@'%' IDENTIFIED BY 'fatca';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'fatca'@'localhost';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO 'fatca'@'%';
FLUSH PRIVILEGES;
SQL
"${root[@]}" "$DB" <"$top/src/Database/fatca.sql"
echo "MariaDB is up on 127.0.0.1:3306 with database $DB"
