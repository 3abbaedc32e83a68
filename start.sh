#!/bin/bash
# Starts XMCX at http://127.0.0.1:8080/ysbSearch.aspx: PostgreSQL (with the xmcx database made from
# db/schema.sql where it is not there yet), the build, fastcgi-mono-server4 on 127.0.0.1:9000 and nginx in front.
set -e
cd "$(dirname "$0")"
SITE=$PWD
RUN=/tmp/xmcx
export MONO_IOMAP=all	# viewFile builds its paths with backslashes

# a socket lock file left by a killed server stops the start while its PID still answers (a zombie)
runuser -u postgres -- pg_isready -q || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start >/dev/null
until runuser -u postgres -- pg_isready -q; do sleep 1; done
pgsql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ -n "$(pgsql -c "select 1 from pg_roles where rolname='xmcx'")" ] || pgsql -c "create role xmcx login createdb password 'xmcx'"
if [ -z "$(pgsql -c "select 1 from pg_database where datname='xmcx'")" ]; then
	pgsql -c "create database xmcx owner xmcx"
	PGPASSWORD=xmcx psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U xmcx -d xmcx -f db/schema.sql
fi

dotnet build XMCX.csproj -nologo -v q

mkdir -p $RUN
[ -f $RUN/nginx.pid ] && kill "$(cat $RUN/nginx.pid)" 2>/dev/null && sleep 1
pkill -f fastcgi-mono-server4 && sleep 1
cat > $RUN/nginx.conf <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
	access_log off;
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	server {
		listen 127.0.0.1:8080;
		root $SITE;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9000;
		}
	}
}
CONF
setsid fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 >$RUN/fastcgi.log 2>&1 < /dev/null &
nginx -c $RUN/nginx.conf
# the first request compiles the pages
for i in $(seq 60); do
	curl -sf -o /dev/null http://127.0.0.1:8080/ysbSearch.aspx && { echo "XMCX: http://127.0.0.1:8080/ysbSearch.aspx"; exit 0; }
	sleep 2
done
echo "XMCX did not start; see $RUN/fastcgi.log" >&2
exit 1
