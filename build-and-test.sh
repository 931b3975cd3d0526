#!/usr/bin/env bash
# Builds the whole solution, then runs the tests under Mono with xunit's console runner.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ZenmeBex.sln -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/ZenmeBex.Tests/bin/Debug/ZenmeBex.Tests.dll
