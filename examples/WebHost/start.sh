#!/usr/bin/env bash
# Serves examples/WebSite at http://localhost:PORT/ (default 8080) with Debian's Mono ASP.NET host fastcgi-mono-server4
# behind nginx (xsp4 4.2 dies at start under Mono 6.8). Needs: apt-get install mono-fastcgi-server4 nginx-light,
# `dotnet build examples/WebSite/WebSite.csproj` (fills the site's bin/) and PostgreSQL from .ci/db. Ctrl-C stops both.
set -euo pipefail
port=${1:-8080}
site=$(cd "$(dirname "$0")/../WebSite" && pwd)
run=$(mktemp -d)
cat > "$run/nginx.conf" <<EOF
daemon off; pid $run/nginx.pid; error_log stderr; user $(id -un);
events {}
http {
  access_log off; client_body_temp_path $run; fastcgi_temp_path $run; charset utf-8;
  server {
    listen localhost:$port; root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$run/fastcgi.sock;
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$site" /socket=unix:"$run/fastcgi.sock" &
trap "kill $!; rm -rf '$run'" EXIT
nginx -c "$run/nginx.conf"
