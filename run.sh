#!/usr/bin/env bash
# ./run.sh test  : installs what is missing, starts PostgreSQL, builds and runs the tests.
# ./run.sh start : the same set-up, then serves the site on http://127.0.0.1:8080 until stopped,
#                  with an SMTP server on 127.0.0.1:2525 that prints each mail it receives.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-devel mono-fastcgi-server4 libmono-microsoft-web-infrastructure1.0-cil nginx-light postgresql"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_lsclusters -h | grep -q online || pg_ctlcluster "$version" "$cluster" start
sql() { runuser -u postgres -- psql -qtAc "$1"; }
[ -n "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'hydromet'")" ] || sql "CREATE ROLE hydromet LOGIN PASSWORD 'hydromet'"

# database NAME: creates it when missing and loads the schema.
database() {
    [ -n "$(sql "SELECT 1 FROM pg_database WHERE datname = '$1'")" ] || runuser -u postgres -- createdb -O hydromet -E UTF8 -T template0 --locale=C.UTF-8 "$1"
    PGPASSWORD=hydromet psql -q -h 127.0.0.1 -U hydromet -d "$1" -v ON_ERROR_STOP=1 -f src/schema.sql
}

case "${1:-}" in
test)
    sql "DROP DATABASE IF EXISTS waterresource_test"
    database waterresource_test
    dotnet test tests
    ;;
start)
    database waterresource
    dotnet build src
    trap 'kill $(jobs -p) 2>/dev/null' EXIT
    cat > /tmp/hydromet-nginx.conf <<CONF
pid /tmp/hydromet-nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    python3 -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:2525 &
    MONO_TRACE_LISTENER=Console.Out fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
    nginx -c /tmp/hydromet-nginx.conf -g 'daemon off;' &
    wait -n
    ;;
*)
    echo "usage: $0 test|start" >&2
    exit 2
    ;;
esac
