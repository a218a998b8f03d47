#!/bin/bash
# Builds the program and its tests, runs the tests under Mono inside Xvfb, and ends with the
# plain line "N passed, N failed, N skipped".
set -u -o pipefail
cd "$(dirname "$0")/.."
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_GB.UTF-8;; esac
log=$(mktemp)
xvfb-run -a -s "-screen 0 1280x1024x24" \
  dotnet test tests/LW_Client300.Tests/LW_Client300.Tests.csproj -c Release -p:UseSharedCompilation=false 2>&1 | tee "$log"
rc=$?
summary=$(sed -nE 's/^.*(Passed|Failed)! +- Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+), Total.*$/\3 \2 \4/p' "$log" \
  | awk '{p+=$1; f+=$2; s+=$3} END {if (NR) printf "%d passed, %d failed, %d skipped\n", p, f, s}')
rm -f "$log"
if [ -n "$summary" ]; then echo "$summary"; else echo "no test summary found (runner exit code $rc)"; [ "$rc" -eq 0 ] && rc=1; fi
exit "$rc"
