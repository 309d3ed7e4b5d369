#!/usr/bin/env bash
# Builds and runs the tests; closes on the line "N passed, N failed".
cd "$(dirname "$0")"
out=$(mktemp)
dotnet test Tests.csproj 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
passed=$(grep -oE 'Passed: +[0-9]+' "$out" | grep -oE '[0-9]+' | tail -1)
failed=$(grep -oE 'Failed: +[0-9]+' "$out" | grep -oE '[0-9]+' | tail -1)
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
