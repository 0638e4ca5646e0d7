#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under a virtual display.
set -e
cd "$(dirname "$0")/.."
xbuild /nologo /verbosity:minimal tests/ChargeDisplay.Tests.csproj
xvfb-run -a -s "-screen 0 1600x1000x24" nunit-console -nologo -noshadow -noresult bin/ChargeDisplay.Tests.dll
