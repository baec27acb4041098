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
xvfb-run -a -s "-screen 0 1024x768x24" mono "$RUNNER" tests/sydaNia.Tests/bin/Release/net48/sydaNia.Tests.dll -parallel none -noshadow "$@"
