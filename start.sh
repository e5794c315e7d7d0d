#!/usr/bin/env bash
# Builds the site and starts it on http://127.0.0.1:8080/: the SQL Server stand-in (stubs/) on
# 127.0.0.1:1433, Mono's FastCGI server on 127.0.0.1:9000 and nginx in front; Ctrl-C stops them.
# "./start.sh test" starts the same on fresh databases, runs the tests in tests/ and stops.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
mkdir -p run stubs/bin
dotnet build src/DataGrid_Demo.csproj -nologo -v q
mcs -nologo -out:stubs/bin/SqlServerStandIn.exe -r:Mono.Data.Sqlite -r:System.Data stubs/SqlServerStandIn.cs

data=src/App_Data
if [ "${1:-}" = test ]; then
    rm -f $data/Example_RA.sqlite $data/aspnetdb.sqlite
fi
[ -f $data/Example_RA.sqlite ] || sqlite3 $data/Example_RA.sqlite < $data/Example_RA.sql
[ -f $data/aspnetdb.sqlite ] || sqlite3 $data/aspnetdb.sqlite < $data/aspnetdb.sql

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true; wait' EXIT
mono stubs/bin/SqlServerStandIn.exe $data/Example_RA.sqlite 1433 > run/stand-in.log 2>&1 &
pids+=($!)
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
pids+=($!)
nginx -p "$root/" -c nginx.conf &
pids+=($!)

for i in $(seq 60); do
    curl -s -o /dev/null http://127.0.0.1:8080/Default.aspx && break
    sleep 1
done
echo "DataGrid_Demo is on http://127.0.0.1:8080/"

if [ "${1:-}" = test ]; then
    dotnet test tests/DataGrid_Demo.Tests.csproj
else
    wait
fi
