#!/usr/bin/env bash
# Builds TelteVio, makes its SQLite file from schema.sql and sample-exam.sql when there is none,
# and starts the sample paper EX01 under Xvfb: ./start.sh (plain exam) or ./start.sh practice
set -e
cd "$(dirname "$0")"
dotnet build src/TelteVio/TelteVio.csproj
out=src/TelteVio/bin/Debug/net48
if [ ! -f $out/TelteVio.db ]; then
    sqlite3 $out/TelteVio.db < $out/schema.sql
    sqlite3 $out/TelteVio.db < $out/sample-exam.sql
fi
MONO_BROWSER_ENGINE=webkit xvfb-run -a mono $out/TelteVio.exe EX01 demo "$@"
