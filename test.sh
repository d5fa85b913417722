#!/usr/bin/env bash
# Installs and sets up (setup.sh), builds, runs the tests under Mono, then calls the started service once.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build tests
# The xunit runner works in tests/bin: the Oracle stand-in looks for its database there.
[ -f tests/bin/MAXIMOPROGRESS.db ] || sqlite3 tests/bin/MAXIMOPROGRESS.db < src/maximoprogress.sql
mono "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/NETSanea.Tests.dll
setsid ./start.sh & trap 'kill -- -$!' EXIT
for i in $(seq 30); do curl -sf -d id_Node=T-NONE http://127.0.0.1:8080/Service1.asmx/ObtenirNode | grep -q 'No trobat' && exit 0; sleep 1; done
echo "FAIL: the started service did not answer ObtenirNode"; exit 1
