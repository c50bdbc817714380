#!/usr/bin/env bash
# Starts the program against the unit stand-in: builds the program and the serial-lines preload
# library, starts stubs/tcs_unit.py on a new /dev/ttyUSB<N>, runs the program (under Xvfb with
# openbox where there is no display) and stops the unit when the program exits.
# Arguments go to the unit, e.g. --memory unit-memory.bin --program flashed.bin or --empty.
set -eu
cd "$(dirname "$0")/.."
dotnet build src -v q -nologo
gcc -shared -fPIC -o stubs/serial-lines.so stubs/serial-lines.c -ldl
n=0
while [ -e /dev/ttyUSB$n ] || [ -L /dev/ttyUSB$n ]; do n=$((n + 1)); done
python3 stubs/tcs_unit.py /dev/ttyUSB$n "$@" &
unit=$!
trap 'kill $unit' EXIT
while [ ! -e /dev/ttyUSB$n ]; do sleep 0.1; done
echo "Unit stand-in on /dev/ttyUSB$n"
program="env MONO_IOMAP=all LD_PRELOAD=$PWD/stubs/serial-lines.so mono src/bin/Debug/net48/TCSConfigurator.exe"
if [ -n "${DISPLAY:-}" ]; then
    $program
else
    xvfb-run -a -s "-screen 0 1400x800x24" sh -c "openbox & $program"
fi
