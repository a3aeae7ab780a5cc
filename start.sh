#!/bin/bash
# ./start.sh: builds the module, starts PostgreSQL (schema and sample data), fastcgi-mono-server4 and nginx
# on 127.0.0.1 and prints the example page's URL. ./start.sh test: the same, then the tests, then stops all.
# ./start.sh stop: stops them.
set -e
cd "$(dirname "$0")"
ROOT=$PWD PORT=${PORT:-8088} FCGI=${FCGI:-9088} RUN=/tmp/lanravexgallery
export LVG_URL=http://127.0.0.1:$PORT/Default.aspx LVG_LOG=$ROOT/src/App_Data/EventLog.txt

stop() {
	[ -f $RUN/nginx.pid ] && kill "$(cat $RUN/nginx.pid)" 2>/dev/null || true
	[ -f $RUN/fcgi.pid ] && kill "$(cat $RUN/fcgi.pid)" 2>/dev/null || true
	rm -f $RUN/*.pid
}
stop
if [ "$1" = stop ]; then service postgresql stop >/dev/null; exit 0; fi

npm install --no-audit --no-fund --silent
TIP=src/DesktopModules/LanraVexGallery/jquery/jquery.ui.tooltip
mkdir -p $TIP src/Resources/Shared/Scripts/jquery $RUN
cp node_modules/qtip2/dist/jquery.qtip.js $TIP/jquery.ui.tooltip.js
cp node_modules/qtip2/dist/jquery.qtip.css $TIP/jquery.ui.tooltip.css
cp node_modules/jquery/dist/jquery.min.js src/Resources/Shared/Scripts/jquery/
dotnet build src/DesktopModules/LanraVexGallery/LanraVexGallery.csproj -v q -nologo

service postgresql start >/dev/null
su postgres -c psql >/dev/null <<'SQL'
SELECT 'CREATE ROLE lanravexgallery LOGIN PASSWORD ''lanravexgallery''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'lanravexgallery')\gexec
SELECT 'CREATE DATABASE lanravexgallery OWNER lanravexgallery' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'lanravexgallery')\gexec
SQL
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=lanravexgallery psql -q -h 127.0.0.1 -U lanravexgallery -v ON_ERROR_STOP=1 -f src/DesktopModules/LanraVexGallery/LanraVexGallery.sql -f example/SampleData.sql lanravexgallery
rm -f "$LVG_LOG"

sed -e "s|ROOT|$ROOT/src|; s|PORT|$PORT|; s|FCGI|$FCGI|; s|RUN|$RUN|g" example/nginx.conf > $RUN/nginx.conf
nohup fastcgi-mono-server4 /applications=/:$ROOT/src /socket=tcp:127.0.0.1:$FCGI > $RUN/fcgi.log 2>&1 &
echo $! > $RUN/fcgi.pid
nginx -c $RUN/nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null "$LVG_URL" && break; sleep 2; done
echo "The example: $LVG_URL (?mid=1 to 6)"

if [ "$1" = test ]; then
	status=0
	dotnet test tests -nologo > $RUN/test.log 2>&1 || status=$?
	cat $RUN/test.log
	sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' $RUN/test.log
	stop
	service postgresql stop >/dev/null
	exit $status
fi
