#!/bin/sh
# Stands in for the PC application's delivery to the device: lays out the data in stubs/pc/data
# (one DB folder, two projects) in a folder for a run and writes the registry values the program
# reads to find it. Mono keeps HKLM under MONO_REGISTRY_PATH but HKCU under $HOME/.mono/registry,
# so both are written with HOME and MONO_REGISTRY_PATH set to <registry-folder>; start the program
# with the same two variables.
# Usage: layout.sh <target-folder> <registry-folder> [ftp-port]   (port default 2121)
set -eu

if [ $# -lt 2 ]; then
  echo "usage: $0 <target-folder> <registry-folder> [ftp-port]" >&2
  exit 2
fi
port=${3:-2121}
here=$(cd "$(dirname "$0")" && pwd)

mkdir -p "$1" "$2"
target=$(cd "$1" && pwd)
registry=$(cd "$2" && pwd)

# Data: the PC delivers empty prpDocuments folders; git keeps them by a placeholder file.
cp -R "$here/data/rentanor" "$target/"
data="$target/rentanor/sydaNia2"
find "$data" -name .keep -type f -delete
sed -i "s/@FTP_PORT@/$port/" "$data"/db_*/dbinfo.inf

# Registry (Global.Get/SetPRPRegistrySetting): HKLM DataPath as a string; HKCU Options as a DWORD
# bit mask (OptionBitField) with ShowWeather 0x08, ShowMember 0x10, ShowCompany 0x20,
# ShowProcess 0x40 and ShowReport 0x80 on = 0xF8, so every tab is shown.
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
cat > "$tmp/reg.cs" <<'EOF'
using Microsoft.Win32;

class LayoutRegistry
{
    static void Main(string[] args)
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\rentanor\pro-Report 2.0"))
            key.SetValue("DataPath", args[0]);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\rentanor\pro-Report 2.0"))
            key.SetValue("Options", int.Parse(args[1]), RegistryValueKind.DWord);
    }
}
EOF
mcs -nologo -out:"$tmp/reg.exe" "$tmp/reg.cs"
HOME="$registry" MONO_REGISTRY_PATH="$registry" mono "$tmp/reg.exe" "$data" 248

echo "$data"
