#!/usr/bin/env bash
# ./site.sh start: install what is missing, start PostgreSQL, recreate the database from
# db/schema.sql, build bin/Site.dll and serve the site on http://127.0.0.1:8080 (it stays up).
# ./site.sh test: the same, then the tests in tests/.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
run=/tmp/enterprise-site
mkdir -p "$run"

missing=""
for pkg in mono-fastcgi-server4 nginx-light postgresql; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

pgversion=$(ls /etc/postgresql | sort -n | tail -n 1)
pg_ctlcluster "$pgversion" main start 2>/dev/null || pg_ctlcluster "$pgversion" main status >/dev/null
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<'SQL'
drop database if exists enterprise with (force);
drop role if exists enterprise;
create role enterprise login password 'enterprise';
create database enterprise owner enterprise;
SQL
PGPASSWORD=enterprise psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U enterprise -d enterprise -f db/schema.sql

dotnet build Site.csproj -nologo -v q

# Stop what an earlier start left running.
[ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe .*/socket=tcp:127.0.0.1:9000" 2>/dev/null || true
sleep 1

cat > "$run/nginx.conf" <<NGINX
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:8080;
    root $root;
    index Default.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
NGINX
MONO_IOMAP=all setsid nohup fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:9000 \
  > "$run/mono.log" 2>&1 < /dev/null &
nginx -c "$run/nginx.conf"

# A page compiles on its first request, which takes seconds.
for i in $(seq 1 120); do
  [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/vip/login.aspx)" = 200 ] && break
  sleep 1
done
curl -sf -o /dev/null http://127.0.0.1:8080/vip/login.aspx || { echo "the site did not start; see $run/mono.log"; exit 1; }
echo "The site is up on http://127.0.0.1:8080/"

case "${1:-start}" in
  start) ;;
  test) dotnet test tests ;;
  *) echo "usage: $0 start|test"; exit 2 ;;
esac
