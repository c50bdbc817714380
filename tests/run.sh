#!/usr/bin/env bash
# Builds and runs every test on a clean checkout: installs what is missing from Debian's packages,
# builds the serial-lines preload library, and runs the tests under Xvfb with it.
set -eu
cd "$(dirname "$0")/.."
missing=""
command -v mono >/dev/null || missing="$missing mono-devel"
command -v xvfb-run >/dev/null || missing="$missing xvfb xauth"
command -v gcc >/dev/null || missing="$missing gcc libc6-dev"
if [ -n "$missing" ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
gcc -shared -fPIC -o stubs/serial-lines.so stubs/serial-lines.c -ldl
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/serial-lines.so" xvfb-run -a dotnet test tests/TCSConfigurator.Tests
