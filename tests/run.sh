#!/usr/bin/env bash
# Builds everything that builds on Linux, starts the SQL Server stand-in (two instances on fresh
# data folders), runs every test under Mono and Xvfb, and stops the stand-ins.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD

dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q
dotnet build tests/DrasaNo.Tests/DrasaNo.Tests.csproj -nologo -v q
dotnet build tests/CentroVentas.Tests/CentroVentas.Tests.csproj -nologo -v q

DATA=$(mktemp -d)
PIDS=()
stop() { for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null || true; done; rm -rf "$DATA"; }
trap stop EXIT
start() { # port folder
  dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port "$1" --data "$DATA/$2" \
    --catalog electrondb=DrasaNo/src/Data/electrondb.sql \
    --catalog CentroVentas=CentroVentas/src/Model/CentroVentas.sql > "$DATA/$2.log" 2>&1 &
  PIDS+=($!)
  for _ in $(seq 100); do grep -q listening "$DATA/$2.log" 2>/dev/null && return 0; sleep 0.2; done
  cat "$DATA/$2.log"; return 1
}
start 1433 principal
start 1434 servidorweb

# The earlier version finds its report (Model/Reportes) and writes its logs in Application.StartupPath, which under
# the runner is the runner's folder: run a copy of it beside the data.
cp -r ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 "$DATA/xunit"
cp -r tests/CentroVentas.Tests/bin/Debug/net48/Model "$DATA/xunit/"
XUNIT="$DATA/xunit/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a mono "$XUNIT" \
  tests/DrasaNo.Tests/bin/Debug/net48/DrasaNo.Tests.dll \
  tests/CentroVentas.Tests/bin/Debug/net48/CentroVentas.Tests.dll
