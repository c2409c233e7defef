#!/usr/bin/env bash
# Starts the program as its users run it here: builds every part, starts the SQL Server stand-in
# when nothing listens on its port yet (its databases stay in data/), runs 000_AccOpt8 under Mono
# and stops the stand-in that it started.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=C.UTF-8

dotnet build AccOpt8.sln -nologo -v q > /dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
    mkdir -p data
    server=$(stubs/SqlServer/start.sh 14330 "$PWD/data")
    trap 'kill $server' EXIT
fi
mono 000_AccOpt8/bin/Debug/net48/AccOpt8.exe
