#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under mono on the display in DISPLAY
# (Xvfb here) and prints the runner's totals as "N passed, N failed".
set -u
cd "$(dirname "$0")" || exit 2
dotnet build -c Release -nologo -v q || exit 1
cd bin/Release/net48 || exit 1
MONO_IOMAP=all mono xunit.console.exe JS_Visual_Programmer.Tests.dll -noappdomain -parallel none 2>&1 | tee runner.log
rc=${PIPESTATUS[0]}
totals=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' runner.log | tail -n 1 | tr -dc '0-9,' )
IFS=, read -r total errors failed skipped <<< "${totals:-0,1,0,0}"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" = 0 ] && [ $((failed + errors)) = 0 ] && [ "$total" -gt 0 ]
