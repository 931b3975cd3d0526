#!/usr/bin/env bash
# Builds the whole solution, then runs the tests under Mono with xunit's console runner.
# The test classes run one after the other: several start servers on fixed ports, and Mono's
# System.Drawing does not stand concurrent use.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ZenmeBex.sln -nologo -v q
run_tests() {
    mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
        tests/ZenmeBex.Tests/bin/Debug/ZenmeBex.Tests.dll -parallel none 2>&1 | tee "$1"
    return "${PIPESTATUS[0]}"
}
log=$(mktemp)
status=0
run_tests "$log" || status=$?
# Mono 6.8 now and then ends the process from its own socket code (a callback on a closed
# handle) before the runner prints its summary; such a run is repeated once. A run that
# reports its summary counts as it is.
if ! grep -q "=== TEST EXECUTION SUMMARY ===" "$log"; then
    echo "The test run ended without its summary; running it again."
    status=0
    run_tests "$log" || status=$?
fi
rm -f "$log"
exit "$status"
