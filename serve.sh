#!/bin/bash
# Starts the site on http://127.0.0.1:$PORT (8080 by default): nginx in front of fastcgi-mono-server4,
# serving $SITE (web/ by default). Builds web/bin first if needed and creates App_Data/site.db from
# App_Data/schema.sql when it is absent. Stop it with Ctrl+C.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
SITE=$(realpath "${SITE:-web}")
if [ ! -f web/bin/site.dll ] || [ -n "$(find src stubs site.csproj -newer web/bin/site.dll -print -quit)" ]; then
    dotnet build site.csproj -nologo -v q
fi
[ -f "$SITE/App_Data/site.db" ] || sqlite3 "$SITE/App_Data/site.db" < "$SITE/App_Data/schema.sql"

RUN="$SITE/App_Data/run"
rm -rf "$RUN" && mkdir -p "$RUN"
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
cat > "$RUN/nginx.conf" <<CONF
user $(id -un);
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    charset utf-8;
    client_max_body_size 10m;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        index index.html;
        location ~* ^/(bin|App_Data)/ { deny all; }
        location ~* \.(aspx|axd)$ {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass unix:$RUN/mono.sock;
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$SITE" --socket=unix:"$RUN/mono.sock" --loglevels=Error --printlog &
nginx -c "$RUN/nginx.conf" -e "$RUN/error.log" &
echo "Site: http://127.0.0.1:$PORT/   Back office: http://127.0.0.1:$PORT/mxzadmin/login.aspx"
wait
