#!/bin/sh
# Stops the DCON module simulator started by stubs/start.sh <runfolder> and removes its COMn links.
# Usage: stubs/stop.sh <runfolder>
[ -n "$1" ] || { echo "usage: $0 <runfolder>" >&2; exit 2; }
cd "$1" || exit 1
if [ -f dconsim.pid ]; then
  pid=$(cat dconsim.pid)
  grep -q DconSim "/proc/$pid/cmdline" 2>/dev/null && kill "$pid" && while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
  rm -f dconsim.pid
fi
for l in COM[0-9]*; do [ -L "$l" ] && case $(readlink "$l") in /dev/pts/*) rm -f "$l";; esac; done
exit 0
