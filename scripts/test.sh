#!/usr/bin/env bash
# Builds the program and runs all tests on this machine: installs mono-complete, mariadb-server, xvfb,
# gcc and libx11-dev with apt-get where they are missing, starts MariaDB (test database fatca_test) and Xvfb.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)

missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v mariadbd >/dev/null || missing+=(mariadb-server)
command -v Xvfb >/dev/null || missing+=(xvfb)
command -v gcc >/dev/null || missing+=(gcc)
[ -e /usr/include/X11/Xlib.h ] || missing+=(libx11-dev)
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

FATCA_DB=fatca_test "$top/scripts/start-mariadb.sh"

if [ -z "${DISPLAY:-}" ]; then
    if ! { [ -e /tmp/.X99-lock ] && kill -0 "$(tr -d ' ' </tmp/.X99-lock)" 2>/dev/null; }; then
        Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
        sleep 1
    fi
    export DISPLAY=:99
fi

cd "$top/tests/FATCA_Return.Tests"
set +e
dotnet test 2>&1 | tee /tmp/fatca-test.log
status=${PIPESTATUS[0]}
set -e
# The runner's summary as the plain closing line: 'N passed, N failed'.
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' /tmp/fatca-test.log | tail -n 1
exit "$status"
