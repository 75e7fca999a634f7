#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb with xunit's console runner on Mono.
set -e
cd "$(dirname "$0")"
dotnet build TelteVio.slnx
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/TelteVio.Tests/bin/Debug/net48/TelteVio.Tests.dll
