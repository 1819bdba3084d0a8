#!/bin/sh
# Start command: builds the program and the ioctl shim, prepares run/ (the C: tree with the
# firmware folder), starts one simulated gauge on /dev/ttyACM7 and runs the program under Mono.
# Arguments go on to the program (e.g. an .arc file to open). New test restarts the program
# (Application.Restart), so the gauge and display stay until the restarted one ends too.
set -e
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
dotnet build src/Hydro_Test_Software.csproj -nologo -v q
sh stubs/gauge/build.sh
fw="run/C:/ProgramData/HydroApp/Firmware"
mkdir -p "$fw"
cp src/Hydro_Test_Software/Firmware/*.txt "$fw/"
# The program changes into these folders; a C: link in each keeps later C:\ paths resolving.
# Mono's Directory.GetFiles ignores MONO_IOMAP: it takes the firmware path as one relative
# name, which a link of that name in the firmware folder (the current folder then) resolves.
ln -sfn .. "run/C:/ProgramData/C:"
ln -sfn ../../.. "$fw/C:"
ln -sfn . "$fw/C:\\ProgramData\\HydroApp\\Firmware"
port=${GAUGE_PORT:-7}
python3 stubs/gauge/gauge.py --port $port --memory run/gauge$port.json >run/gauge$port.log 2>&1 &
gauge=$!
trap 'kill $gauge 2>/dev/null || true' EXIT INT TERM
x=""
[ -n "$DISPLAY" ] || x="xvfb-run -a"
cd run
$x env MONO_IOMAP=all LD_PRELOAD="$root/stubs/gauge/bin/ptyshim.so" \
    ALSA_CONFIG_PATH="/usr/share/alsa/alsa.conf:$root/stubs/sound/null.conf" \
    sh -c 'mono "$@"; while pgrep -f "^[^ ]*mono $1" >/dev/null; do sleep 1; done' start \
    "$root/src/bin/Debug/net48/Hydro Test Software.exe" "$@"
