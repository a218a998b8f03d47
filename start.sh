#!/bin/bash
# Builds the client, installs its data files where it looks for them, and starts it under Mono.
# usage: ./start.sh [instance suffix]      (run it as `xvfb-run -a ./start.sh` where there is no display)
set -e -o pipefail
cd "$(dirname "$0")"
dotnet build src/LW_Client300/LW_Client300.csproj -c Release -nologo -v:q -p:UseSharedCompilation=false >/dev/null
data="${XDG_DATA_HOME:-$HOME/.local/share}/BRATEVEL/LW_Client300${1:+-$1}"
mkdir -p "$data/Scripts"
[ -f "$data/languages.db" ] || cp src/LW_Client300/Data/languages.db "$data/" 2>/dev/null || true
for f in src/LW_Client300/Scripts/*.txt; do [ -f "$data/Scripts/$(basename "$f")" ] || cp "$f" "$data/Scripts/"; done 2>/dev/null || true
# Mono's registry lacks the Run key that Windows always has; auto-start writes to it.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
# The program starts in the OS language; a machine with only the C locale gets English.
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_GB.UTF-8;; esac
cd src/LW_Client300/bin/x64/Release
exec mono LW_Client300.exe "$@"
