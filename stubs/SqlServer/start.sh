#!/usr/bin/env bash
# Starts the SQL Server stand-in in the background on 127.0.0.1:PORT with its databases in DIR, waits
# until it listens and prints its process id. Usage: start.sh PORT DIR (it must be built first).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet "$here/bin/Debug/net10.0/SqlServer.dll" --port "$1" --data "$2" > "$2.log" 2>&1 &
for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && break
    sleep 0.1
done
echo $!
