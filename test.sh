#!/usr/bin/env bash
# Builds every part, starts the SQL Server stand-in on a fresh data folder, runs the tests under
# Mono and stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=C.UTF-8
port=${ACCOPT8_PORT:-14330}
export ACCOPT8_SQLSERVER="127.0.0.1,$port"

dotnet build AccOpt8.sln -nologo -v q
data=$(mktemp -d)
server=$(stubs/SqlServer/start.sh "$port" "$data")
trap 'kill $server 2>/dev/null; rm -rf "$data" "$data.log"' EXIT

dotnet test AccOpt8.sln --no-build "$@"
