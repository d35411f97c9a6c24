#!/usr/bin/env bash
# Builds and starts Jaltavo on Mono, under the Xvfb display :99 (started here when not running),
# with the MariaDB stand-in for the MakingOne database.
set -eu
cd "$(dirname "$0")/.."
dotnet build src -v q -nologo
export DISPLAY=${DISPLAY:-:99}
pgrep -f "Xvfb $DISPLAY" >/dev/null || { Xvfb $DISPLAY -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
service mariadb start >/dev/null
mysql < stubs/makingone.sql
cd src/bin/Debug/net48
exec mono Jaltavo.exe
