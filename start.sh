#!/usr/bin/env bash
# Builds sydaNia mobile and starts it on the sample data of stubs/pc, with the FTP server of the
# sync on 127.0.0.1, under the current display or else under Xvfb.
# Usage: ./start.sh [run-folder]   (default: a new temp folder = a fresh device behind the trial)
# The run folder keeps the device: registry/ (HKLM and HKCU), device/ (the storage card
# "Storage Card" with the data, and Windows), outbox/ (mails, SMS, calls), pim/contacts.txt,
# ftp/ (the host).
set -euo pipefail
cd "$(dirname "$0")"
RUN=${1:-$(mktemp -d)}
mkdir -p "$RUN" && RUN=$(cd "$RUN" && pwd)
PORT=${SYDANIA_FTP_PORT:-2121}
dotnet build sydaNia.sln -c Release -nologo -v q >/dev/null
if [ ! -d "$RUN/registry" ]; then
  bash stubs/pc/layout.sh "$RUN/device/Storage Card" "$RUN/registry" "$PORT" >/dev/null
fi
mkdir -p "$RUN/ftp/in" "$RUN/ftp/out" "$RUN/outbox" "$RUN/pim" "$RUN/device/Storage Card/My Documents/My Pictures"
# The device's \Windows: phone.dll (the device has a phone) and the device programs of stubs/device,
# found on the PATH as on the device's search path.
mkdir -p "$RUN/device/Windows" && touch "$RUN/device/Windows/phone.dll"
ln -sf "$PWD"/stubs/device/* "$RUN/device/Windows/"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$PORT" -u sydania -P sydania -d "$RUN/ftp" -w >"$RUN/ftp.log" 2>&1 &
FTP=$!
trap 'kill $FTP 2>/dev/null || true' EXIT
# ole32 (libole32.so, the imaging stand-in) is found in LD_LIBRARY_PATH.
export HOME="$RUN/registry" MONO_REGISTRY_PATH="$RUN/registry" SYDANIA_DEVICE_ROOT="$RUN/device" \
       SYDANIA_OUTBOX="$RUN/outbox" SYDANIA_PIM_CONTACTS="$RUN/pim/contacts.txt" LANG=C.UTF-8 MONO_IOMAP=all \
       PATH="$RUN/device/Windows:$PATH" LD_LIBRARY_PATH="$PWD/sydaNiaMobile/bin/Release/net48"
echo "run folder: $RUN"
EXE=sydaNiaMobile/bin/Release/net48/sydaNiaMobile.exe
if [ -n "${DISPLAY:-}" ]; then mono "$EXE"; else xvfb-run -a -s "-screen 0 480x640x24" mono "$EXE"; fi
