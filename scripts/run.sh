#!/usr/bin/env bash
# Starts the program under Mono on the display of $DISPLAY, starting MariaDB first when it is not running.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
"$top/scripts/start-mariadb.sh" >/dev/null
dotnet build "$top/src/FATCA_Return.csproj" -nologo -v q
cd "$top/src/bin/Debug/net48"
exec mono FATCA_Return.exe
