#!/usr/bin/env bash
# Serves the web application (016) on http://127.0.0.1:8016/ through nginx and
# fastcgi-mono-server4 (the stand-in for IIS), or stops it.
#   ZenmeBex.Web/server/zenmebex-web.sh start|stop
# Needs: the build (./build-and-test.sh or dotnet build), the Debian packages mono-complete,
# mono-fastcgi-server4 and nginx-light, and PostgreSQL on 127.0.0.1:5432 with the role
# zenmebex/zenmebex (CREATEDB); the database "zenmebex" is made on the first start.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
app="$(dirname "$here")"
run="$here/run"

case "${1:-}" in
  start)
    mkdir -p "$run/tmp"
    if [ -f "$run/fastcgi.pid" ] && kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null; then
      echo "already running"; exit 0
    fi
    # The application pool: fastcgi-mono-server4 on TCP 9016, application "/" in the 016 folder.
    MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:9016 \
      /logfile="$run/fastcgi.log" /loglevels=Standard >"$run/fastcgi.out" 2>&1 &
    echo $! >"$run/fastcgi.pid"
    # fastcgi-mono-server4 takes a few seconds to open its socket.
    for i in $(seq 1 30); do
      (exec 3<>/dev/tcp/127.0.0.1/9016) 2>/dev/null && break
      sleep 1
    done
    nginx -p "$here/" -c nginx.conf
    echo "serving http://127.0.0.1:8016/"
    ;;
  stop)
    if [ -f "$run/nginx.pid" ]; then
      nginx -p "$here/" -c nginx.conf -s stop || true
    fi
    if [ -f "$run/fastcgi.pid" ]; then
      pid="$(cat "$run/fastcgi.pid")"
      kill "$pid" 2>/dev/null || true
      for i in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
      rm -f "$run/fastcgi.pid"
    fi
    echo "stopped"
    ;;
  *)
    echo "usage: $0 start|stop" >&2; exit 2
    ;;
esac
