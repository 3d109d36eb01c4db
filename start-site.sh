#!/usr/bin/env bash
# Builds the site if needed and starts it on 127.0.0.1: fastcgi-mono-server4 behind nginx (see shared PLATFORM notes).
# PORT (default 8080) is the address nginx serves; FCGI_PORT (default 9001) the FastCGI socket between them.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9001}
SITE=$(pwd)/003_EVTAVIA
RUN=${RUN_DIR:-/tmp/evtavia-site}
mkdir -p "$RUN"
[ -f "$SITE/bin/EVTAVIA.dll" ] || dotnet build EVTAVIA.sln -nologo -v:q -clp:NoSummary
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/body; fastcgi_temp_path $RUN/fastcgi; proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi; scgi_temp_path $RUN/scgi;
  client_max_body_size 50m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE"/ /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
echo "Site: http://127.0.0.1:$PORT/AndroidWebSevice.asmx (stop: bash stop-site.sh)"
