#!/bin/sh
# Builds the program and its tests and runs them under Mono on a virtual display, with the
# null-modem shim preloaded and the stand-in platform library on the library path.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build -c Release "$top/tests/LANNOTRA.Tests/LANNOTRA.Tests.csproj" -nologo -v q
out=$top/tests/LANNOTRA.Tests/bin/Release/net48
gcc -shared -fPIC -o "$out/libnullmodem.so" "$top/stubs/nullmodem.c" -ldl
gcc -shared -fPIC -o "$out/libCE5_PlatFormBase.so" "$top/stubs/CE5_PlatFormBase.c"
mcs -nologo -out:"$out/DconSim.exe" "$top"/stubs/DconSim/*.cs
cp "$top/stubs/modules.txt" "$out/modules.txt"
cd "$out"
LD_PRELOAD="$out/libnullmodem.so" LD_LIBRARY_PATH="$out" MONO_IOMAP=all \
    xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" LANNOTRA.Tests.dll -noshadow \
    | tee xunit.out
status=$(grep -ao 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' xunit.out | tail -1 | tr -dc '0-9,' )
total=$(echo "$status" | cut -d, -f1); errors=$(echo "$status" | cut -d, -f2); failed=$(echo "$status" | cut -d, -f3)
echo "$((total - errors - failed)) passed, $((errors + failed)) failed"
[ -n "$total" ] && [ "$total" -gt 0 ] && [ "$((errors + failed))" -eq 0 ]
