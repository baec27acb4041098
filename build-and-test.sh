#!/usr/bin/env bash
# Builds the whole solution (net48, dotnet SDK) and runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build sydaNia.sln -c Release -nologo -v q
export MONO_IOMAP=all
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a -s "-screen 0 1024x768x24" mono "$RUNNER" tests/sydaNia.Tests/bin/Release/net48/sydaNia.Tests.dll -parallel none -noshadow "$@"
