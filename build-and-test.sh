#!/usr/bin/env bash
# Builds the whole solution (net48, dotnet SDK) and runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build sydaNia.sln -c Release -nologo -v q -clp:ErrorsOnly
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Each run is a fresh device: its own registry (HKLM in MONO_REGISTRY_PATH, HKCU below HOME).
DEVICE=$(mktemp -d)
trap 'rm -rf "$DEVICE"' EXIT
# Its own temp folder too: the named event of the single-instance check lives there.
mkdir -p "$DEVICE/tmp"
# The device's \Windows as start.sh lays it out; ole32 (libole32.so) in LD_LIBRARY_PATH.
mkdir -p "$DEVICE/device/Windows" && touch "$DEVICE/device/Windows/phone.dll"
ln -s "$PWD"/stubs/device/* "$DEVICE/device/Windows/"
export HOME="$DEVICE" MONO_REGISTRY_PATH="$DEVICE/registry" SYDANIA_DEVICE_ROOT="$DEVICE/device" TMPDIR="$DEVICE/tmp" LANG=C.UTF-8 MONO_IOMAP=all \
       PATH="$DEVICE/device/Windows:$PATH" LD_LIBRARY_PATH="$PWD/tests/sydaNia.Tests/bin/Release/net48"
TESTS=tests/sydaNia.Tests/bin/Release/net48/sydaNia.Tests.dll
run() { xvfb-run -a -s "-screen 0 1024x768x24" mono "$RUNNER" "$TESTS" -parallel none -noshadow "$@"; }
if [ $# -gt 0 ]; then run "$@"; exit; fi
# The program keeps its state in statics and threads as on the device, where each start is a new
# process: each test class runs in a process of its own.
failed=0
for class in $(grep -ho 'public class [A-Za-z0-9]*Tests' tests/sydaNia.Tests/*.cs | cut -d' ' -f3 | sort); do
  run -class "sydaNia.Tests.$class" || failed=1
done
exit $failed
