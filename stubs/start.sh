#!/usr/bin/env bash
# Builds and starts Jaltavo on Mono, under the Xvfb display :99 (started here when not running),
# with the MariaDB stand-in for the MakingOne database and the scale stand-ins on COM1 and COM2
# (readings: printf '12.5\r' > src/bin/Debug/net48/COM1.in).
set -eu
cd "$(dirname "$0")/.."
dotnet build src -v q -nologo
gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
export DISPLAY=${DISPLAY:-:99}
pgrep -f "Xvfb $DISPLAY" >/dev/null || { Xvfb $DISPLAY -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
service mariadb start >/dev/null
mysql < stubs/makingone.sql
cd src/bin/Debug/net48
bash ../../../../stubs/scales.sh . &
scales=$!
trap 'kill $scales' EXIT
sleep 1
# Mono's runtime copied as Jaltavo, so that the process is named Jaltavo, as on Windows, and
# Program.isAppRunning finds a copy already running.
cp "$(readlink -f "$(command -v mono)")" Jaltavo
LD_PRELOAD=$PWD/../../../../stubs/modemlines.so LANG=it_IT.UTF-8 ./Jaltavo Jaltavo.exe
