#!/bin/bash
# Stand-in for the serial cable between the PC and the BHT terminal.
# Builds the LD_PRELOAD library for the modem lines (ptyioctl.c) and starts a
# socat pair of pseudo-terminals: the PC's end is /dev/ttyUSB0 (listed by
# SerialPort.GetPortNames), the terminal's end is /tmp/ttyBHT.
# Usage: stubs/cable.sh            (starts it in the background if not running)
set -e
here="$(cd "$(dirname "$0")" && pwd)"
if [ ! -f "$here/ptyioctl.so" ] || [ "$here/ptyioctl.c" -nt "$here/ptyioctl.so" ]; then
    gcc -shared -fPIC -O2 -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl
fi
if ! pgrep -f 'socat .*link=/dev/ttyUSB0' >/dev/null; then
    socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link=/tmp/ttyBHT >/dev/null 2>&1 &
    for i in $(seq 50); do [ -e /dev/ttyUSB0 ] && [ -e /tmp/ttyBHT ] && break; sleep 0.1; done
fi
