#!/bin/sh
# Plugs in the stand-in for the DigitalTimer device: the stand-in answers the protocol from
# STATEFILE behind a pseudo-terminal linked at /dev/ttyACM0 (needs root for /dev). Stopping this
# script removes the link, which unplugs the device.
[ $# -eq 1 ] || { echo "usage: $0 STATEFILE" >&2; exit 2; }
device="$(cd "$(dirname "$0")" && pwd)/DigitalTimerDevice/bin/Debug/DigitalTimerDevice.exe"
exec socat pty,link=/dev/ttyACM0,raw,echo=0 EXEC:"mono $device $(realpath "$1")"
