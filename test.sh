#!/bin/sh
# Build and test command: builds the program, its stand-ins and the ioctl shim, then runs the
# tests under Xvfb with the shim preloaded (for the simulated gauges the tests start).
set -e
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
sh stubs/gauge/build.sh
MONO_IOMAP=all LD_PRELOAD="$root/stubs/gauge/bin/ptyshim.so" ALSA_CONFIG_PATH="/usr/share/alsa/alsa.conf:$root/stubs/sound/null.conf" xvfb-run -a dotnet test tests/Hydro_Test_Software.Tests "$@"
