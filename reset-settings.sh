#!/usr/bin/env bash
# Builds and starts ResetSettings on the registry of a run folder of ./start.sh.
# Usage: ./reset-settings.sh <run-folder> [PPC_GUID]
# Its Main works only where Environment.OSVersion.Platform is WinCE (its own check); on Mono it
# ends at once without doing anything.
set -euo pipefail
cd "$(dirname "$0")"
RUN=$(cd "$1" && pwd); shift
dotnet build ResetSettings/ResetSettings.csproj -c Release -nologo -v q >/dev/null
HOME="$RUN/registry" MONO_REGISTRY_PATH="$RUN/registry" LANG=C.UTF-8 \
  mono ResetSettings/bin/Release/net48/ResetSettings.exe "$@"
