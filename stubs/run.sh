#!/bin/sh
# Starts the program on the simulated modules: builds LANNOTRA.csproj, starts the module simulator
# in the run folder run/ (stubs/start.sh: COM0 the backplane, COM1 a bus, from stubs/modules.txt)
# and runs LANNOTRA.exe there under Mono with the null-modem shim, the stand-in platform library
# and MONO_IOMAP=all. When the program ends, the simulator is stopped.
# Usage: stubs/run.sh     (needs a display and a window manager; without a screen:
#        xvfb-run -a sh -c 'openbox & stubs/run.sh')
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
dotnet build -c Release "$top/LANNOTRA.csproj" -nologo -v q
"$top/stubs/start.sh" "$run" >/dev/null
trap '"$top/stubs/stop.sh" "$run"' EXIT INT TERM
cd "$run"
LD_PRELOAD="$run/libnullmodem.so" LD_LIBRARY_PATH="$run" MONO_IOMAP=all mono "$top/bin/Release/net48/LANNOTRA.exe"
