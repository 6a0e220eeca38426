#!/bin/sh
# Builds the stand-ins (null-modem shim, platform library, DCON module simulator) into <runfolder>
# when their sources are newer, links <runfolder>/modules.txt to the table (default: the run
# folder's own modules.txt if it has one, else stubs/modules.txt), starts the simulator
# there (it creates COM0, COM1, ... as pty links; log in <runfolder>/dconsim.log) and prints its PID.
# Usage: stubs/start.sh <runfolder> [table]      Stop with stubs/stop.sh <runfolder>.
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ -n "$1" ] || { echo "usage: $0 <runfolder> [table]" >&2; exit 2; }
mkdir -p "$1"; run=$(cd "$1" && pwd)
if [ -n "$2" ]; then table=$(readlink -f "$2")
elif [ -e "$run/modules.txt" ]; then table=$(readlink -f "$run/modules.txt")
else table=$here/modules.txt; fi
stale() { out=$1; shift; [ ! -f "$out" ] || [ -n "$(find "$@" -newer "$out")" ]; }
stale "$run/libnullmodem.so" "$here/nullmodem.c" && gcc -shared -fPIC -o "$run/libnullmodem.so" "$here/nullmodem.c" -ldl
stale "$run/libCE5_PlatFormBase.so" "$here/CE5_PlatFormBase.c" && gcc -shared -fPIC -o "$run/libCE5_PlatFormBase.so" "$here/CE5_PlatFormBase.c"
stale "$run/DconSim.exe" "$here"/DconSim/*.cs && mcs -nologo -out:"$run/DconSim.exe" "$here"/DconSim/*.cs
"$here/stop.sh" "$run" 2>/dev/null || true
[ "$table" = "$(readlink -f "$run/modules.txt")" ] || ln -sf "$table" "$run/modules.txt"
cd "$run"
buses=$(awk '$1 ~ /^COM[0-9]+$/ { print $1 }' "$table" | sort -u)
nohup mono DconSim.exe "$run" "$table" >/dev/null 2>dconsim.log &
echo $! > dconsim.pid
for i in $(seq 50); do
  ok=1; for b in $buses; do [ -L "$b" ] && [ -e "$b" ] || ok=0; done
  [ $ok = 1 ] && break
  kill -0 "$(cat dconsim.pid)" 2>/dev/null || { cat dconsim.log >&2; exit 1; }
  sleep 0.1
done
[ $ok = 1 ] || { echo "simulator did not create $buses" >&2; exit 1; }
cat dconsim.pid
