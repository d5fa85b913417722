#!/usr/bin/env bash
# Serves the web service at http://127.0.0.1:8080/Service1.asmx (run setup.sh first).
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD" -c host/nginx.conf -g 'daemon off;'
