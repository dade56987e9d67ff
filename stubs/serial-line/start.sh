#!/bin/sh
# Serial line for the meter stand-in: a null-modem cable made of two ptys joined by socat,
# one linked as /dev/ttyUSB7 for Power Meter Utility (Mono's SerialPort.GetPortNames lists
# /dev/ttyUSB*), the other as /tmp/meter-pty for the stand-in (MeterStandIn --rtu /tmp/meter-pty).
# It builds shim.c (the cable's modem lines, see there) into build/ if missing, starts socat
# in the background and prints the LD_PRELOAD line the program must be started with.
#
# Usage: eval "$(stubs/serial-line/start.sh)"    start (or reuse) the line and export LD_PRELOAD
#        stubs/serial-line/start.sh stop          stop the socat it started
# Override the link names with PROGRAM_PTY=... METER_PTY=... in the environment.
set -e
here=$(cd "$(dirname "$0")" && pwd)
program_pty=${PROGRAM_PTY:-/dev/ttyUSB7}
meter_pty=${METER_PTY:-/tmp/meter-pty}
pidfile=/tmp/serial-line.pid
shim="$here/build/libserialshim.so"

if [ "$1" = stop ]; then
    [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
    rm -f "$pidfile"
    exit 0
fi

if [ ! -f "$shim" ]; then
    mkdir -p "$here/build"
    gcc -shared -fPIC -O2 -o "$shim" "$here/shim.c" -ldl
fi

if [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null && [ -e "$program_pty" ] && [ -e "$meter_pty" ]; then
    echo "serial line already running (socat pid $(cat "$pidfile"))" >&2
else
    socat -d -d "pty,raw,echo=0,link=$program_pty" "pty,raw,echo=0,link=$meter_pty" >/tmp/serial-line.log 2>&1 &
    echo $! > "$pidfile"
    i=0
    while [ ! -e "$program_pty" ] || [ ! -e "$meter_pty" ]; do
        i=$((i + 1))
        if [ $i -gt 50 ]; then
            echo "socat did not create $program_pty and $meter_pty, see /tmp/serial-line.log" >&2
            exit 1
        fi
        sleep 0.1
    done
    echo "serial line: $program_pty <-> $meter_pty (socat pid $(cat "$pidfile"))" >&2
fi
echo "start the program with this preloaded:" >&2
echo "export LD_PRELOAD=$shim"
