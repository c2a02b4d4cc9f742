#!/bin/bash
# Serves src/ on http://127.0.0.1:8080 with fastcgi-mono-server4 behind nginx, in the
# foreground; ending this script ends both.
cd "$(dirname "$0")"
MONO_TRACE_LISTENER=Console.Out fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c "$PWD/nginx.conf" &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
wait -n
