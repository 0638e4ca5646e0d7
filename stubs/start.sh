#!/usr/bin/env bash
# Starts Charge Display on Linux with the stand-ins of stubs/ (see README.md): builds it, then runs a
# charger stand-in under each COM name given (COM3 if none) with stubs/charger/sample.txt, on a
# registry store of this run's own, and the program. The chargers end with the program.
set -e
cd "$(dirname "$0")/.."
xbuild /nologo /verbosity:quiet src/Charge_Display.csproj
run=$(mktemp -d)
export MONO_REGISTRY_PATH=$run/registry
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
for port in "${@:-COM3}"; do
    bin/charger "$port" stubs/charger/sample.txt > "$run/$port" &
    # It prints "COMn /dev/pts/N" once the port is listed
    while [ ! -s "$run/$port" ] && kill -0 $! 2>/dev/null; do sleep 0.1; done
    echo "charger stand-in: $(cat "$run/$port"), pid $! (kill $! ends it)"
done
mono bin/Charge_Display.exe
