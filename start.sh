#!/bin/bash
# Serves src/Web: nginx on 127.0.0.1:$PORT in front of fastcgi-mono-server4 on 127.0.0.1:$FCGI_PORT.
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
run=$(mktemp -d)
sed "s|@PORT@|$PORT|;s|@FCGI_PORT@|$FCGI_PORT|;s|@WEB@|$PWD/src/Web|" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src/Web" /socket=tcp:127.0.0.1:$FCGI_PORT &
fcgi=$!
nginx -p "$run" -c nginx.conf &
web=$!
trap 'kill $fcgi $web; exit' INT TERM
echo "Open http://127.0.0.1:$PORT/App/List.aspx?NodeID=1&ID=1"
wait
