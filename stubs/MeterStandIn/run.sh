#!/bin/sh
# Starts the power meter stand-in (builds it first if needed).
# Usage: stubs/MeterStandIn/run.sh MAP [--model N] [--tcp PORT] [--rtu PATH] [--no-udp] [-v] ...
#   MAP is a file name in this folder (pm3133.map, pm4324.map) or a path.
# Example: stubs/MeterStandIn/run.sh pm3133.map --model 31332 --tcp 5020 --rtu /tmp/meter-pty
set -e
here=$(cd "$(dirname "$0")" && pwd)
map=$1
[ -n "$map" ] || { echo "usage: $0 MAP [options]" >&2; exit 2; }
shift
[ -f "$map" ] || map="$here/$map"
exe="$here/bin/Debug/net48/MeterStandIn.exe"
if [ ! -f "$exe" ]; then
    dotnet build "$here/MeterStandIn.csproj" -nologo -v q >&2
fi
exec mono "$exe" --map "$map" "$@"
