#!/bin/bash
# Builds the client and the server stand-in, installs its data files where it looks for them, and starts it under Mono.
# usage: ./start.sh [instance suffix]      (run it as `xvfb-run -a ./start.sh` where there is no display)
set -e -o pipefail
cd "$(dirname "$0")"
# The server stand-in project builds the program too.
dotnet build stubs/LWServerStub/LWServerStub.csproj -c Release -nologo -v:q -p:UseSharedCompilation=false >/dev/null
data="${XDG_DATA_HOME:-$HOME/.local/share}/BRATEVEL/LW_Client300${1:+-$1}"
mkdir -p "$data/Scripts"
[ -f "$data/languages.db" ] || cp src/LW_Client300/Data/languages.db "$data/" 2>/dev/null || true
for f in src/LW_Client300/Scripts/*.txt; do [ -f "$data/Scripts/$(basename "$f")" ] || cp "$f" "$data/Scripts/"; done 2>/dev/null || true
# Map downloads go to the server stand-in's map server on this machine, unless the INI says otherwise.
ini="$data/LW_Client300.ini"
if ! grep -qi '^GoogleServerURL=' "$ini" 2>/dev/null; then
  if grep -qi '^\[Mapping\]' "$ini" 2>/dev/null; then sed -i '/^\[Mapping\]/Ia GoogleServerURL=http://127.0.0.1:25368\r' "$ini"
  else printf '[Mapping]\r\nGoogleServerURL=http://127.0.0.1:25368\r\n' >> "$ini"; fi
fi
# Mono's registry lacks the Run key that Windows always has; auto-start writes to it.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
# The program starts in the OS language; a machine with only the C locale gets English.
case "${LANG:-C}" in C|C.*|POSIX) export LANG=en_GB.UTF-8;; esac
cd src/LW_Client300/bin/x64/Release
exec mono LW_Client300.exe "$@"
